/*
 * Logs the challenge event keyed Evnt_totalexp. The constructor fixes the key, and chained setters
 * add the challenge instance id and a numeric amount. BuildResponse wraps the reply in a
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_totalexp : GSTypedRequest<LogChallengeEventRequest_Evnt_totalexp, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_totalexp() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_totalexp");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_totalexp SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_totalexp Set_Evnt_totalexp_amount(long value)
		{
			// The amount is written as a number under Evnt_totalexp_amount.
			request.AddNumber("Evnt_totalexp_amount", value);
			return this;
		}
		
	}
}
