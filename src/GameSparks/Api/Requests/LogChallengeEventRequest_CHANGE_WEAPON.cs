/*
 * Prepares a "LogChallengeEventRequest" whose eventKey the constructor sets to "CHANGE_WEAPON".
 * SetChallengeInstanceId and Set_SC_REQ_DATA each add one string field to the inherited request
 * and return this, so calls can be chained.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_CHANGE_WEAPON : GSTypedRequest<LogChallengeEventRequest_CHANGE_WEAPON, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_CHANGE_WEAPON() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "CHANGE_WEAPON");
		}
		
		/// <summary>
		/// Wraps the raw reply object in a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_CHANGE_WEAPON SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		public LogChallengeEventRequest_CHANGE_WEAPON Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
