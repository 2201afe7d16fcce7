/*
 * Logs the challenge event keyed reset_all. The constructor fixes the key, and chained setters add
 * a challenge instance id and two attributes, a string named yes and a numeric confirm.
 * BuildResponse wraps the reply in a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_reset_all : GSTypedRequest<LogChallengeEventRequest_reset_all, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_reset_all() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "reset_all");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_reset_all SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_reset_all Set_reset_all_yes(string value)
		{
			// The yes attribute is sent as text.
			request.AddString("reset_all_yes", value);
			return this;
		}
		
		public LogChallengeEventRequest_reset_all Set_reset_all_confirm(long value)
		{
			// The confirm attribute is sent as a number, unlike yes.
			request.AddNumber("reset_all_confirm", value);
			return this;
		}
		
	}
}
