/*
 * Builds an AroundMeLeaderboardRequest tied to the lb_expc leaderboard, with optional fields added
 * through chained setters. Each setter stores one key in the inherited request object and returns
 * this instance, so calls can be strung together. BuildResponse turns the reply into
 * AroundMeLeaderboardResponse_lb_expc, whose list properties hand back _LeaderboardEntry_lb_expc
 * rows.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class AroundMeLeaderboardRequest_lb_expc : GSTypedRequest<AroundMeLeaderboardRequest_lb_expc, AroundMeLeaderboardResponse_lb_expc>
	{
		
		public AroundMeLeaderboardRequest_lb_expc() : base("AroundMeLeaderboardRequest"){
			// Set once at construction and never exposed to a setter, so the leaderboard this
			// request queries cannot be changed afterwards.
			request.AddString("leaderboardShortCode", "lb_expc");
		}

		/// <summary>
		/// The typed response is what gives callers Evnt_exp_amount on each entry instead of only
		/// the base leaderboard fields.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response) 
		{
			return new AroundMeLeaderboardResponse_lb_expc(response);
		}

        public AroundMeLeaderboardRequest_lb_expc SetEntryCount( long entryCount )
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_expc SetFriendIds( List<string> friendIds )
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_expc SetIncludeFirst( long includeFirst )
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_expc SetIncludeLast( long includeLast )
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_expc SetSocial( bool social )
		{
			request.AddBoolean("social", social);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_expc SetTeamIds( List<string> teamIds )
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_expc SetTeamTypes( List<string> teamTypes )
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
    }
}
