/*
 * Typed GameSparks request and response wrappers for the leaderboards lb_lvl2, lb_lvl3 and
 * lb_lvl4. Each request constructor passes the server request type to the base and adds
 * leaderboardShortCode. The Set methods add optional fields and return this, so they chain before
 * Send. BuildResponse wraps the raw GSObject in the matching typed response. Response properties
 * wrap the data, first and last object lists in GSEnumerable, which turns each item into an entry
 * that exposes that level's time as a nullable long.
 */
namespace GameSparks.Api.Requests
{
    using System;
    using System.Collections.Generic;
    using GameSparks.Core;
    using GameSparks.Api.Messages;
    using GameSparks.Api.Responses;
    
    
    /// <summary>
    /// Around-me query on lb_lvl2; the second generic argument makes the typed reply an
    /// AroundMeLeaderboardResponse_lb_lvl2, so callers get lb_lvl2 entries.
    /// </summary>
    public class AroundMeLeaderboardRequest_lb_lvl2 : GSTypedRequest<AroundMeLeaderboardRequest_lb_lvl2, AroundMeLeaderboardResponse_lb_lvl2>
    {
        
        /// <summary>
        /// Passes AroundMeLeaderboardRequest to the base as the server request type; the base owns
        /// the request object that the setters fill in.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2() : 
                base("AroundMeLeaderboardRequest")
        {
            // Adding the shortcode here means each new instance starts bound to lb_lvl2, and
            // callers set only the optional fields.
            request.AddString("leaderboardShortCode", "lb_lvl2");
        }
        
        /// <summary>
        /// Wraps the raw GSObject as AroundMeLeaderboardResponse_lb_lvl2, so the reply offers
        /// Data_lb_lvl2, First_lb_lvl2 and Last_lb_lvl2 alongside the inherited members.
        /// </summary>
        protected override GSTypedResponse BuildResponse(GSObject response)
        {
            return new AroundMeLeaderboardResponse_lb_lvl2(response);
        }
        
        /// <summary>
        /// The amount to return.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetEntryCount(long entryCount)
        {
            // Stores the count under entryCount and returns this; for example new
            // AroundMeLeaderboardRequest_lb_lvl2().SetEntryCount(10).SetSocial(true) ends with
            // both fields on one request.
            request.AddNumber("entryCount", entryCount);
            return this;
        }
        
        /// <summary>
        /// List of federated player ids.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetFriendIds(List<string> friendIds)
        {
            request.AddStringList("friendIds", friendIds);
            return this;
        }
        
        /// <summary>
        /// How many entries at the head of the leaderboard to return
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetIncludeFirst(long includeFirst)
        {
            // SetIncludeFirst(3) puts includeFirst 3 on the request; the matching response exposes
            // a first list through First_lb_lvl2.
            request.AddNumber("includeFirst", includeFirst);
            return this;
        }
        
        /// <summary>
        /// How many entries at the tail of the leaderboard to return
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetIncludeLast(long includeLast)
        {
            // Mirrors SetIncludeFirst for the tail; the response's last list is read through
            // Last_lb_lvl2.
            request.AddNumber("includeLast", includeLast);
            return this;
        }
        
        /// <summary>
        /// Return social results or not.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetSocial(bool social)
        {
            // Sent as a boolean under social; if this setter is never called, no social field is
            // added by this class.
            request.AddBoolean("social", social);
            return this;
        }
        
        /// <summary>
        /// Adds the team id list under teamIds and returns this for chaining, like the documented
        /// setters.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetTeamIds(List<string> teamIds)
        {
            request.AddStringList("teamIds", teamIds);
            return this;
        }
        
        /// <summary>
        /// Same pattern for teamTypes; the list is handed to AddStringList as given.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl2 SetTeamTypes(List<string> teamTypes)
        {
            request.AddStringList("teamTypes", teamTypes);
            return this;
        }
    }
}
namespace GameSparks.Api.Responses
{
    using System;
    using GameSparks.Core;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// One lb_lvl2 row; it keeps the SDK's standard leaderboard entry members from the data passed
    /// in and adds the level's time field.
    /// </summary>
    public class _LeaderboardEntry_lb_lvl2 : LeaderboardDataResponse._LeaderboardData
    {
        
