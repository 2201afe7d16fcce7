/*
 * Logs the Evnt_test_min event as a plain LogEventRequest that carries only its event key. No
 * setters are defined, and the reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_test_min : GSTypedRequest<LogEventRequest_Evnt_test_min, LogEventResponse>
	{
		public LogEventRequest_Evnt_test_min() : base("LogEventRequest")
		{
			// The event key is the only field the request gets from this class.
			request.AddString("eventKey", "Evnt_test_min");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	}
}
