/*
 * Prepares a "LogEventRequest" with eventKey "IN_APP_PURCHASE" and no challenge instance id.
 * Set_SC_REQ_DATA adds a GSData object and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_IN_APP_PURCHASE : GSTypedRequest<LogEventRequest_IN_APP_PURCHASE, LogEventResponse>
	{
		public LogEventRequest_IN_APP_PURCHASE() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "IN_APP_PURCHASE");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// SC_REQ_DATA is nested data passed through AddObject.
		/// </summary>
		public LogEventRequest_IN_APP_PURCHASE Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
