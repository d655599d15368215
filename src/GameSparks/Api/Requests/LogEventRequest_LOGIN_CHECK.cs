/*
 * Prepares a "LogEventRequest" with eventKey "LOGIN_CHECK" and no challenge instance id.
 * Set_SC_REQ_DATA adds a GSData object and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_LOGIN_CHECK : GSTypedRequest<LogEventRequest_LOGIN_CHECK, LogEventResponse>
	{
		public LogEventRequest_LOGIN_CHECK() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "LOGIN_CHECK");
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
		public LogEventRequest_LOGIN_CHECK Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
