// Stand-in for the GameSparks SDK's request and response classes that the game's scripts name.
using System;
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests
{
	public class AuthenticationRequest : GSTypedRequest<AuthenticationRequest, AuthenticationResponse>
	{
		public AuthenticationRequest() : base("AuthenticationRequest") { }
		public AuthenticationRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
		public AuthenticationRequest SetPassword(string password) { request.AddString("password", password); return this; }
	}

	public class RegistrationRequest : GSTypedRequest<RegistrationRequest, RegistrationResponse>
	{
		public RegistrationRequest() : base("RegistrationRequest") { }
		public RegistrationRequest SetDisplayName(string displayName) { request.AddString("displayName", displayName); return this; }
		public RegistrationRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
		public RegistrationRequest SetPassword(string password) { request.AddString("password", password); return this; }
	}

	public class AccountDetailsRequest : GSTypedRequest<AccountDetailsRequest, AccountDetailsResponse>
	{
		public AccountDetailsRequest() : base("AccountDetailsRequest") { }
	}

	public class ChangeUserDetailsRequest : GSTypedRequest<ChangeUserDetailsRequest, ChangeUserDetailsResponse>
	{
		public ChangeUserDetailsRequest() : base("ChangeUserDetailsRequest") { }
		public ChangeUserDetailsRequest SetDisplayName(string displayName) { request.AddString("displayName", displayName); return this; }
	}

	public class LogEventRequest : GSTypedRequest<LogEventRequest, LogEventResponse>
	{
		public LogEventRequest() : base("LogEventRequest") { }
		public LogEventRequest SetEventKey(string eventKey) { request.AddString("eventKey", eventKey); return this; }
		public LogEventRequest SetEventAttribute(string key, string value) { request.AddString(key, value); return this; }
		public LogEventRequest SetEventAttribute(string key, long value) { request.AddNumber(key, value); return this; }
	}

	public class LogChallengeEventRequest : GSTypedRequest<LogChallengeEventRequest, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest() : base("LogChallengeEventRequest") { }
		public LogChallengeEventRequest SetChallengeInstanceId(string id) { request.AddString("challengeInstanceId", id); return this; }
		public LogChallengeEventRequest SetEventKey(string eventKey) { request.AddString("eventKey", eventKey); return this; }
		public LogChallengeEventRequest SetEventAttribute(string key, string value) { request.AddString(key, value); return this; }
		public LogChallengeEventRequest SetEventAttribute(string key, long value) { request.AddNumber(key, value); return this; }
	}

	public class CreateChallengeRequest : GSTypedRequest<CreateChallengeRequest, CreateChallengeResponse>
	{
		public CreateChallengeRequest() : base("CreateChallengeRequest") { }
		public CreateChallengeRequest SetChallengeShortCode(string shortCode) { request.AddString("challengeShortCode", shortCode); return this; }
		public CreateChallengeRequest SetUsersToChallenge(List<string> users) { request.AddStringList("usersToChallenge", users); return this; }
		public CreateChallengeRequest SetEndTime(DateTime endTime) { request.AddDate("endTime", endTime); return this; }
		public CreateChallengeRequest SetChallengeMessage(string message) { request.AddString("challengeMessage", message); return this; }
		public CreateChallengeRequest SetMaxAttempts(long maxAttempts) { request.AddNumber("maxAttempts", maxAttempts); return this; }
	}

	public class ListChallengeRequest : GSTypedRequest<ListChallengeRequest, ListChallengeResponse>
	{
		public ListChallengeRequest() : base("ListChallengeRequest") { }
		public ListChallengeRequest SetShortCode(string shortCode) { request.AddString("shortCode", shortCode); return this; }
		public ListChallengeRequest SetState(string state) { request.AddString("state", state); return this; }
		public ListChallengeRequest SetEntryCount(long entryCount) { request.AddNumber("entryCount", entryCount); return this; }
	}

	public class AroundMeLeaderboardRequest : GSTypedRequest<AroundMeLeaderboardRequest, AroundMeLeaderboardResponse>
	{
		public AroundMeLeaderboardRequest() : base("AroundMeLeaderboardRequest") { }
		/// <summary>
		/// The SDK's AroundMeLeaderboardRequest can also set includeFirst, includeLast and social
		/// options. This stub sets only the board code and entry count, so the server's first and
		/// last lists are never asked for through it.
		/// </summary>
		public AroundMeLeaderboardRequest SetLeaderboardShortCode(string shortCode) { request.AddString("leaderboardShortCode", shortCode); return this; }
		public AroundMeLeaderboardRequest SetEntryCount(long entryCount) { request.AddNumber("entryCount", entryCount); return this; }
	}

	public class LeaderboardDataRequest : GSTypedRequest<LeaderboardDataRequest, LeaderboardDataResponse>
	{
		public LeaderboardDataRequest() : base("LeaderboardDataRequest") { }
		public LeaderboardDataRequest SetLeaderboardShortCode(string shortCode) { request.AddString("leaderboardShortCode", shortCode); return this; }
		/// <summary>
		/// The SDK's LeaderboardDataRequest also has SetOffset, SetIncludeFirst and SetIncludeLast;
		/// this stub has none of them. The server therefore always starts at offset 0 and adds no
		/// first or last lists for requests built here.
		/// </summary>
		public LeaderboardDataRequest SetEntryCount(long entryCount) { request.AddNumber("entryCount", entryCount); return this; }
	}
}

