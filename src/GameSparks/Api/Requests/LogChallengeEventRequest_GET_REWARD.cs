/*
 * Prepares a "LogChallengeEventRequest" with eventKey "GET_REWARD" set by the constructor. Its
 * only setter, SetChallengeInstanceId, adds a string field and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_REWARD : GSTypedRequest<LogChallengeEventRequest_GET_REWARD, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_REWARD() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_REWARD");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_REWARD SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