        public _LeaderboardEntry_lb_lvl2(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Reads Evnt_lvltime2_time from the row's data on each access; the type is a nullable
        /// long, so test HasValue before using the time.
        /// </summary>
        public System.Nullable<long> Evnt_lvltime2_time
        {
            get
            {
                return response.GetNumber("Evnt_lvltime2_time");
            }
        }
    }
    
    /// <summary>
    /// Typed reply shape for a LeaderboardDataRequest on lb_lvl2, adding entry lists whose rows
    /// expose Evnt_lvltime2_time.
    /// </summary>
    public class LeaderboardDataResponse_lb_lvl2 : LeaderboardDataResponse
    {
        
        public LeaderboardDataResponse_lb_lvl2(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Each get builds a new GSEnumerable over the data object list, and the lambda turns every
        /// GSData item into a _LeaderboardEntry_lb_lvl2.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl2> Data_lb_lvl2
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl2>(response.GetObjectList("data"), (data) => {
                                return new _LeaderboardEntry_lb_lvl2(data);
                            });
            }
        }
        
        /// <summary>
        /// Same wrapping, applied to the first list instead of data.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl2> First_lb_lvl2
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl2>(response.GetObjectList("first"), (data) => {
                                return new _LeaderboardEntry_lb_lvl2(data);
                            });
            }
        }
        
        /// <summary>
        /// Same wrapping, applied to the last list.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl2> Last_lb_lvl2
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl2>(response.GetObjectList("last"), (data) => {
                                return new _LeaderboardEntry_lb_lvl2(data);
                            });
            }
        }
    }
    
    /// <summary>
    /// Typed reply built by AroundMeLeaderboardRequest_lb_lvl2.BuildResponse; it has the same three
    /// lists as LeaderboardDataResponse_lb_lvl2 but derives from AroundMeLeaderboardResponse.
    /// </summary>
    public class AroundMeLeaderboardResponse_lb_lvl2 : AroundMeLeaderboardResponse
    {
        
        public AroundMeLeaderboardResponse_lb_lvl2(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Nothing is cached, so two reads of this property create two separate enumerables over
        /// the same response list.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl2> Data_lb_lvl2
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl2>(response.GetObjectList("data"), (data) => {
                                return new _LeaderboardEntry_lb_lvl2(data);
                            });
            }
        }
        
        /// <summary>
        /// First list of the around-me reply, wrapped row by row as _LeaderboardEntry_lb_lvl2.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl2> First_lb_lvl2
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl2>(response.GetObjectList("first"), (data) => {
                                return new _LeaderboardEntry_lb_lvl2(data);
                            });
            }
        }
        
        /// <summary>
        /// Last list of the around-me reply, wrapped the same way.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl2> Last_lb_lvl2
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl2>(response.GetObjectList("last"), (data) => {
                                return new _LeaderboardEntry_lb_lvl2(data);
                            });
            }
        }
    }
}
namespace GameSparks.Api.Requests
{
    using System;
    using System.Collections.Generic;
    using GameSparks.Core;
    using GameSparks.Api.Messages;
    using GameSparks.Api.Responses;
    
    
    /// <summary>
    /// Standard leaderboard query on lb_lvl3, answered as LeaderboardDataResponse_lb_lvl3; unlike
    /// the around-me requests it also has challenge instance and offset setters.
    /// </summary>
    public class LeaderboardDataRequest_lb_lvl3 : GSTypedRequest<LeaderboardDataRequest_lb_lvl3, LeaderboardDataResponse_lb_lvl3>
    {
        
        public LeaderboardDataRequest_lb_lvl3() : 
                base("LeaderboardDataRequest")
        {
            // Binds each new instance to lb_lvl3 before any setter runs.
            request.AddString("leaderboardShortCode", "lb_lvl3");
        }
        
