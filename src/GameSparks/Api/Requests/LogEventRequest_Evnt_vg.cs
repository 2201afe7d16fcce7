/*
 * Logs the Evnt_vg event as a plain LogEventRequest. Chained setters add name, function and level
 * as strings and amount as a number, and the reply is wrapped in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_vg : GSTypedRequest<LogEventRequest_Evnt_vg, LogEventResponse>
	{
		public LogEventRequest_Evnt_vg() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_vg");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		/// <summary>
		/// The name is sent as text.
		/// </summary>
		public LogEventRequest_Evnt_vg Set_Evnt_vg_name(string value)
		{
			request.AddString("Evnt_vg_name", value);
			return this;
		}
		
		/// <summary>
		/// Amount is the only attribute here that goes through AddNumber; the level setter below
		/// takes a string.
		/// </summary>
		public LogEventRequest_Evnt_vg Set_Evnt_vg_amount(long value)
		{
			request.AddNumber("Evnt_vg_amount", value);
			return this;
		}
		
		public LogEventRequest_Evnt_vg Set_Evnt_vg_function(string value)
		{
			request.AddString("Evnt_vg_function", value);
			return this;
		}
		
		public LogEventRequest_Evnt_vg Set_Evnt_vg_level(string value)
		{
			request.AddString("Evnt_vg_level", value);
			return this;
		}
		
	}
}
