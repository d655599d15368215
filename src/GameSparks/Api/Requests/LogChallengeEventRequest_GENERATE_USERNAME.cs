/*
 * Prepares a "LogChallengeEventRequest" with eventKey "GENERATE_USERNAME", added by the
 * constructor. SetChallengeInstanceId and Set_SC_REQ_DATA each write one string field into the
 * inherited request and return this so calls chain.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GENERATE_USERNAME : GSTypedRequest<LogChallengeEventRequest_GENERATE_USERNAME, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GENERATE_USERNAME() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GENERATE_USERNAME");
		}
		
		/// <summary>
		/// The reply is always wrapped as a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GENERATE_USERNAME SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		public LogChallengeEventRequest_GENERATE_USERNAME Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
