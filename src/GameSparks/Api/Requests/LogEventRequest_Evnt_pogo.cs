/*
 * Logs the Evnt_pogo event as a plain LogEventRequest, with no challenge instance id. The
 * constructor fixes the event key. Callers chain any of thirteen setters: a string item, numeric
 * level and point values, and ten numbered numeric attributes. Each setter writes one key and
 * returns this. BuildResponse wraps the reply in a LogEventResponse.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	
	public class LogEventRequest_Evnt_pogo : GSTypedRequest<LogEventRequest_Evnt_pogo, LogEventResponse>
	{
		public LogEventRequest_Evnt_pogo() : base("LogEventRequest")
		{
			request.AddString("eventKey", "Evnt_pogo");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
	
		/// <summary>
		/// The item is the one text attribute and goes through AddString.
		/// </summary>
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_item(string value)
		{
			request.AddString("Evnt_pogo_item", value);
			return this;
		}
		
		/// <summary>
		/// Level and point are numeric and have their own keys.
		/// </summary>
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_lvl(long value)
		{
			request.AddNumber("Evnt_pogo_lvl", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_point(long value)
		{
			request.AddNumber("Evnt_pogo_point", value);
			return this;
		}
		
		/// <summary>
		/// Each of att1 through att10 has its own key, Evnt_pogo_att1 to Evnt_pogo_att10, with no
		/// zero padding, and can be set on its own.
		/// </summary>
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att1(long value)
		{
			request.AddNumber("Evnt_pogo_att1", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att2(long value)
		{
			request.AddNumber("Evnt_pogo_att2", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att3(long value)
		{
			request.AddNumber("Evnt_pogo_att3", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att4(long value)
		{
			request.AddNumber("Evnt_pogo_att4", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att5(long value)
		{
			request.AddNumber("Evnt_pogo_att5", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att6(long value)
		{
			request.AddNumber("Evnt_pogo_att6", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att7(long value)
		{
			request.AddNumber("Evnt_pogo_att7", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att8(long value)
		{
			request.AddNumber("Evnt_pogo_att8", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att9(long value)
		{
			request.AddNumber("Evnt_pogo_att9", value);
			return this;
		}
		
		public LogEventRequest_Evnt_pogo Set_Evnt_pogo_att10(long value)
		{
			request.AddNumber("Evnt_pogo_att10", value);
			return this;
		}
	}
}
