/*
 * Typed view of a LeaderboardDataResponse whose entries carry Evnt_exp_amount. Each property reads
 * one object list from the reply, data, first or last, and wraps every element as
 * _LeaderboardEntry_lb_expc.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses{
	public class LeaderboardDataResponse_lb_expc : LeaderboardDataResponse
	{
		public LeaderboardDataResponse_lb_expc (GSData data) : base(data){
		}

		public GSEnumerable<_LeaderboardEntry_lb_expc> Data_lb_expc{
			get{
				// Each get creates a fresh enumerable over the list, so nothing is cached between
				// reads.
				return new GSEnumerable<_LeaderboardEntry_lb_expc>(response.GetObjectList("data"), (data) => { return new _LeaderboardEntry_lb_expc(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_expc> First_lb_expc{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_expc>(response.GetObjectList("first"), (data) => { return new _LeaderboardEntry_lb_expc(data);} );
			}
		}
		public GSEnumerable<_LeaderboardEntry_lb_expc> Last_lb_expc{
			get{
				return new GSEnumerable<_LeaderboardEntry_lb_expc>(response.GetObjectList("last"), (data) => { return new _LeaderboardEntry_lb_expc(data);} );
			}
		}
	}
}
