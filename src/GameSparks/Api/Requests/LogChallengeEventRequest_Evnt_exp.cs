/*
 * Logs the challenge event keyed Evnt_exp. Chained setters add the challenge instance id and a
 * numeric amount to the inherited request object, and BuildResponse wraps the reply in a
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_exp : GSTypedRequest<LogChallengeEventRequest_Evnt_exp, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_exp() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_exp");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_exp SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_exp Set_Evnt_exp_amount(long value)
		{
			// The attribute key is the event key followed by _amount, the same pattern the other
			// event classes use.
			request.AddNumber("Evnt_exp_amount", value);
			return this;
		}
		
	}
}
