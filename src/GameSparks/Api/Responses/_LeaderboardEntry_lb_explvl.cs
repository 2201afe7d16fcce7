/*
 * A leaderboard row that adds Evnt_explvl_amount, read as a number from the row's own data;
 * because it is a long?, callers must handle null.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses
{
    public class _LeaderboardEntry_lb_explvl : LeaderboardDataResponse._LeaderboardData
    {
        public _LeaderboardEntry_lb_explvl(GSData data) : base(data){}
        public long? Evnt_explvl_amount{
            get{
                return response.GetNumber("Evnt_explvl_amount");
            }
        }      
    }
}
