/*
 * Logs the STAGE_END challenge event: the constructor presets the event key, setters add the
 * challenge instance id and an SC_REQ_DATA object, and replies are wrapped in the shared
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_STAGE_END : GSTypedRequest<LogChallengeEventRequest_STAGE_END, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_STAGE_END() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "STAGE_END");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_STAGE_END SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// Attaches the GSData as a nested object under SC_REQ_DATA.
		/// </summary>
		public LogChallengeEventRequest_STAGE_END Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
