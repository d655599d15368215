/*
 * Prepares a "LogEventRequest" with eventKey "SC_POSTSCORE" and no challenge instance id.
 * Set_SC_SCORE adds the score and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_SC_POSTSCORE : GSTypedRequest<LogEventRequest_SC_POSTSCORE, LogEventResponse>
	{
		public LogEventRequest_SC_POSTSCORE() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "SC_POSTSCORE");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// SC_SCORE is a long sent through AddNumber.
		/// </summary>
		public LogEventRequest_SC_POSTSCORE Set_SC_SCORE(long value)
		{
			request.AddNumber("SC_SCORE", value);
			return this;
		}
	}
}
