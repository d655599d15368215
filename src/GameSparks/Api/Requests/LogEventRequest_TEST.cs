/*
 * Logs the TEST event with no challenge instance: the constructor presets the event key, one
 * setter adds an SC_REQ_DATA object, and replies become a LogEventResponse.
 */
namespace GameSparks.Api.Requests
{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_TEST : GSTypedRequest<LogEventRequest_TEST, LogEventResponse>
	{
		public LogEventRequest_TEST() : base("LogEventRequest")
		{
			request.AddString("eventKey", "TEST");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		public LogEventRequest_TEST Set_SC_REQ_DATA(GSData value)
		{
			request.AddObject("SC_REQ_DATA", value);
			return this;
		}
	}
}
