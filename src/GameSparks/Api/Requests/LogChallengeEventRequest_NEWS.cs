/*
 * Prepares a "LogChallengeEventRequest" with eventKey "NEWS", set in the constructor. Its one
 * setter, SetChallengeInstanceId, adds the id as a string and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_NEWS : GSTypedRequest<LogChallengeEventRequest_NEWS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_NEWS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "NEWS");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_NEWS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
