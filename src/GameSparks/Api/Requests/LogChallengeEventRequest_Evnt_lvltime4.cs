/*
 * Logs the challenge event keyed Evnt_lvltime4. The constructor stores the key, setters add the
 * challenge instance id and a numeric time value and return the same instance, and the reply is
 * wrapped as a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_lvltime4 : GSTypedRequest<LogChallengeEventRequest_Evnt_lvltime4, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_lvltime4() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_lvltime4");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_lvltime4 SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_lvltime4 Set_Evnt_lvltime4_time(long value)
		{
			// The time is sent as a number under Evnt_lvltime4_time.
			request.AddNumber("Evnt_lvltime4_time", value);
			return this;
		}
		
	}
}
