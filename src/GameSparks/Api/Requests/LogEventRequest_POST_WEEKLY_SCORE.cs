/*
 * Prepares a "LogEventRequest" with eventKey "POST_WEEKLY_SCORE" and no challenge instance id.
 * Set_SC_WEEKLY_SCORE adds the score and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_POST_WEEKLY_SCORE : GSTypedRequest<LogEventRequest_POST_WEEKLY_SCORE, LogEventResponse>
	{
		public LogEventRequest_POST_WEEKLY_SCORE() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "POST_WEEKLY_SCORE");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// The score is a long sent through AddNumber.
		/// </summary>
		public LogEventRequest_POST_WEEKLY_SCORE Set_SC_WEEKLY_SCORE(long value)
		{
			request.AddNumber("SC_WEEKLY_SCORE", value);
			return this;
		}
	}
}
