/*
 * Builds an AroundMeLeaderboardRequest tied to the lb_explvl leaderboard, with the optional fields
 * set by chained calls. Every setter adds one key to the inherited request object and returns this
 * instance. BuildResponse wraps the reply as AroundMeLeaderboardResponse_lb_explvl, so its data,
 * first and last lists come back as _LeaderboardEntry_lb_explvl rows.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class AroundMeLeaderboardRequest_lb_explvl : GSTypedRequest<AroundMeLeaderboardRequest_lb_explvl, AroundMeLeaderboardResponse_lb_explvl>
	{
		
		public AroundMeLeaderboardRequest_lb_explvl() : base("AroundMeLeaderboardRequest"){
			// Fixed in the constructor with no setter for it, so each instance of this class asks
			// for lb_explvl.
			request.AddString("leaderboardShortCode", "lb_explvl");
		}

		/// <summary>
		/// Choosing this response type is what exposes Evnt_explvl_amount on the returned entries
		/// rather than only the base leaderboard fields.
		/// </summary>
		protected override GSTypedResponse BuildResponse(GSObject response) 
		{
			return new AroundMeLeaderboardResponse_lb_explvl(response);
		}

        public AroundMeLeaderboardRequest_lb_explvl SetEntryCount( long entryCount )
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_explvl SetFriendIds( List<string> friendIds )
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_explvl SetIncludeFirst( long includeFirst )
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_explvl SetIncludeLast( long includeLast )
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_explvl SetSocial( bool social )
		{
			request.AddBoolean("social", social);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_explvl SetTeamIds( List<string> teamIds )
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
        public AroundMeLeaderboardRequest_lb_explvl SetTeamTypes( List<string> teamTypes )
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
    }
}
