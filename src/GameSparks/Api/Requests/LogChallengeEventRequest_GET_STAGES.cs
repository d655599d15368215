/*
 * Prepares a "LogChallengeEventRequest" with eventKey "GET_STAGES" set by the constructor. Its
 * only setter, SetChallengeInstanceId, adds a string field and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_STAGES : GSTypedRequest<LogChallengeEventRequest_GET_STAGES, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_STAGES() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_STAGES");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_STAGES SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
