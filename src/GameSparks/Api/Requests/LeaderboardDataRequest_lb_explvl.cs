/*
 * Builds a LeaderboardDataRequest tied to the lb_explvl leaderboard, with optional fields set
 * through chained calls. Besides the keys shared with AroundMeLeaderboardRequest_lb_explvl, it can
 * carry challengeInstanceId and offset. Each setter stores one key in the inherited request object
 * and returns this instance. BuildResponse wraps the reply as LeaderboardDataResponse_lb_explvl,
 * whose list properties yield _LeaderboardEntry_lb_explvl rows.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LeaderboardDataRequest_lb_explvl : GSTypedRequest<LeaderboardDataRequest_lb_explvl, LeaderboardDataResponse_lb_explvl>
	{
		
		public LeaderboardDataRequest_lb_explvl() : base("LeaderboardDataRequest"){
			// Written at construction and not exposed to any setter, so this class always targets
			// lb_explvl.
			request.AddString("leaderboardShortCode", "lb_explvl");
		}

		protected override GSTypedResponse BuildResponse(GSObject response) 
		{
			return new LeaderboardDataResponse_lb_explvl(response);
		}

        /// <summary>
        /// Stored as a string key in the same request object that already holds
        /// leaderboardShortCode, so both values travel together in one request.
        /// </summary>
        public LeaderboardDataRequest_lb_explvl SetChallengeInstanceId( string challengeInstanceId )
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetEntryCount( long entryCount )
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetFriendIds( List<string> friendIds )
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetIncludeFirst( long includeFirst )
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetIncludeLast( long includeLast )
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
        /// <summary>
        /// Sent as a number like entryCount; for example SetOffset(20).SetEntryCount(10) leaves
        /// both keys, 20 and 10, on the one request.
        /// </summary>
        public LeaderboardDataRequest_lb_explvl SetOffset( long offset )
		{
			request.AddNumber("offset", offset);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetSocial( bool social )
		{
			request.AddBoolean("social", social);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetTeamIds( List<string> teamIds )
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
        public LeaderboardDataRequest_lb_explvl SetTeamTypes( List<string> teamTypes )
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
    }
}
