/*
 * Typed view of a LeaderboardDataResponse for lb_explvl, produced by
 * LeaderboardDataRequest_lb_explvl.BuildResponse. Each property reads one object list from the
 * reply, data, first or last, and wraps every element as _LeaderboardEntry_lb_explvl.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses{
	public class LeaderboardDataResponse_lb_explvl : LeaderboardDataResponse
	{
		public LeaderboardDataResponse_lb_explvl (GSData data) : base(data){
		}

		public GSEnumerable<_LeaderboardEntry_lb_explvl> Data_lb_explvl{
			get{
				// A new enumerable is built on every get, so repeated reads wrap the list again
				// instead of sharing one.
				return new GSEnumerable<_LeaderboardEntry_lb_explvl>(response.GetObjectList("data"), (data) => { return new _LeaderboardEntry_lb_explvl(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_explvl> First_lb_explvl{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_explvl>(response.GetObjectList("first"), (data) => { return new _LeaderboardEntry_lb_explvl(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_explvl> Last_lb_explvl{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_explvl>(response.GetObjectList("last"), (data) => { return new _LeaderboardEntry_lb_explvl(data);} );
			}
		}
	}
}
