/*
 * Logs the REMOVE_STAGE challenge event: the constructor presets the event key on a generic
 * challenge-event request, the challenge instance id is the only extra field, and replies are
 * wrapped in a plain LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_REMOVE_STAGE : GSTypedRequest<LogChallengeEventRequest_REMOVE_STAGE, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_REMOVE_STAGE() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "REMOVE_STAGE");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_REMOVE_STAGE SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
