/*
 * Prepares a "LogChallengeEventRequest" with eventKey "PLAYER_DATA", set in the constructor.
 * SetChallengeInstanceId is its one setter; it adds the id as a string and returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_PLAYER_DATA : GSTypedRequest<LogChallengeEventRequest_PLAYER_DATA, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_PLAYER_DATA() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "PLAYER_DATA");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_PLAYER_DATA SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
