/*
 * Builds a leaderboard data query bound to the SCORE_ATTACK_WEEKLY board. The constructor names
 * the generic server request and presets the weekly short code. Chained setters add optional
 * fields, including offset and a challenge instance id, to the same request object. BuildResponse
 * wraps the raw reply so that entries read the weekly score.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LeaderboardDataRequest_SCORE_ATTACK_WEEKLY : GSTypedRequest<LeaderboardDataRequest_SCORE_ATTACK_WEEKLY, LeaderboardDataResponse_SCORE_ATTACK_WEEKLY>
	{
		/// <summary>
		/// Because the short code is set here, the same class cannot be pointed at another board
		/// without changing this line.
		/// </summary>
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY() : base("LeaderboardDataRequest")
		{
			request.AddString("leaderboardShortCode", "SCORE_ATTACK_WEEKLY");
		}
		
		/// <summary>
		/// Returns the weekly data response, matching the second type argument of the base class.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LeaderboardDataResponse_SCORE_ATTACK_WEEKLY(response);
		}
		
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetFriendIds(System.Collections.Generic.List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		
		/// <summary>
		/// Adds offset as a number field and returns this, so it can sit anywhere in a chain of
		/// setter calls.
		/// </summary>
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetOffset(long offset)
		{
			request.AddNumber("offset", offset);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetTeamIds(System.Collections.Generic.List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK_WEEKLY SetTeamTypes(System.Collections.Generic.List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
		
	}
}
