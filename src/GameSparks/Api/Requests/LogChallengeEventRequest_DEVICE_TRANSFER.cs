/*
 * Prepares a "LogChallengeEventRequest" whose eventKey the constructor fixes as "DEVICE_TRANSFER".
 * Callers chain SetChallengeInstanceId and Set_SC_REQ_DATA, which both add string fields to the
 * inherited request.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_DEVICE_TRANSFER : GSTypedRequest<LogChallengeEventRequest_DEVICE_TRANSFER, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_DEVICE_TRANSFER() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "DEVICE_TRANSFER");
		}
		
		/// <summary>
		/// Turns the raw GSObject reply into a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_DEVICE_TRANSFER SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// In this request SC_REQ_DATA is sent as a plain string.
		/// </summary>
		public LogChallengeEventRequest_DEVICE_TRANSFER Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
