/*
 * Leaderboard entry for SCORE_ATTACK that adds a nullable SC_SCORE number read from the entry's
 * raw data.
 */
namespace GameSparks.Api.Responses
{
	using GameSparks.Core;

	public class _LeaderboardEntry_SCORE_ATTACK : LeaderboardDataResponse._LeaderboardData
	{
		public _LeaderboardEntry_SCORE_ATTACK (GSData data) : base(data){}
		public long? SC_SCORE{ 
			get{
				return response.GetNumber("SC_SCORE");
				}
		}
	}
}
