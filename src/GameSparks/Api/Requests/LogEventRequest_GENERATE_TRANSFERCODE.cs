/*
 * Prepares a "LogEventRequest" whose eventKey the constructor fixes as "GENERATE_TRANSFERCODE",
 * with no challenge instance id. Set_SC_REQ_DATA adds a string field and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GENERATE_TRANSFERCODE : GSTypedRequest<LogEventRequest_GENERATE_TRANSFERCODE, LogEventResponse>
	{
		public LogEventRequest_GENERATE_TRANSFERCODE() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GENERATE_TRANSFERCODE");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse, not the challenge response type.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		public LogEventRequest_GENERATE_TRANSFERCODE Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