namespace GameSparks.Api.Responses
{
	public class AuthenticationResponse : GSTypedResponse
	{
		public AuthenticationResponse(GSData data) : base(data) { }
		public string DisplayName { get { return response.GetString("displayName"); } }
		public string UserId { get { return response.GetString("userId"); } }
	}

	public class RegistrationResponse : GSTypedResponse
	{
		public RegistrationResponse(GSData data) : base(data) { }
		public string DisplayName { get { return response.GetString("displayName"); } }
		public string UserId { get { return response.GetString("userId"); } }
	}

	public class ChangeUserDetailsResponse : GSTypedResponse
	{
		public ChangeUserDetailsResponse(GSData data) : base(data) { }
	}

	public class AccountDetailsResponse : GSTypedResponse
	{
		public AccountDetailsResponse(GSData data) : base(data) { }
		public long? Currency1 { get { return response.GetNumber("currency1"); } }
		public long? Currency2 { get { return response.GetNumber("currency2"); } }
		public long? Currency3 { get { return response.GetNumber("currency3"); } }
		public long? Currency4 { get { return response.GetNumber("currency4"); } }
		public long? Currency5 { get { return response.GetNumber("currency5"); } }
		public long? Currency6 { get { return response.GetNumber("currency6"); } }
		public string UserId { get { return response.GetString("userId"); } }
		public string DisplayName { get { return response.GetString("displayName"); } }
		public GSData VirtualGoods { get { return response.GetGSData("virtualGoods"); } }
	}

	public class LogEventResponse : GSTypedResponse
	{
		public LogEventResponse(GSData data) : base(data) { }
	}

	public class LogChallengeEventResponse : GSTypedResponse
	{
		public LogChallengeEventResponse(GSData data) : base(data) { }
	}

	public class CreateChallengeResponse : GSTypedResponse
	{
		public CreateChallengeResponse(GSData data) : base(data) { }
		public string ChallengeInstanceId { get { return response.GetString("challengeInstanceId"); } }
	}

	public class ListChallengeResponse : GSTypedResponse
	{
		public ListChallengeResponse(GSData data) : base(data) { }
		public GSEnumerable<_Challenge> ChallengeInstances
		{
			get { return new GSEnumerable<_Challenge>(response.GetObjectList("challengeInstances"), d => new _Challenge(d)); }
		}

		/// <summary>
		/// The SDK's challenge entry also carries fields such as ShortCode, State and the
		/// challenged players. This stub reads only these five, although the server's
		/// ListChallenges reply also holds shortCode and state.
		/// </summary>
		public class _Challenge : GSTypedResponse
		{
			public _Challenge(GSData data) : base(data) { }
			public string ChallengeId { get { return response.GetString("challengeId"); } }
			public string ChallengeMessage { get { return response.GetString("challengeMessage"); } }
			public DateTime? EndDate { get { return response.GetDate("endDate"); } }
			public string NextPlayer { get { return response.GetString("nextPlayer"); } }
			public _PlayerDetail Challenger { get { return new _PlayerDetail(response.GetGSData("challenger")); } }
		}

		public class _PlayerDetail : GSTypedResponse
		{
			public _PlayerDetail(GSData data) : base(data) { }
			public string Id { get { return response.GetString("id"); } }
			public string Name { get { return response.GetString("name"); } }
		}
	}

	public class LeaderboardDataResponse : GSTypedResponse
	{
		public LeaderboardDataResponse(GSData data) : base(data) { }
		/// <summary>
		/// The SDK response also exposes First, Last and LeaderboardShortCode. This stub exposes
		/// only Data, so any first or last list in a reply cannot be read through it.
		/// </summary>
		public GSEnumerable<_LeaderboardData> Data
		{
			get { return new GSEnumerable<_LeaderboardData>(response.GetObjectList("data"), d => new _LeaderboardData(d)); }
		}

		public class _LeaderboardData : GSTypedResponse
		{
			public _LeaderboardData(GSData data) : base(data) { }
			public long? Rank { get { return response.GetNumber("rank"); } }
			public string UserId { get { return response.GetString("userId"); } }
			public string UserName { get { return response.GetString("userName"); } }
			/// <summary>
			/// The SDK entry also has getters for string and object values; this stub has only the
			/// number getter. A board's value field is read as long?, and a field that is absent
			/// gives null.
			/// </summary>
			public long? GetNumberValue(string name) { return response.GetNumber(name); }
		}
	}

	public class AroundMeLeaderboardResponse : GSTypedResponse
	{
		public AroundMeLeaderboardResponse(GSData data) : base(data) { }
		public GSEnumerable<_LeaderboardData> Data
		{
			get { return new GSEnumerable<_LeaderboardData>(response.GetObjectList("data"), d => new _LeaderboardData(d)); }
		}

		public class _LeaderboardData : LeaderboardDataResponse._LeaderboardData
		{
			public _LeaderboardData(GSData data) : base(data) { }
		}
	}
}
