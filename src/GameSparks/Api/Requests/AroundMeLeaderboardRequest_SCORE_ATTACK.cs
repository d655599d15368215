/*
 * Builds an around-me leaderboard query that is always aimed at the SCORE_ATTACK board. The
 * constructor names the server request and presets the short code. Chained setters add optional
 * fields to the same underlying request object. BuildResponse wraps the raw reply in the
 * SCORE_ATTACK response type, so callers get entries that carry the score field.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class AroundMeLeaderboardRequest_SCORE_ATTACK : GSTypedRequest<AroundMeLeaderboardRequest_SCORE_ATTACK, AroundMeLeaderboardResponse_SCORE_ATTACK>
	{
		/// <summary>
		/// The short code is fixed here, so callers never pass it. The base only receives the
		/// generic request name that other leaderboards share.
		/// </summary>
		public AroundMeLeaderboardRequest_SCORE_ATTACK() : base("AroundMeLeaderboardRequest")
		{
			request.AddString("leaderboardShortCode", "SCORE_ATTACK");
		}
		
		/// <summary>
		/// Wraps the raw reply in the response type named as this request's second type argument.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new AroundMeLeaderboardResponse_SCORE_ATTACK(response);
		}
		
		
		/// <summary>
		/// Each setter writes one field and returns this, so calls can be chained in any order
		/// before the request is sent.
		/// </summary>
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetFriendIds(System.Collections.Generic.List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetTeamIds(System.Collections.Generic.List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK SetTeamTypes(System.Collections.Generic.List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
		
	}
}
