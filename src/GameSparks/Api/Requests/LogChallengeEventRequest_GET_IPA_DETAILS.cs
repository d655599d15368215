/*
 * Prepares a "LogChallengeEventRequest" whose eventKey is fixed to "GET_IPA_DETAILS". Its one
 * setter, SetChallengeInstanceId, adds that id as a string field and returns this for chaining.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_GET_IPA_DETAILS : GSTypedRequest<LogChallengeEventRequest_GET_IPA_DETAILS, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_GET_IPA_DETAILS() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "GET_IPA_DETAILS");
		}
		
		/// <summary>
		/// Replies become LogChallengeEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_GET_IPA_DETAILS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
