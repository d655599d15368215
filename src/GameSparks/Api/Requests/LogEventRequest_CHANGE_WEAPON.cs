/*
 * Prepares a "LogEventRequest" with eventKey "CHANGE_WEAPON" and no challenge instance id.
 * Set_SC_REQ_DATA adds a string field and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_CHANGE_WEAPON : GSTypedRequest<LogEventRequest_CHANGE_WEAPON, LogEventResponse>
	{
		public LogEventRequest_CHANGE_WEAPON() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "CHANGE_WEAPON");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse, not the challenge response type.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		public LogEventRequest_CHANGE_WEAPON Set_SC_REQ_DATA(string value)
		{
			request.AddString("SC_REQ_DATA", value);
			return this;
		}
	}
}
