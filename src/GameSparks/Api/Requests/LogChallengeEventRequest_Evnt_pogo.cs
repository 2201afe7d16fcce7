/*
 * Logs the challenge event keyed Evnt_pogo, which carries more attributes than any other event
 * class here: one string item, numeric level and point values, and ten numbered numeric
 * attributes. The constructor fixes the event key under the LogChallengeEventRequest type. Each
 * setter writes one key into the inherited request object and returns this, so a caller can chain
 * as many as it needs before sending. BuildResponse wraps the reply in a
 * LogChallengeEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogChallengeEventRequest_Evnt_pogo : GSTypedRequest<LogChallengeEventRequest_Evnt_pogo, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_Evnt_pogo() : base("LogChallengeEventRequest")
		{
			// The event key is set before any setter runs, so it is present whichever attributes a
			// caller adds.
			request.AddString("eventKey", "Evnt_pogo");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
	
		/// <summary>
		/// Ties the event to a challenge instance; it is sent as a string.
		/// </summary>
		public LogChallengeEventRequest_Evnt_pogo SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// The item is the only text attribute of this event and goes through AddString; every
		/// other pogo attribute goes through AddNumber.
		/// </summary>
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_item(string value)
		{
			request.AddString("Evnt_pogo_item", value);
			return this;
		}
		
		/// <summary>
		/// The level and the point setter below each write their own numeric key.
		/// </summary>
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_lvl(long value)
		{
			request.AddNumber("Evnt_pogo_lvl", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_point(long value)
		{
			request.AddNumber("Evnt_pogo_point", value);
			return this;
		}
		
		/// <summary>
		/// att1 through att10 are ten separate keys, Evnt_pogo_att1 to Evnt_pogo_att10, each with
		/// its own setter; setting one does not touch the others.
		/// </summary>
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att1(long value)
		{
			request.AddNumber("Evnt_pogo_att1", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att2(long value)
		{
			request.AddNumber("Evnt_pogo_att2", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att3(long value)
		{
			request.AddNumber("Evnt_pogo_att3", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att4(long value)
		{
			request.AddNumber("Evnt_pogo_att4", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att5(long value)
		{
			request.AddNumber("Evnt_pogo_att5", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att6(long value)
		{
			request.AddNumber("Evnt_pogo_att6", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att7(long value)
		{
			request.AddNumber("Evnt_pogo_att7", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att8(long value)
		{
			request.AddNumber("Evnt_pogo_att8", value);
			return this;
		}
		
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att9(long value)
		{
			request.AddNumber("Evnt_pogo_att9", value);
			return this;
		}
		
		/// <summary>
		/// The last numbered attribute; its key ends in 10, so the keys are not zero-padded.
		/// </summary>
		public LogChallengeEventRequest_Evnt_pogo Set_Evnt_pogo_att10(long value)
		{
			request.AddNumber("Evnt_pogo_att10", value);
			return this;
		}
	}
}
