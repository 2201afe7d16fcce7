/*
 * Logs the Evnt_energyCap event through the LogEventRequest type. There is no challenge instance
 * setter; the only attribute is a numeric amount, and BuildResponse wraps the reply in a
 * LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_energyCap : GSTypedRequest<LogEventRequest_Evnt_energyCap, LogEventResponse>
	{
		public LogEventRequest_Evnt_energyCap() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_energyCap");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_energyCap Set_Evnt_energyCap_amount(long value)
		{
			// The attribute key matches the one the challenge form of this event uses.
			request.AddNumber("Evnt_energyCap_amount", value);
			return this;
		}
		
	}
}
