/*
 * Logs the Evnt_lvltime3 event as a plain LogEventRequest. The only attribute is a numeric time,
 * and the reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_lvltime3 : GSTypedRequest<LogEventRequest_Evnt_lvltime3, LogEventResponse>
	{
		public LogEventRequest_Evnt_lvltime3() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_lvltime3");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_lvltime3 Set_Evnt_lvltime3_time(long value)
		{
			// The time is sent as a number under Evnt_lvltime3_time.
			request.AddNumber("Evnt_lvltime3_time", value);
			return this;
		}
		
	}
}
