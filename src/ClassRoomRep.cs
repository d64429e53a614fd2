/*
 * Gives controllers read and write access to classrooms, teaching buildings, teacher courses and
 * classroom bookings through one LINQ to SQL data context. Query methods mostly return deferred
 * IQueryable results, so the database is hit only when a caller enumerates them. Lookups that
 * return a single record return null when nothing matches. Add and Delete only queue changes, and
 * nothing reaches the database until Save is called on the same instance.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Diagnostics;
namespace CRMS.Models
{
    public class ClassRoomRep
    {
        /// <summary>
        /// One context per repository instance, shared by every method, so entities passed to
        /// Delete or changed before Save should come from this instance's queries.
        /// </summary>
        private StoreDBDataContext storeDB = new StoreDBDataContext();

        public IQueryable<ClassroomInfo> getAllClassroomInfos()
        {
            // The projection into ClassroomInfo runs only when the result is enumerated.
            var classroomInfos = from c in storeDB.Classrooms
                                 select new ClassroomInfo(c);
            return classroomInfos;
        }

       /// <summary>
       /// The booked-room subquery is not run on its own; Contains turns it into a subquery in the
       /// single SQL statement. Only bookings in the requested building count.
       /// </summary>
       public IQueryable<FreeClassRoom> getFreeClassRoom(string bID, string w, string p)
       {
           var bookedRoomIds = (from tuc in storeDB.ToUseClassrooms
                      where tuc.Weekday == w && tuc.Period == p && tuc.TeachingBuildingId == bID
                      select tuc.ClassroomId);
          // A room counts as free when it is in building bID and has no booking for weekday w and
          // period p. For example, with rooms 101 and 102 and only 101 booked, the query returns
          // just 102.
          var classes= from c in storeDB.Classrooms
                              where !bookedRoomIds.Contains(c.ClassroomId)&&
                              c.TeachingBuildingId == bID
                              select new FreeClassRoom(w,p,c.ClassroomId,c.TeachingBuilding.TeachingBuildingName);
           // Debug.WriteLine is compiled only in DEBUG builds, and writing the query out does not
           // run it.
           Debug.WriteLine(classes);
           return classes;
       }


       public IQueryable<TeacherUseClassroomInfo> getClassroomStateByCID(int cid)
       {
           var crs = from cr in storeDB.Classrooms
                     where cr.ClassroomId == cid
                     select cr;
           var tcs = from tc in storeDB.TeacherCourses
                     where tc.ClassroomId == cid
                     select tc;
           // The join yields one row per TeacherCourses entry for the room, so a room without
           // courses, or an unknown id, gives an empty result.
           var cTs =
               from r in crs
               join t in tcs on r.ClassroomId equals t.ClassroomId
               select new TeacherUseClassroomInfo(r, t);
           return cTs;
       }

       public IQueryable<TeacherUseClassroomInfo> getCRMByCIDAndBName(int cid,string tbName)
       {
           var crs = from c in storeDB.Classrooms
                     where c.ClassroomId == cid &&
                     c.TeachingBuilding.TeachingBuildingName == tbName
                     select c;
           var tcs = from tc in storeDB.TeacherCourses
                     where tc.ClassroomId == cid
                     select tc;
           // Same join as getClassroomStateByCID, except that the room must also belong to the
           // building with this name.
           var cTs =
               from r in crs
               join t in tcs on r.ClassroomId equals t.ClassroomId
               select new TeacherUseClassroomInfo(r, t);
           return cTs;
       }
      
        public IQueryable<ToUseClassroom> getToUseClassroom()
        {
            var toUces = from tuc in storeDB.ToUseClassrooms
                        select tuc;
            return toUces;
        }

        public ToUseClassroom getOneInstance(string bid, int cid, string uid, string w, string p)
        {
            // SingleOrDefault returns null when no booking matches all five keys and throws if
            // more than one does.
            var tuc = storeDB.ToUseClassrooms.SingleOrDefault(t =>
                t.TeachingBuildingId == bid &&
                t.ClassroomId == cid &&
                t.UserId == uid &&
                t.Weekday == w &&
                t.Period == p
                );
            return tuc;
        }
        public IQueryable<TeachingBuilding> getTeachingBuilding()
        {
            var tes = from tb in storeDB.TeachingBuildings
                      select tb;
            return tes;
        }
        public ClassroomInfo getCRMByBCID(string bName, int cID)
        {
            // Matches the building by name, not by id, and passes a missing room on as null
            // instead of wrapping it.
            Classroom r = storeDB.Classrooms.SingleOrDefault(c => c.TeachingBuilding.TeachingBuildingName == bName&&
            c.ClassroomId == cID);
            return r == null ? null : new ClassroomInfo(r);
        }

        public IQueryable<ToUseClassroom> getCRMByQuery(string bName, int cID, string p)
        {
            // There is no weekday filter, so bookings for this room and period on every weekday
            // are returned.
            var cr = storeDB.ToUseClassrooms.Where(c => c.ClassroomId == cID && 
                c.TeachingBuilding.TeachingBuildingName == bName&&
            c.Period == p);
            return cr;
        }
        public Classroom getClassroomByBIDAndCID(string bid,int cid)
        {
            var c = storeDB.Classrooms.SingleOrDefault(e =>e.TeachingBuildingId == bid&&
                e.ClassroomId == cid );
            return c;
        }

        public Classroom getClassroomByBNameAndCID(string bName, int cid)
        {
            var c = storeDB.Classrooms.SingleOrDefault(e => e.TeachingBuilding.TeachingBuildingName == bName&&
                e.ClassroomId == cid);
            return c;
        }
        //增
        public void Add(Classroom classRm)
        {
            // Only queued, and the insert is sent when Save runs.
            storeDB.Classrooms.InsertOnSubmit(classRm);
        }
        //删
        public void Delete(Classroom classRm)
        {
            storeDB.Classrooms.DeleteOnSubmit(classRm);
        }
        //保存
        public void Save()
        {
            // Sends every queued insert and delete, along with changes to tracked entities, to the
            // database in one call.
            storeDB.SubmitChanges();
        }
    }
}
