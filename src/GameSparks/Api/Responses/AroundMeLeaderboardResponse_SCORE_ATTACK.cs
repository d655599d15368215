/*
 * Adds typed views over an around-me leaderboard reply for the SCORE_ATTACK board. Each property
 * reads one object list from the raw response and wraps every element as a SCORE_ATTACK entry.
 * Those entries expose the score field on top of the base entry data.
 */
namespace GameSparks.Api.Responses
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class AroundMeLeaderboardResponse_SCORE_ATTACK : AroundMeLeaderboardResponse
	{
		public AroundMeLeaderboardResponse_SCORE_ATTACK(GSData data) : base(data){}
		
		/// <summary>
		/// A new enumerable is built on every access, so keep the result if it is read repeatedly.
		/// </summary>
		public GSEnumerable<_LeaderboardEntry_SCORE_ATTACK> Data_SCORE_ATTACK{ 
			get{
				return new GSEnumerable<_LeaderboardEntry_SCORE_ATTACK>(response.GetObjectList("data"), (data) => {
					return new _LeaderboardEntry_SCORE_ATTACK(data);
				});
			}
		}
				
		public GSEnumerable<_LeaderboardEntry_SCORE_ATTACK> First_SCORE_ATTACK{ 
			get{
				return new GSEnumerable<_LeaderboardEntry_SCORE_ATTACK>(response.GetObjectList("first"), (data) => {
					return new _LeaderboardEntry_SCORE_ATTACK(data);
				});
			}
		}
				
		public GSEnumerable<_LeaderboardEntry_SCORE_ATTACK> Last_SCORE_ATTACK{ 
			get{
				return new GSEnumerable<_LeaderboardEntry_SCORE_ATTACK>(response.GetObjectList("last"), (data) => {
					return new _LeaderboardEntry_SCORE_ATTACK(data);
				});
			}
		}
				
	}
}
