/*
 * Prepares a "LogEventRequest" with eventKey "SC_INSERT_STAGE" and no challenge instance id.
 * Chained setters add SC_AREA and SC_STAGE as strings and SC_STAMINA and SC_SCENE as numbers, and
 * each returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_SC_INSERT_STAGE : GSTypedRequest<LogEventRequest_SC_INSERT_STAGE, LogEventResponse>
	{
		public LogEventRequest_SC_INSERT_STAGE() : 
				base("LogEventRequest"){
			request.AddString("eventKey", "SC_INSERT_STAGE");
		}
		
		/// <summary>
		/// Replies are wrapped as LogEventResponse objects.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// SC_AREA and SC_STAGE are both written with AddString.
		/// </summary>
		public LogEventRequest_SC_INSERT_STAGE Set_SC_AREA(string value)
		{
			request.AddString("SC_AREA", value);
			return this;
		}
		
		public LogEventRequest_SC_INSERT_STAGE Set_SC_STAGE(string value)
		{
			request.AddString("SC_STAGE", value);
			return this;
		}
		
		/// <summary>
		/// SC_STAMINA and SC_SCENE are long values passed through AddNumber.
		/// </summary>
		public LogEventRequest_SC_INSERT_STAGE Set_SC_STAMINA(long value)
		{
			request.AddNumber("SC_STAMINA", value);
			return this;
		}
		
		public LogEventRequest_SC_INSERT_STAGE Set_SC_SCENE(long value)
		{
			request.AddNumber("SC_SCENE", value);
			return this;
		}
	}
}
