/*
 * Builds a leaderboard data query bound to the SCORE_ATTACK board. The constructor names the
 * server request and presets the short code. Chained setters then add optional fields to the
 * underlying request, such as offset, entry count, friend or team filters and a challenge instance
 * id. BuildResponse wraps the reply in the SCORE_ATTACK response type.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LeaderboardDataRequest_SCORE_ATTACK : GSTypedRequest<LeaderboardDataRequest_SCORE_ATTACK, LeaderboardDataResponse_SCORE_ATTACK>
	{
		/// <summary>
		/// Only the short code is added here; every other field is added only when its setter is
		/// called.
		/// </summary>
		public LeaderboardDataRequest_SCORE_ATTACK() : base("LeaderboardDataRequest")
		{
			request.AddString("leaderboardShortCode", "SCORE_ATTACK");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LeaderboardDataResponse_SCORE_ATTACK(response);
		}
		
		
		/// <summary>
		/// Adds the challenge instance id as a string field. The around-me request has no setter
		/// for this field, nor for offset.
		/// </summary>
		public LeaderboardDataRequest_SCORE_ATTACK SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetFriendIds(System.Collections.Generic.List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		
		/// <summary>
		/// Offset is written as a number field, and like every other setter this returns this, so
		/// calls chain.
		/// </summary>
		public LeaderboardDataRequest_SCORE_ATTACK SetOffset(long offset)
		{
			request.AddNumber("offset", offset);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetTeamIds(System.Collections.Generic.List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		
		public LeaderboardDataRequest_SCORE_ATTACK SetTeamTypes(System.Collections.Generic.List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
		
	}
}
