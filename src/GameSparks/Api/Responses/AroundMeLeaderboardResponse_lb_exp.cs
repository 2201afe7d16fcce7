/*
 * Typed view of an AroundMeLeaderboardResponse for lb_exp, produced by
 * AroundMeLeaderboardRequest_lb_exp.BuildResponse. Each property reads one object list from the
 * reply, data, first or last, and wraps every element as _LeaderboardEntry_lb_exp.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses{
	public class AroundMeLeaderboardResponse_lb_exp : AroundMeLeaderboardResponse
	{
		public AroundMeLeaderboardResponse_lb_exp (GSData data) : base(data){
		}

		public GSEnumerable<_LeaderboardEntry_lb_exp> Data_lb_exp{
			get{
				// A new enumerable is built on each get, so repeated reads re-wrap the list rather
				// than reuse one.
				return new GSEnumerable<_LeaderboardEntry_lb_exp>(response.GetObjectList("data"), (data) => { return new _LeaderboardEntry_lb_exp(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_exp> First_lb_exp{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_exp>(response.GetObjectList("first"), (data) => { return new _LeaderboardEntry_lb_exp(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_exp> Last_lb_exp{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_exp>(response.GetObjectList("last"), (data) => { return new _LeaderboardEntry_lb_exp(data);} );
			}
		}
	}
}
