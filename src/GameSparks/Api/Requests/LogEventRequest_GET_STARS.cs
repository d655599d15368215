/*
 * Prepares a "LogEventRequest" with eventKey "GET_STARS" and no challenge instance id.
 * Set_SC_REQ_DATA adds a GSData object and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GET_STARS : GSTypedRequest<LogEventRequest_GET_STARS, LogEventResponse>
	{
		public LogEventRequest_GET_STARS() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GET_STARS");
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
		public LogEventRequest_GET_STARS Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
