/*
 * Prepares a "LogEventRequest" whose only field is eventKey "GET_REWARD", added by the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_GET_REWARD : GSTypedRequest<LogEventRequest_GET_REWARD, LogEventResponse>
	{
		public LogEventRequest_GET_REWARD() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "GET_REWARD");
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
