/*
 * Logs the reset_all event as a plain LogEventRequest. Chained setters add a string yes value and
 * a numeric confirm value, and the reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_reset_all : GSTypedRequest<LogEventRequest_reset_all, LogEventResponse>
	{
		public LogEventRequest_reset_all() : base("LogEventRequest")
		{
			request.AddString("eventKey", "reset_all");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_reset_all Set_reset_all_yes(string value)
		{
			// The yes value is sent as a string.
			request.AddString("reset_all_yes", value);
			return this;
		}
		
		public LogEventRequest_reset_all Set_reset_all_confirm(long value)
		{
			// The confirm value is sent as a number, so the two attributes differ in type.
			request.AddNumber("reset_all_confirm", value);
			return this;
		}
		
	}
}
