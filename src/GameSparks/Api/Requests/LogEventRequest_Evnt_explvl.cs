/*
 * Logs the Evnt_explvl event as a plain LogEventRequest, with one chained numeric amount setter.
 * The reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_explvl : GSTypedRequest<LogEventRequest_Evnt_explvl, LogEventResponse>
	{
		public LogEventRequest_Evnt_explvl() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_explvl");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_explvl Set_Evnt_explvl_amount(long value)
		{
			// The amount is sent as a number under Evnt_explvl_amount.
			request.AddNumber("Evnt_explvl_amount", value);
			return this;
		}
		
	}
}
