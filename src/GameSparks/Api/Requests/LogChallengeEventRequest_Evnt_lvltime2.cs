/*
 * Logs the challenge event keyed Evnt_lvltime2. The constructor fixes the event key, and callers
 * chain the challenge instance id and a numeric time value. BuildResponse turns the raw reply into
 * a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_lvltime2 : GSTypedRequest<LogChallengeEventRequest_Evnt_lvltime2, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_lvltime2() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_lvltime2");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_lvltime2 SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_lvltime2 Set_Evnt_lvltime2_time(long value)
		{
			// This event's attribute ends in _time, not _amount; it is still sent as a number.
			request.AddNumber("Evnt_lvltime2_time", value);
			return this;
		}
		
	}
}
