/*
 * Prepares a "LogEventRequest" whose only field is eventKey "GET_STAGES", added by the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GET_STAGES : GSTypedRequest<LogEventRequest_GET_STAGES, LogEventResponse>
	{
		public LogEventRequest_GET_STAGES() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GET_STAGES");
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
