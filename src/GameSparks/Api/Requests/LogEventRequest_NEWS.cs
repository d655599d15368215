/*
 * Prepares a "LogEventRequest" whose only field is eventKey "NEWS", added by the constructor. It
 * has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_NEWS : GSTypedRequest<LogEventRequest_NEWS, LogEventResponse>
	{
		public LogEventRequest_NEWS() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "NEWS");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

	}
}
