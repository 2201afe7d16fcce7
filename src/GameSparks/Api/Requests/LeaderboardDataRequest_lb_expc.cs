/*
 * Builds a leaderboard-data request that always targets the leaderboard short code lb_expc and
 * lets callers add optional query fields through chained setters. The constructor passes the
 * request type name to the base class and stores the short code. Each setter writes one key into
 * the inherited request object and returns the same instance, so calls can be chained.
 * BuildResponse wraps the raw reply GSObject in LeaderboardDataResponse_lb_expc, the same type
 * given as the base class's second type argument.
 */
namespace GameSparks.Api.Requests{
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;
	using System.Collections.Generic;
	public class LeaderboardDataRequest_lb_expc : GSTypedRequest<LeaderboardDataRequest_lb_expc, LeaderboardDataResponse_lb_expc>
	{
		public LeaderboardDataRequest_lb_expc() : base("LeaderboardDataRequest")
		{
			// The short code is written once, at construction, so every instance targets this one
			// leaderboard; no setter in this class rewrites the key.
			request.AddString("leaderboardShortCode", "lb_expc");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LeaderboardDataResponse_lb_expc(response);
		}
		public LeaderboardDataRequest_lb_expc SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}

		/// <summary>
		/// The friend id list is handed to AddStringList unchanged; the team id and team type
		/// setters below work the same way.
		/// </summary>
		public LeaderboardDataRequest_lb_expc SetFriendIds(List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetOffset(long offset)
		{
			request.AddNumber("offset", offset);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetTeamIds(List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}

		public LeaderboardDataRequest_lb_expc SetTeamTypes(List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}

	}
}
