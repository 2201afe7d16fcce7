/*
 * Logs the Evnt_exp event as a plain LogEventRequest, with one chained numeric amount setter. The
 * reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_exp : GSTypedRequest<LogEventRequest_Evnt_exp, LogEventResponse>
	{
		public LogEventRequest_Evnt_exp() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_exp");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_exp Set_Evnt_exp_amount(long value)
		{
			// The amount is sent as a number under Evnt_exp_amount.
			request.AddNumber("Evnt_exp_amount", value);
			return this;
		}
		
	}
}
