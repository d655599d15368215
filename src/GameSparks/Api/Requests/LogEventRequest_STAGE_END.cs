/*
 * Logs the STAGE_END event outside any challenge: the constructor presets the event key on a
 * generic log-event request, the only setter attaches an SC_REQ_DATA object, and replies become a
 * LogEventResponse.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_STAGE_END : GSTypedRequest<LogEventRequest_STAGE_END, LogEventResponse>
	{
		public LogEventRequest_STAGE_END() : base("LogEventRequest")
		{
			request.AddString("eventKey", "STAGE_END");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		public LogEventRequest_STAGE_END Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
