/*
 * Logs the Evnt_pogoup event as a plain LogEventRequest, with one chained numeric setter. The
 * reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_pogoup : GSTypedRequest<LogEventRequest_Evnt_pogoup, LogEventResponse>
	{
		public LogEventRequest_Evnt_pogoup() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_pogoup");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		public LogEventRequest_Evnt_pogoup Set_Evnt_pogoup_num(long value)
		{
			// The value is sent as a number under the _num key.
			request.AddNumber("Evnt_pogoup_num", value);
			return this;
		}
		
	}
}
