/*
 * Prepares a "LogChallengeEventRequest" with eventKey "GET_WEAPONS", set in the constructor.
 * SetChallengeInstanceId is its one setter; it adds the id as a string and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_WEAPONS : GSTypedRequest<LogChallengeEventRequest_GET_WEAPONS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_WEAPONS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_WEAPONS");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_WEAPONS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
