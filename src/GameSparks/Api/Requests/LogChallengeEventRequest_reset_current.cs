/*
 * Logs the challenge event keyed reset_current. It has the same fields as the reset_all class, a
 * challenge instance id, a string yes and a numeric confirm, but sends a different event key. The
 * reply is wrapped as a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_reset_current : GSTypedRequest<LogChallengeEventRequest_reset_current, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_reset_current() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "reset_current");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_reset_current SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_reset_current Set_reset_current_yes(string value)
		{
			// The yes value goes through AddString.
			request.AddString("reset_current_yes", value);
			return this;
		}
		
		public LogChallengeEventRequest_reset_current Set_reset_current_confirm(long value)
		{
			// The confirm value goes through AddNumber; the two attributes have separate keys and
			// separate setters.
			request.AddNumber("reset_current_confirm", value);
			return this;
		}
		
	}
}