        /// <summary>
        /// Wraps the reply as LeaderboardDataResponse_lb_lvl3 so the lvl3 accessors are available
        /// on the typed response.
        /// </summary>
        protected override GSTypedResponse BuildResponse(GSObject response)
        {
            return new LeaderboardDataResponse_lb_lvl3(response);
        }
        
        /// <summary>
        /// The challenge instance to copy the scores from
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetChallengeInstanceId(string challengeInstanceId)
        {
            // Stored as a string under challengeInstanceId.
            request.AddString("challengeInstanceId", challengeInstanceId);
            return this;
        }
        
        /// <summary>
        /// Number of entries to include in the result
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetEntryCount(long entryCount)
        {
            // For example SetEntryCount(25) sends entryCount 25 as a number field.
            request.AddNumber("entryCount", entryCount);
            return this;
        }
        
        /// <summary>
        /// An array of federated Ids to include in the results  Can be used if \"social\" is false
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetFriendIds(List<string> friendIds)
        {
            request.AddStringList("friendIds", friendIds);
            return this;
        }
        
        /// <summary>
        /// Include the first N entries in the leaderboard
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetIncludeFirst(long includeFirst)
        {
            request.AddNumber("includeFirst", includeFirst);
            return this;
        }
        
        /// <summary>
        /// Include the last N entries in the leaderboard
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetIncludeLast(long includeLast)
        {
            request.AddNumber("includeLast", includeLast);
            return this;
        }
        
        /// <summary>
        /// The offset into the set of leaderboards returned
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetOffset(long offset)
        {
            // Adds offset as a number; SetOffset(20).SetEntryCount(10) puts both keys on the same
            // request.
            request.AddNumber("offset", offset);
            return this;
        }
        
        /// <summary>
        /// Indicate if social leaderboards should be returned
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetSocial(bool social)
        {
            request.AddBoolean("social", social);
            return this;
        }
        
        /// <summary>
        /// Adds teamIds as a string list and returns this.
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetTeamIds(List<string> teamIds)
        {
            request.AddStringList("teamIds", teamIds);
            return this;
        }
        
        /// <summary>
        /// Adds teamTypes as a string list and returns this.
        /// </summary>
        public LeaderboardDataRequest_lb_lvl3 SetTeamTypes(List<string> teamTypes)
        {
            request.AddStringList("teamTypes", teamTypes);
            return this;
        }
    }
    
    /// <summary>
    /// Around-me query on lb_lvl3 with the same setters as the lb_lvl2 version, answered as
    /// AroundMeLeaderboardResponse_lb_lvl3; it has no offset or challenge setter.
    /// </summary>
    public class AroundMeLeaderboardRequest_lb_lvl3 : GSTypedRequest<AroundMeLeaderboardRequest_lb_lvl3, AroundMeLeaderboardResponse_lb_lvl3>
    {
        
        public AroundMeLeaderboardRequest_lb_lvl3() : 
                base("AroundMeLeaderboardRequest")
        {
            // Same constructor pattern, with the shortcode fixed to lb_lvl3.
            request.AddString("leaderboardShortCode", "lb_lvl3");
        }
        
        /// <summary>
        /// Wraps the reply as AroundMeLeaderboardResponse_lb_lvl3 so the lvl3 entry lists can be
        /// read.
        /// </summary>
        protected override GSTypedResponse BuildResponse(GSObject response)
        {
            return new AroundMeLeaderboardResponse_lb_lvl3(response);
        }
        
        /// <summary>
        /// The amount to return.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl3 SetEntryCount(long entryCount)
        {
            request.AddNumber("entryCount", entryCount);
            return this;
        }
        
        /// <summary>
        /// List of federated player ids.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl3 SetFriendIds(List<string> friendIds)
        {
            request.AddStringList("friendIds", friendIds);
            return this;
        }
        
        /// <summary>
        /// How many entries at the head of the leaderboard to return
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl3 SetIncludeFirst(long includeFirst)
        {
            request.AddNumber("includeFirst", includeFirst);
            return this;
        }
        
        /// <summary>
        /// How many entries at the tail of the leaderboard to return
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl3 SetIncludeLast(long includeLast)
        {
            request.AddNumber("includeLast", includeLast);
            return this;
        }
        
