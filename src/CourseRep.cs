/*
 * Provides course queries and changes over one LINQ to SQL data context. The query methods return
 * deferred queries that run when enumerated, except GetCourseByID, which runs at once. Add and
 * Delete only queue changes on the shared context, and nothing reaches the database until Save is
 * called on the same instance.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;

namespace CRMS.Models
{
    public class CourseRep
    {
        /// <summary>
        /// Created per repository, so entities queued by Add or Delete persist only through this
        /// instance's Save.
        /// </summary>
        private StoreDBDataContext storeDB = new StoreDBDataContext();

        public IQueryable<Course> GetCourses()
        {
            var q = from c in storeDB.Courses
                    select c;
            return q;
        }

        public IQueryable<Course> GetCoursesByDID(string did)
        {
            var q = from c in storeDB.Courses
                    where c.DepartmentId == did
                    select c;
            return q;
        }

        /// <summary>
        /// Contains is a substring match, so "Math" also matches "Applied Mathematics".
        /// </summary>
        public IQueryable<Course> GetCoursesByDName(string dName)
        {
            var q = from c in storeDB.Courses
                    where c.Department.DepartmentName.Contains(dName)
                    select c;
            return q;
        }

        public IQueryable<Course> GetCourseByName(string name)
        {
            var q = from c in storeDB.Courses
                    where c.CourseName.Contains(name)
                    select c;
            return q;
        }

        /// <summary>
        /// Returns null when no course has the id, and throws if more than one does.
        /// </summary>
        public Course GetCourseByID(string id)
        {
            var q = from c in storeDB.Courses
                    where c.CourseId == id
                    select c;
            return q.SingleOrDefault();
        }

        /// <summary>
        /// The nested First calls pick only the first course whose name matches and that course's
        /// first teacher link, so other teachers of the course are not returned.
        /// </summary>
        public IQueryable<Teacher> GetTeachersByCourseName(string cName)
        {
            var q = from t in storeDB.Teachers
                    where t.TeacherId == (
                        from tc in storeDB.TeacherCourses
                        where tc.CourseId == (
                            from c in storeDB.Courses
                            where c.CourseName.Contains(cName)
                            select c.CourseId).First()
                        select tc.TeacherId).First()
                    select t;
            return q;
        }

        public void Add(Course course)
        {
            storeDB.Courses.InsertOnSubmit(course);
        }

        public void Delete(Course course)
        {
            storeDB.Courses.DeleteOnSubmit(course);
        }

        /// <summary>
        /// Sends all queued inserts and deletes, plus edits to entities read through this context,
        /// in one submit.
        /// </summary>
        public void Save()
        {
            storeDB.SubmitChanges();
        }

    }
}
