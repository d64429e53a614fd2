/*
 * Builds queries for classrooms that have a ToUseClassrooms row with UseStatus '0' in the
 * classroom's own teaching building, wrapping each match in a selfClassroomInfo. getSelfCRInfo
 * narrows the same joins to one building name and period. Both return deferred IQueryable results
 * built on the instance's StoreDBDataContext, so that context must stay alive until the caller
 * enumerates them.
 */
using System.Linq;
using System.Windows;

namespace CRMS.Models
{
    public class SelfStudyRep
    {
        private StoreDBDataContext storeDB = new StoreDBDataContext();
        public IQueryable<selfClassroomInfo> getAllSelfCRInfo()
        {
            var crInfo = from cr in storeDB.Classrooms
                         join tb in storeDB.TeachingBuildings on cr.TeachingBuildingId equals tb.TeachingBuildingId
                         select new { cr, tb };
            // Inner joins drop classrooms with no building or usage row, and a classroom with
            // several UseStatus '0' rows appears once per row.
            var self = (from ct in crInfo
                        join tuc in storeDB.ToUseClassrooms on ct.cr.ClassroomId equals tuc.ClassroomId
                        where tuc.UseStatus == '0' && tuc.TeachingBuildingId == ct.cr.TeachingBuildingId
                        select new
                        {
                            ct.cr,
                            ct.tb,
                            tuc
                        });
            return from c in self
                   select new selfClassroomInfo(c.cr, c.tb, c.tuc);
        }
        public IQueryable<selfClassroomInfo> getSelfCRInfo(string tbname,string period)
        {
            var crInfo = from cr in storeDB.Classrooms
                         join tb in storeDB.TeachingBuildings on cr.TeachingBuildingId equals tb.TeachingBuildingId
                         select new { cr, tb };
            // Same joins as getAllSelfCRInfo plus equality filters; a building name or period with
            // no matching row yields an empty sequence, not an error.
            var self = (from ct in crInfo
                        join tuc in storeDB.ToUseClassrooms on ct.cr.ClassroomId equals tuc.ClassroomId
                        where tuc.UseStatus == '0' && tuc.TeachingBuildingId == ct.cr.TeachingBuildingId && ct.tb.TeachingBuildingName == tbname && tuc.Period == period
                        select new
                        {
                            ct.cr,
                            ct.tb,
                            tuc
                        });
            // Objects are built in the final projection, after filtering, and only once the query
            // is enumerated.
            return from c in self
                   select new selfClassroomInfo(c.cr, c.tb, c.tuc);
        }
    }
}
