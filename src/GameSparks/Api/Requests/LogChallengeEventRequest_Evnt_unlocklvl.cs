/*
 * Logs the challenge event keyed Evnt_unlocklvl. Chained setters add the challenge instance id and
 * two numeric attributes, a world and an amount. BuildResponse wraps the reply in a
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_unlocklvl : GSTypedRequest<LogChallengeEventRequest_Evnt_unlocklvl, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_unlocklvl() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_unlocklvl");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_unlocklvl SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_unlocklvl Set_Evnt_unlocklvl_world(long value)
		{
			// The world value is stored under its own numeric key, Evnt_unlocklvl_world.
			request.AddNumber("Evnt_unlocklvl_world", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_unlocklvl Set_Evnt_unlocklvl_amount(long value)
		{
			// The amount uses a separate key, so it can be set with or without the world value.
			request.AddNumber("Evnt_unlocklvl_amount", value);
			return this;
		}
		
	}
}
