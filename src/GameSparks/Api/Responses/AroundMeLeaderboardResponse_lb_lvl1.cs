/*
 * Typed view of an AroundMeLeaderboardResponse for lb_lvl1, produced by
 * AroundMeLeaderboardRequest_lb_lvl1.BuildResponse. Each property reads one object list from the
 * reply, data, first or last, and wraps every element as _LeaderboardEntry_lb_lvl1.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses{
	public class AroundMeLeaderboardResponse_lb_lvl1 : AroundMeLeaderboardResponse
	{
		public AroundMeLeaderboardResponse_lb_lvl1 (GSData data) : base(data){
		}

		public GSEnumerable<_LeaderboardEntry_lb_lvl1> Data_lb_lvl1{
			get{
				// Every get builds a new enumerable, so repeated reads re-wrap the list rather
				// than reuse one.
				return new GSEnumerable<_LeaderboardEntry_lb_lvl1>(response.GetObjectList("data"), (data) => { return new _LeaderboardEntry_lb_lvl1(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_lvl1> First_lb_lvl1{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_lvl1>(response.GetObjectList("first"), (data) => { return new _LeaderboardEntry_lb_lvl1(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_lvl1> Last_lb_lvl1{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_lvl1>(response.GetObjectList("last"), (data) => { return new _LeaderboardEntry_lb_lvl1(data);} );
			}
		}
	}
}