        /// <summary>
        /// Return social results or not.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl3 SetSocial(bool social)
        {
            request.AddBoolean("social", social);
            return this;
        }
        
        public AroundMeLeaderboardRequest_lb_lvl3 SetTeamIds(List<string> teamIds)
        {
            request.AddStringList("teamIds", teamIds);
            return this;
        }
        
        public AroundMeLeaderboardRequest_lb_lvl3 SetTeamTypes(List<string> teamTypes)
        {
            request.AddStringList("teamTypes", teamTypes);
            return this;
        }
    }
}
namespace GameSparks.Api.Responses
{
    using System;
    using GameSparks.Core;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// One lb_lvl3 row: the inherited leaderboard entry members plus the level 3 time.
    /// </summary>
    public class _LeaderboardEntry_lb_lvl3 : LeaderboardDataResponse._LeaderboardData
    {
        
        public _LeaderboardEntry_lb_lvl3(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Reads Evnt_lvltime3_time on each access as a nullable long; check HasValue before use.
        /// </summary>
        public System.Nullable<long> Evnt_lvltime3_time
        {
            get
            {
                return response.GetNumber("Evnt_lvltime3_time");
            }
        }
    }
    
    /// <summary>
    /// Typed reply to LeaderboardDataRequest_lb_lvl3, created in that request's BuildResponse.
    /// </summary>
    public class LeaderboardDataResponse_lb_lvl3 : LeaderboardDataResponse
    {
        
        public LeaderboardDataResponse_lb_lvl3(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// A new GSEnumerable on each get, turning every GSData item of the data list into a
        /// _LeaderboardEntry_lb_lvl3.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl3> Data_lb_lvl3
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl3>(response.GetObjectList("data"), (data) => {
                                return new _LeaderboardEntry_lb_lvl3(data);
                            });
            }
        }
        
        /// <summary>
        /// Same wrapping over the first list.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl3> First_lb_lvl3
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl3>(response.GetObjectList("first"), (data) => {
                                return new _LeaderboardEntry_lb_lvl3(data);
                            });
            }
        }
        
        /// <summary>
        /// Same wrapping over the last list.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl3> Last_lb_lvl3
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl3>(response.GetObjectList("last"), (data) => {
                                return new _LeaderboardEntry_lb_lvl3(data);
                            });
            }
        }
    }
    
    /// <summary>
    /// Typed reply to AroundMeLeaderboardRequest_lb_lvl3, with the same three lists as the data
    /// response but derived from AroundMeLeaderboardResponse.
    /// </summary>
    public class AroundMeLeaderboardResponse_lb_lvl3 : AroundMeLeaderboardResponse
    {
        
        public AroundMeLeaderboardResponse_lb_lvl3(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Wraps the data list row by row as _LeaderboardEntry_lb_lvl3.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl3> Data_lb_lvl3
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl3>(response.GetObjectList("data"), (data) => {
                                return new _LeaderboardEntry_lb_lvl3(data);
                            });
            }
        }
        
        /// <summary>
        /// Wraps the first list the same way.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl3> First_lb_lvl3
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl3>(response.GetObjectList("first"), (data) => {
                                return new _LeaderboardEntry_lb_lvl3(data);
                            });
            }
        }
        
        /// <summary>
        /// Wraps the last list the same way.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl3> Last_lb_lvl3
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl3>(response.GetObjectList("last"), (data) => {
                                return new _LeaderboardEntry_lb_lvl3(data);
                            });
            }
        }
    }
}
namespace GameSparks.Api.Requests
{
    using System;
    using System.Collections.Generic;
    using GameSparks.Core;
    using GameSparks.Api.Messages;
    using GameSparks.Api.Responses;
    
    
    /// <summary>
    /// Standard leaderboard query on lb_lvl4, answered as LeaderboardDataResponse_lb_lvl4; it has
    /// the same setters as the lb_lvl3 data request.
    /// </summary>
    public class LeaderboardDataRequest_lb_lvl4 : GSTypedRequest<LeaderboardDataRequest_lb_lvl4, LeaderboardDataResponse_lb_lvl4>
    {
        
