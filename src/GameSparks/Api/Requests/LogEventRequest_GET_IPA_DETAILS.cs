/*
 * Prepares a "LogEventRequest" whose whole payload is eventKey "GET_IPA_DETAILS", set in the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GET_IPA_DETAILS : GSTypedRequest<LogEventRequest_GET_IPA_DETAILS, LogEventResponse>
	{
		public LogEventRequest_GET_IPA_DETAILS() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GET_IPA_DETAILS");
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
