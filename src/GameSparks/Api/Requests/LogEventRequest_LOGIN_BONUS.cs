/*
 * Prepares a "LogEventRequest" whose only field is eventKey "LOGIN_BONUS", added by the
 * constructor. It has no setters.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_LOGIN_BONUS : GSTypedRequest<LogEventRequest_LOGIN_BONUS, LogEventResponse>
	{
		public LogEventRequest_LOGIN_BONUS() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "LOGIN_BONUS");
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
