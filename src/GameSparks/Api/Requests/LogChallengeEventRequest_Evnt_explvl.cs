/*
 * Logs the challenge event keyed Evnt_explvl. The constructor fixes the event key, chained setters
 * add the challenge instance id and a numeric amount, and the reply comes back as a
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_explvl : GSTypedRequest<LogChallengeEventRequest_Evnt_explvl, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_explvl() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_explvl");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_explvl SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_explvl Set_Evnt_explvl_amount(long value)
		{
			// The long value is written as a number attribute named Evnt_explvl_amount.
			request.AddNumber("Evnt_explvl_amount", value);
			return this;
		}
		
	}
}
