/*
 * Logs the challenge event keyed Evnt_lvltime3. The constructor stores the key, setters add the
 * challenge instance id and a numeric time value and return the same instance, and the reply is
 * wrapped as a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_lvltime3 : GSTypedRequest<LogChallengeEventRequest_Evnt_lvltime3, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_lvltime3() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_lvltime3");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_lvltime3 SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_lvltime3 Set_Evnt_lvltime3_time(long value)
		{
			// The time is sent as a number under Evnt_lvltime3_time.
			request.AddNumber("Evnt_lvltime3_time", value);
			return this;
		}
		
	}
}
