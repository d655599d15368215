/*
 * Adds typed views over a leaderboard data reply for the SCORE_ATTACK_WEEKLY board. Each property
 * reads one object list (data, first or last) from the raw response. The lambda wraps each element
 * as a weekly entry that exposes the weekly score.
 */
namespace GameSparks.Api.Responses
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LeaderboardDataResponse_SCORE_ATTACK_WEEKLY : LeaderboardDataResponse
	{
		public LeaderboardDataResponse_SCORE_ATTACK_WEEKLY(GSData data) : base(data){}
		
		/// <summary>
		/// Each read of this property creates a new enumerable, so keep the result rather than
		/// calling the getter inside a loop.
		/// </summary>
		public GSEnumerable<_LeaderboardEntry_SCORE_ATTACK_WEEKLY> Data_SCORE_ATTACK_WEEKLY{ 
			get{
				return new GSEnumerable<_LeaderboardEntry_SCORE_ATTACK_WEEKLY>(response.GetObjectList("data"), (data) => {
					return new _LeaderboardEntry_SCORE_ATTACK_WEEKLY(data);
				});
			}
		}
				
		public GSEnumerable<_LeaderboardEntry_SCORE_ATTACK_WEEKLY> First_SCORE_ATTACK_WEEKLY{ 
			get{
				return new GSEnumerable<_LeaderboardEntry_SCORE_ATTACK_WEEKLY>(response.GetObjectList("first"), (data) => {
					return new _LeaderboardEntry_SCORE_ATTACK_WEEKLY(data);
				});
			}
		}
				
		public GSEnumerable<_LeaderboardEntry_SCORE_ATTACK_WEEKLY> Last_SCORE_ATTACK_WEEKLY{ 
			get{
				return new GSEnumerable<_LeaderboardEntry_SCORE_ATTACK_WEEKLY>(response.GetObjectList("last"), (data) => {
					return new _LeaderboardEntry_SCORE_ATTACK_WEEKLY(data);
				});
			}
		}
				
	}
}
