/*
 * Builds a LeaderboardDataRequest tied to the lb_lvl1 leaderboard, with optional fields added
 * through chained setters. Unlike AroundMeLeaderboardRequest_lb_lvl1 it also accepts
 * challengeInstanceId and offset. Every setter writes one key into the inherited request object
 * and returns this instance. BuildResponse turns the reply into LeaderboardDataResponse_lb_lvl1,
 * whose Data, First and Last properties read _LeaderboardEntry_lb_lvl1 rows.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LeaderboardDataRequest_lb_lvl1 : GSTypedRequest<LeaderboardDataRequest_lb_lvl1, LeaderboardDataResponse_lb_lvl1>
	{
		
		public LeaderboardDataRequest_lb_lvl1() : base("LeaderboardDataRequest"){
			// Set once here with no setter for it, so every instance of this class asks for
			// lb_lvl1.
			request.AddString("leaderboardShortCode", "lb_lvl1");
		}

		protected override GSTypedResponse BuildResponse(GSObject response) 
		{
			return new LeaderboardDataResponse_lb_lvl1(response);
		}

        /// <summary>
        /// Added as a string key beside the fixed short code, so the challenge id and the
        /// leaderboard travel in the same request.
        /// </summary>
        public LeaderboardDataRequest_lb_lvl1 SetChallengeInstanceId( string challengeInstanceId )
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetEntryCount( long entryCount )
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetFriendIds( List<string> friendIds )
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetIncludeFirst( long includeFirst )
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetIncludeLast( long includeLast )
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
        /// <summary>
        /// Stored as a number key; for example SetOffset(50).SetEntryCount(25) puts offset 50 and
        /// entryCount 25 on one request.
        /// </summary>
        public LeaderboardDataRequest_lb_lvl1 SetOffset( long offset )
		{
			request.AddNumber("offset", offset);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetSocial( bool social )
		{
			request.AddBoolean("social", social);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetTeamIds( List<string> teamIds )
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
        public LeaderboardDataRequest_lb_lvl1 SetTeamTypes( List<string> teamTypes )
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
    }
}
