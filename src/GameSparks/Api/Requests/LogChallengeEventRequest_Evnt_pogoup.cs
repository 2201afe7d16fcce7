/*
 * Logs the challenge event keyed Evnt_pogoup, with a challenge instance id and one numeric
 * attribute added through chained setters. The reply is wrapped as a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_pogoup : GSTypedRequest<LogChallengeEventRequest_Evnt_pogoup, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_pogoup() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_pogoup");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_pogoup SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogoup Set_Evnt_pogoup_num(long value)
		{
			// The attribute suffix here is _num rather than _amount; the value is still sent as a
			// number.
			request.AddNumber("Evnt_pogoup_num", value);
			return this;
		}
		
	}
}
