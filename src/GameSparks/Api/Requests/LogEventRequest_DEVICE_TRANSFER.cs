/*
 * Prepares a "LogEventRequest" with eventKey "DEVICE_TRANSFER" set in the constructor and no
 * challenge instance id. Set_SC_REQ_DATA adds a string field and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_DEVICE_TRANSFER : GSTypedRequest<LogEventRequest_DEVICE_TRANSFER, LogEventResponse>
	{
		public LogEventRequest_DEVICE_TRANSFER() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "DEVICE_TRANSFER");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse, not the challenge response type.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		public LogEventRequest_DEVICE_TRANSFER Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
