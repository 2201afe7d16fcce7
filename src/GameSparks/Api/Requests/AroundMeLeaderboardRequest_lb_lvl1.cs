/*
 * Builds an AroundMeLeaderboardRequest tied to the lb_lvl1 leaderboard, with optional fields
 * supplied through chained setters. Each setter writes one key into the inherited request object
 * and returns this instance. BuildResponse wraps the reply as AroundMeLeaderboardResponse_lb_lvl1,
 * whose Data, First and Last properties read entries as _LeaderboardEntry_lb_lvl1.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class AroundMeLeaderboardRequest_lb_lvl1 : GSTypedRequest<AroundMeLeaderboardRequest_lb_lvl1, AroundMeLeaderboardResponse_lb_lvl1>
	{
		
		public AroundMeLeaderboardRequest_lb_lvl1() : base("AroundMeLeaderboardRequest"){
			// The short code is set here and no setter changes it, so every instance of this class
			// queries lb_lvl1.
			request.AddString("leaderboardShortCode", "lb_lvl1");
		}

		/// <summary>
		/// This response type is what makes Evnt_lvltime1_time readable on each returned entry.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response) 
		{
			return new AroundMeLeaderboardResponse_lb_lvl1(response);
		}

        public AroundMeLeaderboardRequest_lb_lvl1 SetEntryCount( long entryCount )
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_lvl1 SetFriendIds( List<string> friendIds )
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_lvl1 SetIncludeFirst( long includeFirst )
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_lvl1 SetIncludeLast( long includeLast )
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_lvl1 SetSocial( bool social )
		{
			request.AddBoolean("social", social);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_lvl1 SetTeamIds( List<string> teamIds )
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_lvl1 SetTeamTypes( List<string> teamTypes )
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
    }
}
