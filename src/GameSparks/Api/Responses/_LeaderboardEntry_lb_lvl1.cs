/*
 * A leaderboard row that adds Evnt_lvltime1_time, read as a number from the row's own data;
 * because it is a long?, callers must handle null.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses
{
    public class _LeaderboardEntry_lb_lvl1 : LeaderboardDataResponse._LeaderboardData
    {
        public _LeaderboardEntry_lb_lvl1(GSData data) : base(data){}
        public long? Evnt_lvltime1_time{
            get{
                return response.GetNumber("Evnt_lvltime1_time");
            }
        }      
    }
}
