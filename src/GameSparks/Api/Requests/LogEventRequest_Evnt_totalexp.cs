/*
 * Logs the Evnt_totalexp event as a plain LogEventRequest, with one chained numeric amount setter.
 * The reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_totalexp : GSTypedRequest<LogEventRequest_Evnt_totalexp, LogEventResponse>
	{
		public LogEventRequest_Evnt_totalexp() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_totalexp");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_totalexp Set_Evnt_totalexp_amount(long value)
		{
			// The amount is sent as a number under Evnt_totalexp_amount.
			request.AddNumber("Evnt_totalexp_amount", value);
			return this;
		}
		
	}
}
