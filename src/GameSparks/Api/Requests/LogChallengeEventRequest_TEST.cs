/*
 * Logs the TEST challenge event: the constructor presets the event key, setters add a challenge
 * instance id and an SC_REQ_DATA object, and replies are wrapped in the shared
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_TEST : GSTypedRequest<LogChallengeEventRequest_TEST, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_TEST() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "TEST");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_TEST SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// Stores the GSData as a nested object under SC_REQ_DATA.
		/// </summary>
		public LogChallengeEventRequest_TEST Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
