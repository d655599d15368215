/*
 * Prepares a "LogChallengeEventRequest" with eventKey "IN_APP_PURCHASE" set in the constructor.
 * SetChallengeInstanceId adds a string, and Set_SC_REQ_DATA adds a GSData object to the inherited
 * request; both return this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_IN_APP_PURCHASE : GSTypedRequest<LogChallengeEventRequest_IN_APP_PURCHASE, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_IN_APP_PURCHASE() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "IN_APP_PURCHASE");
		}
		
		/// <summary>
		/// The reply is wrapped in a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_IN_APP_PURCHASE SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// Here SC_REQ_DATA is nested data passed through AddObject, not a string.
		/// </summary>
		public LogChallengeEventRequest_IN_APP_PURCHASE Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
