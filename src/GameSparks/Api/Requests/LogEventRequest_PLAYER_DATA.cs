/*
 * Prepares a "LogEventRequest" whose only field is eventKey "PLAYER_DATA", added by the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_PLAYER_DATA : GSTypedRequest<LogEventRequest_PLAYER_DATA, LogEventResponse>
	{
		public LogEventRequest_PLAYER_DATA() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "PLAYER_DATA");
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