        public LeaderboardDataRequest_lb_lvl4() : 
                base("LeaderboardDataRequest")
        {
            // Binds each new instance to lb_lvl4.
            request.AddString("leaderboardShortCode", "lb_lvl4");
        }
        
        /// <summary>
        /// Wraps the reply as LeaderboardDataResponse_lb_lvl4 so the lvl4 accessors are available.
        /// </summary>
        protected override GSTypedResponse BuildResponse(GSObject response)
        {
            return new LeaderboardDataResponse_lb_lvl4(response);
        }
        
        /// <summary>
        /// The challenge instance to copy the scores from
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetChallengeInstanceId(string challengeInstanceId)
        {
            // Stored as a string under challengeInstanceId and chained like the other setters.
            request.AddString("challengeInstanceId", challengeInstanceId);
            return this;
        }
        
        /// <summary>
        /// Number of entries to include in the result
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetEntryCount(long entryCount)
        {
            request.AddNumber("entryCount", entryCount);
            return this;
        }
        
        /// <summary>
        /// An array of federated Ids to include in the results  Can be used if \"social\" is false
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetFriendIds(List<string> friendIds)
        {
            request.AddStringList("friendIds", friendIds);
            return this;
        }
        
        /// <summary>
        /// Include the first N entries in the leaderboard
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetIncludeFirst(long includeFirst)
        {
            request.AddNumber("includeFirst", includeFirst);
            return this;
        }
        
        /// <summary>
        /// Include the last N entries in the leaderboard
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetIncludeLast(long includeLast)
        {
            request.AddNumber("includeLast", includeLast);
            return this;
        }
        
        /// <summary>
        /// The offset into the set of leaderboards returned
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetOffset(long offset)
        {
            // SetOffset(40) sends offset 40 as a number.
            request.AddNumber("offset", offset);
            return this;
        }
        
        /// <summary>
        /// Indicate if social leaderboards should be returned
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetSocial(bool social)
        {
            request.AddBoolean("social", social);
            return this;
        }
        
        /// <summary>
        /// Adds teamIds as a string list and returns this.
        /// </summary>
        public LeaderboardDataRequest_lb_lvl4 SetTeamIds(List<string> teamIds)
        {
            request.AddStringList("teamIds", teamIds);
            return this;
        }
        
        public LeaderboardDataRequest_lb_lvl4 SetTeamTypes(List<string> teamTypes)
        {
            request.AddStringList("teamTypes", teamTypes);
            return this;
        }
    }
    
    /// <summary>
    /// Around-me query on lb_lvl4, answered as AroundMeLeaderboardResponse_lb_lvl4.
    /// </summary>
    public class AroundMeLeaderboardRequest_lb_lvl4 : GSTypedRequest<AroundMeLeaderboardRequest_lb_lvl4, AroundMeLeaderboardResponse_lb_lvl4>
    {
        
        public AroundMeLeaderboardRequest_lb_lvl4() : 
                base("AroundMeLeaderboardRequest")
        {
            // Fixes the shortcode to lb_lvl4 at construction.
            request.AddString("leaderboardShortCode", "lb_lvl4");
        }
        
        /// <summary>
        /// Wraps the reply as AroundMeLeaderboardResponse_lb_lvl4.
        /// </summary>
        protected override GSTypedResponse BuildResponse(GSObject response)
        {
            return new AroundMeLeaderboardResponse_lb_lvl4(response);
        }
        
        /// <summary>
        /// The amount to return.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl4 SetEntryCount(long entryCount)
        {
            request.AddNumber("entryCount", entryCount);
            return this;
        }
        
        /// <summary>
        /// List of federated player ids.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl4 SetFriendIds(List<string> friendIds)
        {
            request.AddStringList("friendIds", friendIds);
            return this;
        }
        
        /// <summary>
        /// How many entries at the head of the leaderboard to return
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl4 SetIncludeFirst(long includeFirst)
        {
            request.AddNumber("includeFirst", includeFirst);
            return this;
        }
        
