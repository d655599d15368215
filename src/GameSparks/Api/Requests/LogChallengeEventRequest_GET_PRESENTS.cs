/*
 * Prepares a "LogChallengeEventRequest" with eventKey "GET_PRESENTS", set in the constructor.
 * SetChallengeInstanceId is its one setter; it adds the id as a string and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_PRESENTS : GSTypedRequest<LogChallengeEventRequest_GET_PRESENTS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_PRESENTS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_PRESENTS");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_PRESENTS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
