/*
 * Prepares a "LogEventRequest" whose only field is eventKey "GET_PRESENTS", added by the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GET_PRESENTS : GSTypedRequest<LogEventRequest_GET_PRESENTS, LogEventResponse>
	{
		public LogEventRequest_GET_PRESENTS() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GET_PRESENTS");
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
