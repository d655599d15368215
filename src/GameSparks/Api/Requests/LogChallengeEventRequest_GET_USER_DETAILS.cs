/*
 * Prepares a "LogChallengeEventRequest" whose eventKey the constructor fixes as
 * "GET_USER_DETAILS". SetChallengeInstanceId, the one setter, adds the id as a string and returns
 * this for chaining.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_USER_DETAILS : GSTypedRequest<LogChallengeEventRequest_GET_USER_DETAILS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_USER_DETAILS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_USER_DETAILS");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_USER_DETAILS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
