/*
 * Prepares a "LogChallengeEventRequest" with eventKey "SC_INSERT_STAGE". Besides
 * SetChallengeInstanceId, four chained setters fill SC_AREA and SC_STAGE as strings and SC_STAMINA
 * and SC_SCENE as numbers on the inherited request, and each returns this.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_SC_INSERT_STAGE : GSTypedRequest<LogChallengeEventRequest_SC_INSERT_STAGE, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_SC_INSERT_STAGE() : 
				base("LogChallengeEventRequest"){
			request.AddString("eventKey", "SC_INSERT_STAGE");
		}
		
		/// <summary>
		/// The reply is wrapped in a LogChallengeEventResponse.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}

		public LogChallengeEventRequest_SC_INSERT_STAGE SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		/// <summary>
		/// SC_AREA and SC_STAGE are both written with AddString.
		/// </summary>
		public LogChallengeEventRequest_SC_INSERT_STAGE Set_SC_AREA(string value)
		{
			request.AddString("SC_AREA", value);
			return this;
		}
		
		public LogChallengeEventRequest_SC_INSERT_STAGE Set_SC_STAGE(string value)
		{
			request.AddString("SC_STAGE", value);
			return this;
		}
		
		/// <summary>
		/// SC_STAMINA and SC_SCENE take long values and use AddNumber, unlike the two string fields
		/// above.
		/// </summary>
		public LogChallengeEventRequest_SC_INSERT_STAGE Set_SC_STAMINA(long value)
		{
			request.AddNumber("SC_STAMINA", value);
			return this;
		}
		
		public LogChallengeEventRequest_SC_INSERT_STAGE Set_SC_SCENE(long value)
		{
			request.AddNumber("SC_SCENE", value);
			return this;
		}
	}
}
