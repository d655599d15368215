/*
 * Prepares a "LogChallengeEventRequest" with eventKey "LOGIN_CHECK" set in the constructor.
 * SetChallengeInstanceId adds a string and Set_SC_REQ_DATA adds a GSData object to the inherited
 * request, and both return this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_LOGIN_CHECK : GSTypedRequest<LogChallengeEventRequest_LOGIN_CHECK, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_LOGIN_CHECK() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "LOGIN_CHECK");
		}
		
		/// <summary>
		/// The reply is wrapped in a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_LOGIN_CHECK SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// SC_REQ_DATA is sent as nested data through AddObject.
		/// </summary>
		public LogChallengeEventRequest_LOGIN_CHECK Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
