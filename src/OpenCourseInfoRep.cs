/*
 * Reads and changes course-opening and classroom-booking data through one LINQ to SQL data context
 * that lives as long as the repository object. The lookup methods return deferred IQueryable
 * results. Each result is either a small nested holder type or an OpenCourseInfo built by joining
 * teachers, their course links and courses. These queries run against the same context only when
 * they are enumerated. Add and Delete only queue inserts or deletions on that context, and nothing
 * reaches the database until Save calls SubmitChanges.
 */
using System;
using System.Data.Linq;
using System.Linq;

namespace CRMS.Models
{
    public class OpenCourseInfoRep
    {
        /// <summary>
        /// Every method uses this one context. Entities it returns, such as the TeacherCourse from
        /// getOpenCourse, are tracked by it, and Delete and Save act on that tracked state.
        /// </summary>
        StoreDBDataContext storeDB = new StoreDBDataContext();
        public class classroom
        {
            private string _name;
            public string roomName
            {
                get { return _name; }
                set { _name = value; }
            }
            private int _id;
            public int roomID
            {
                get { return _id; }
                set { _id = value; }
            }
            public classroom(string name, int id)
            {
                this.roomName = name;
                this.roomID = id;
            }
        }

        public class course
        {
            private string _cName;
            public string cName
            {
                get { return _cName; }
                set { _cName = value; }
            }
            private string _cID;
            public string cID
            {
                get { return _cID; }
                set { _cID = value; }
            }
            public course(string name, string id)
            {
                this.cName = name;
                this.cID = id;
            }
        }

        public class teacher
        {
            private string _tName;
            public string tName
            {
                get { return _tName; }
                set { _tName = value; }
            }
            private string _tID;
            public string tID
            {
                get { return _tID; }
                set { _tID = value; }
            }
            public teacher(string name, string id)
            {
                this.tName = name;
                this.tID = id;
            }
        }
        public IQueryable<classroom> getRooms(string bid)
        {
            // Rooms are filtered by building id through the TeachingBuilding association. The
            // holder's roomName is filled from the Floor column and roomID from ClassroomId.
            var Rooms = from r in storeDB.Classrooms
                        where r.TeachingBuilding.TeachingBuildingId == bid
                        select new classroom(r.Floor, r.ClassroomId );
                                  
            return Rooms;
        }

        public IQueryable<course> getCourses()
        {

            var Courses = from c in storeDB.Courses
           select new course(c.CourseName,c.CourseId);
            return Courses;
        }
        public IQueryable<teacher> getTeachers()
        {
            var Teachers = from t in storeDB.Teachers
                         select new teacher(t.TeacherName ,t.TeacherId);
            return Teachers;
        }

        public IQueryable<OpenCourseInfo> getAllOpenCourseInfos()
        {
            // These are inner joins, so a teacher with no TeacherCourses row yields nothing, and a
            // teacher linked to three courses yields three OpenCourseInfo rows.
            var OpenCourseInfos = from t in storeDB.Teachers
                      join tc in storeDB.TeacherCourses on t.TeacherId equals tc.TeacherId
                      join c in storeDB.Courses on tc.CourseId equals c.CourseId
                      select new OpenCourseInfo(t, tc, c);
            return OpenCourseInfos;           
        }
        public IQueryable<OpenCourseInfo> getOpenCourseInfo(string teacherId)
        {
            // Teacher and link pairs are first narrowed to one teacher id, and then courses are
            // joined in a second query. Both compose into a single query that runs only on
            // enumeration.
            var OpenCourseInfos = from t in storeDB.Teachers
                      join tc in storeDB.TeacherCourses on t.TeacherId equals tc.TeacherId
                      where t.TeacherId == teacherId
                      select new { t, tc };

            var courseInfo = from oc in OpenCourseInfos
                             join c in storeDB.Courses on oc.tc.CourseId equals c.CourseId
                             select new OpenCourseInfo(oc.t, oc.tc, c);

            return courseInfo;
        }
        public IQueryable<OpenCourseInfo> getOpenCourseInfoByTName(string teacherName)
        {
            // Contains does a substring match on TeacherName, so a partial name returns the
            // courses of every teacher whose name includes it.
            var OpenCourseInfos = from t in storeDB.Teachers
                      join tc in storeDB.TeacherCourses on t.TeacherId equals tc.TeacherId
                      where t.TeacherName.Contains(teacherName)
                      select new { t, tc };

            var courseInfo = from oc in OpenCourseInfos
                             join c in storeDB.Courses on oc.tc.CourseId equals c.CourseId
                             select new OpenCourseInfo(oc.t, oc.tc, c);

            return courseInfo;
        }


        public TeacherCourse getOpenCourse(string cid, string tid)
        {
            // Returns null when no link exists for this course and teacher pair. SingleOrDefault
            // throws if more than one row matches.
            var teacherCourse = storeDB.TeacherCourses.SingleOrDefault(
                    tc => tc.CourseId == cid &&
                                tc.TeacherId == tid);
            return teacherCourse;
        }
        public bool HadApplyThisRoom(string bid, int cid, string uid, DateTime dt, string w, string p)
        {
            // A booking counts only if all six fields match, including exact equality of UseDate,
            // so a DateTime with a different time part finds nothing. SingleOrDefault throws if
            // duplicate rows exist.
            var t = storeDB.ToUseClassrooms.SingleOrDefault(tu =>
                tu.TeachingBuildingId == bid &&
                tu.ClassroomId == cid &&
                tu.UserId == uid &&
                tu.UseDate == dt &&
                tu.Weekday == w &&
                tu.Period == p);
            if (t != null)
                return true;
            else
                return false;
        }
        public void Add(TeacherCourse tc)
        {
            // The insert is only queued here and is written when Save runs.
            storeDB.TeacherCourses.InsertOnSubmit(tc);

        }
        public void Add(ToUseClassroom tuc)
        {
            storeDB.ToUseClassrooms.InsertOnSubmit(tuc);

        }
        public void Delete(TeacherCourse tc)
        {
            // The row is only marked for deletion and is removed when Save runs.
            storeDB.TeacherCourses.DeleteOnSubmit(tc);

        }
        public void Save()
        {
            // Writes every insert and deletion queued by Add and Delete in a single SubmitChanges
            // call on the shared context.
            storeDB.SubmitChanges();
        }
    }
}
