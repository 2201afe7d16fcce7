/*
 * Logs the reset_current event as a plain LogEventRequest. It has the same two attributes as the
 * reset_all class, a string yes and a numeric confirm, under its own event key. The reply is
 * wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_reset_current : GSTypedRequest<LogEventRequest_reset_current, LogEventResponse>
	{
		public LogEventRequest_reset_current() : base("LogEventRequest")
		{
			request.AddString("eventKey", "reset_current");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_reset_current Set_reset_current_yes(string value)
		{
			// The yes value goes through AddString under reset_current_yes.
			request.AddString("reset_current_yes", value);
			return this;
		}
		
		public LogEventRequest_reset_current Set_reset_current_confirm(long value)
		{
			// The confirm value goes through AddNumber under reset_current_confirm and returns
			// this for chaining.
			request.AddNumber("reset_current_confirm", value);
			return this;
		}
		
	}
}
