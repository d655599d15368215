/*
 * Builds the same around-me leaderboard query as the SCORE_ATTACK request, but fixed to the
 * SCORE_ATTACK_WEEKLY board. Construction presets the short code, and setters fill optional fields
 * on the shared request object. BuildResponse wraps the reply so that its entries expose the
 * weekly score field instead.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY : GSTypedRequest<AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY, AroundMeLeaderboardResponse_SCORE_ATTACK_WEEKLY>
	{
		/// <summary>
		/// Presetting the short code ties this class to one board; the base only gets the generic
		/// request name.
		/// </summary>
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY() : base("AroundMeLeaderboardRequest")
		{
			request.AddString("leaderboardShortCode", "SCORE_ATTACK_WEEKLY");
		}
		
		/// <summary>
		/// Must return the weekly response type, because that is the second type argument this
		/// request declares.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new AroundMeLeaderboardResponse_SCORE_ATTACK_WEEKLY(response);
		}
		
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetFriendIds(System.Collections.Generic.List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetTeamIds(System.Collections.Generic.List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		
		/// <summary>
		/// Like the other setters, this writes one list field and returns this for chaining.
		/// </summary>
		public AroundMeLeaderboardRequest_SCORE_ATTACK_WEEKLY SetTeamTypes(System.Collections.Generic.List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
		
	}
}
