/*
 * Prepares a "LogChallengeEventRequest" with eventKey "LOGIN_BONUS", set in the constructor.
 * SetChallengeInstanceId is its one setter; it adds the id as a string and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_LOGIN_BONUS : GSTypedRequest<LogChallengeEventRequest_LOGIN_BONUS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_LOGIN_BONUS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "LOGIN_BONUS");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_LOGIN_BONUS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
