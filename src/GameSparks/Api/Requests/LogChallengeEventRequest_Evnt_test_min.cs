/*
 * Logs the challenge event keyed Evnt_test_min. Apart from the fixed event key, the only field a
 * caller can set is the challenge instance id, and the reply is wrapped as a
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_test_min : GSTypedRequest<LogChallengeEventRequest_Evnt_test_min, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_test_min() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_test_min");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		/// <summary>
		/// Returns the same instance so the call can be chained straight into sending.
		/// </summary>
		public LogChallengeEventRequest_Evnt_test_min SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
	}
}
