/*
 * Logs the Evnt_unlocklvl event as a plain LogEventRequest. Chained setters add two numeric
 * attributes, a world and an amount, and the reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_unlocklvl : GSTypedRequest<LogEventRequest_Evnt_unlocklvl, LogEventResponse>
	{
		public LogEventRequest_Evnt_unlocklvl() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_unlocklvl");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_unlocklvl Set_Evnt_unlocklvl_world(long value)
		{
			// The world and amount values are stored under separate keys, so either can be set
			// without the other.
			request.AddNumber("Evnt_unlocklvl_world", value);
			return this;
		}
		
		public LogEventRequest_Evnt_unlocklvl Set_Evnt_unlocklvl_amount(long value)
		{
			request.AddNumber("Evnt_unlocklvl_amount", value);
			return this;
		}
		
	}
}
