/*
 * Logs the challenge event keyed Evnt_energyCap. The constructor stores the event key under the
 * LogChallengeEventRequest type, and callers chain SetChallengeInstanceId and the amount setter.
 * BuildResponse wraps the reply in a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_energyCap : GSTypedRequest<LogChallengeEventRequest_Evnt_energyCap, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_energyCap() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_energyCap");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_energyCap SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_energyCap Set_Evnt_energyCap_amount(long value)
		{
			// The amount is sent as a number under the attribute key Evnt_energyCap_amount.
			request.AddNumber("Evnt_energyCap_amount", value);
			return this;
		}
		
	}
}
