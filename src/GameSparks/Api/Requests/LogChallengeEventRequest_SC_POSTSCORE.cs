/*
 * Prepares a "LogChallengeEventRequest" with eventKey "SC_POSTSCORE" set in the constructor.
 * SetChallengeInstanceId adds a string field and Set_SC_SCORE adds a number, and both return this
 * so the calls chain.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_SC_POSTSCORE : GSTypedRequest<LogChallengeEventRequest_SC_POSTSCORE, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_SC_POSTSCORE() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "SC_POSTSCORE");
		}
		
		/// <summary>
		/// The reply is wrapped in a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_SC_POSTSCORE SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// SC_SCORE is a long sent with AddNumber.
		/// </summary>
		public LogChallengeEventRequest_SC_POSTSCORE Set_SC_SCORE(long value)
		{
			request.AddNumber("SC_SCORE", value);
			return this;
		}
	}
}
