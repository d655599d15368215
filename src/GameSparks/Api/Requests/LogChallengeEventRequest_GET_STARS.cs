/*
 * Prepares a "LogChallengeEventRequest" with eventKey "GET_STARS" set in the constructor.
 * SetChallengeInstanceId adds a string and Set_SC_REQ_DATA adds a GSData object to the inherited
 * request, and both return this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_STARS : GSTypedRequest<LogChallengeEventRequest_GET_STARS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_STARS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_STARS");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_STARS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// Unlike the string forms in other requests, this SC_REQ_DATA goes through AddObject as
		/// nested data.
		/// </summary>
		public LogChallengeEventRequest_GET_STARS Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
