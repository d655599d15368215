/*
 * Leaderboard entry for SCORE_ATTACK_WEEKLY that adds a nullable SC_WEEKLY_SCORE number read from
 * the entry's raw data.
 */
namespace GameSparks.Api.Responses
{
	using GameSparks.Core;

	public class _LeaderboardEntry_SCORE_ATTACK_WEEKLY : LeaderboardDataResponse._LeaderboardData
	{
		public _LeaderboardEntry_SCORE_ATTACK_WEEKLY (GSData data) : base(data){}
		public long? SC_WEEKLY_SCORE{ 
			get{
				return response.GetNumber("SC_WEEKLY_SCORE");
				}
		}
	}
}
