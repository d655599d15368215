/*
 * Prepares a "LogChallengeEventRequest" carrying eventKey "GENERATE_TRANSFERCODE", which is set
 * once in the constructor. SetChallengeInstanceId and Set_SC_REQ_DATA each add a string field to
 * the inherited request and return the same instance for chaining.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GENERATE_TRANSFERCODE : GSTypedRequest<LogChallengeEventRequest_GENERATE_TRANSFERCODE, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GENERATE_TRANSFERCODE() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GENERATE_TRANSFERCODE");
		}
		
		/// <summary>
		/// The reply is always wrapped as a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GENERATE_TRANSFERCODE SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		public LogChallengeEventRequest_GENERATE_TRANSFERCODE Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
