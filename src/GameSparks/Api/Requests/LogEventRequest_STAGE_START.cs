/*
 * Logs the STAGE_START event with no challenge attached: the event key is preset, one setter adds
 * an SC_REQ_DATA object, and replies are wrapped as a LogEventResponse.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_STAGE_START : GSTypedRequest<LogEventRequest_STAGE_START, LogEventResponse>
	{
		public LogEventRequest_STAGE_START() : base("LogEventRequest")
		{
			request.AddString("eventKey", "STAGE_START");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		public LogEventRequest_STAGE_START Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
