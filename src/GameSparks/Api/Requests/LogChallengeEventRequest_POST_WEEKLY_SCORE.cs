/*
 * Prepares a "LogChallengeEventRequest" whose eventKey the constructor fixes as
 * "POST_WEEKLY_SCORE". SetChallengeInstanceId adds a string field and Set_SC_WEEKLY_SCORE adds the
 * score, and each returns this so they chain.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_POST_WEEKLY_SCORE : GSTypedRequest<LogChallengeEventRequest_POST_WEEKLY_SCORE, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_POST_WEEKLY_SCORE() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "POST_WEEKLY_SCORE");
		}
		
		/// <summary>
		/// The reply is wrapped in a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_POST_WEEKLY_SCORE SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// The score is a long and goes through AddNumber rather than AddString.
		/// </summary>
		public LogChallengeEventRequest_POST_WEEKLY_SCORE Set_SC_WEEKLY_SCORE(long value)
		{
			request.AddNumber("SC_WEEKLY_SCORE", value);
			return this;
		}
	}
}
