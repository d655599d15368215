/*
 * Prepares a "LogEventRequest" with eventKey "GENERATE_USERNAME" set by the constructor and no
 * challenge instance id. Set_SC_REQ_DATA adds a string field and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GENERATE_USERNAME : GSTypedRequest<LogEventRequest_GENERATE_USERNAME, LogEventResponse>
	{
		public LogEventRequest_GENERATE_USERNAME() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GENERATE_USERNAME");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse, not the challenge response type.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		public LogEventRequest_GENERATE_USERNAME Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