        /// <summary>
        /// How many entries at the tail of the leaderboard to return
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl4 SetIncludeLast(long includeLast)
        {
            request.AddNumber("includeLast", includeLast);
            return this;
        }
        
        /// <summary>
        /// Return social results or not.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl4 SetSocial(bool social)
        {
            request.AddBoolean("social", social);
            return this;
        }
        
        public AroundMeLeaderboardRequest_lb_lvl4 SetTeamIds(List<string> teamIds)
        {
            request.AddStringList("teamIds", teamIds);
            return this;
        }
        
        /// <summary>
        /// Adds teamTypes as a string list and returns this.
        /// </summary>
        public AroundMeLeaderboardRequest_lb_lvl4 SetTeamTypes(List<string> teamTypes)
        {
            request.AddStringList("teamTypes", teamTypes);
            return this;
        }
    }
}
namespace GameSparks.Api.Responses
{
    using System;
    using GameSparks.Core;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// One lb_lvl4 row: the inherited leaderboard entry members plus the level 4 time.
    /// </summary>
    public class _LeaderboardEntry_lb_lvl4 : LeaderboardDataResponse._LeaderboardData
    {
        
        public _LeaderboardEntry_lb_lvl4(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Reads Evnt_lvltime4_time on each access as a nullable long; check HasValue before use.
        /// </summary>
        public System.Nullable<long> Evnt_lvltime4_time
        {
            get
            {
                return response.GetNumber("Evnt_lvltime4_time");
            }
        }
    }
    
    /// <summary>
    /// Typed reply to LeaderboardDataRequest_lb_lvl4, created in that request's BuildResponse.
    /// </summary>
    public class LeaderboardDataResponse_lb_lvl4 : LeaderboardDataResponse
    {
        
        public LeaderboardDataResponse_lb_lvl4(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// A new GSEnumerable on each get, turning every GSData item of the data list into a
        /// _LeaderboardEntry_lb_lvl4.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl4> Data_lb_lvl4
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl4>(response.GetObjectList("data"), (data) => {
                                return new _LeaderboardEntry_lb_lvl4(data);
                            });
            }
        }
        
        /// <summary>
        /// Same wrapping over the first list.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl4> First_lb_lvl4
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl4>(response.GetObjectList("first"), (data) => {
                                return new _LeaderboardEntry_lb_lvl4(data);
                            });
            }
        }
        
        /// <summary>
        /// Same wrapping over the last list.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl4> Last_lb_lvl4
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl4>(response.GetObjectList("last"), (data) => {
                                return new _LeaderboardEntry_lb_lvl4(data);
                            });
            }
        }
    }
    
    /// <summary>
    /// Typed reply to AroundMeLeaderboardRequest_lb_lvl4, with the same three lists but derived
    /// from AroundMeLeaderboardResponse.
    /// </summary>
    public class AroundMeLeaderboardResponse_lb_lvl4 : AroundMeLeaderboardResponse
    {
        
        public AroundMeLeaderboardResponse_lb_lvl4(GSData data) : 
                base(data)
        {
        }
        
        /// <summary>
        /// Wraps the data list row by row as _LeaderboardEntry_lb_lvl4.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl4> Data_lb_lvl4
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl4>(response.GetObjectList("data"), (data) => {
                                return new _LeaderboardEntry_lb_lvl4(data);
                            });
            }
        }
        
        /// <summary>
        /// Wraps the first list the same way.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl4> First_lb_lvl4
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl4>(response.GetObjectList("first"), (data) => {
                                return new _LeaderboardEntry_lb_lvl4(data);
                            });
            }
        }
        
        /// <summary>
        /// Wraps the last list the same way; as with the other lists, each read builds a fresh
        /// enumerable.
        /// </summary>
        public GSEnumerable<_LeaderboardEntry_lb_lvl4> Last_lb_lvl4
        {
            get
            {
                return new GSEnumerable<_LeaderboardEntry_lb_lvl4>(response.GetObjectList("last"), (data) => {
                                return new _LeaderboardEntry_lb_lvl4(data);
                            });
            }
        }
    }
}
