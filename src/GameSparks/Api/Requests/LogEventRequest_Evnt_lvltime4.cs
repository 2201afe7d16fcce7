/*
 * Logs the Evnt_lvltime4 event as a plain LogEventRequest. The only attribute is a numeric time,
 * and the reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_lvltime4 : GSTypedRequest<LogEventRequest_Evnt_lvltime4, LogEventResponse>
	{
		public LogEventRequest_Evnt_lvltime4() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_lvltime4");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_lvltime4 Set_Evnt_lvltime4_time(long value)
		{
			// The time is sent as a number under Evnt_lvltime4_time.
			request.AddNumber("Evnt_lvltime4_time", value);
			return this;
		}
		
	}
}
