/*
 * Prepares a "LogEventRequest" whose only field is eventKey "REMOVE_STAGE", added by the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_REMOVE_STAGE : GSTypedRequest<LogEventRequest_REMOVE_STAGE, LogEventResponse>
	{
		public LogEventRequest_REMOVE_STAGE() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "REMOVE_STAGE");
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
