/*
 * Logs the challenge event keyed Evnt_vg. Chained setters add the challenge instance id and four
 * attributes, three of them strings and one a number. The constructor fixes the event key, and
 * BuildResponse wraps the reply in a LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_vg : GSTypedRequest<LogChallengeEventRequest_Evnt_vg, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_vg() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "Evnt_vg");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		public LogChallengeEventRequest_Evnt_vg SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// The name is sent as a string.
		/// </summary>
		public LogChallengeEventRequest_Evnt_vg Set_Evnt_vg_name(string value)
		{
			request.AddString("Evnt_vg_name", value);
			return this;
		}
		
		/// <summary>
		/// The amount is the only numeric attribute of this event and goes through AddNumber.
		/// </summary>
		public LogChallengeEventRequest_Evnt_vg Set_Evnt_vg_amount(long value)
		{
			request.AddNumber("Evnt_vg_amount", value);
			return this;
		}
		
		/// <summary>
		/// The function value and the level value below are both strings, so a level passed here is
		/// text even though other events send their level as a number.
		/// </summary>
		public LogChallengeEventRequest_Evnt_vg Set_Evnt_vg_function(string value)
		{
			request.AddString("Evnt_vg_function", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_vg Set_Evnt_vg_level(string value)
		{
			request.AddString("Evnt_vg_level", value);
			return this;
		}
		
	}
}
