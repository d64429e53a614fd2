/*
 * Queries and changes teachers through its own StoreDBDataContext. Lookups by department, name, id
 * or taught course return deferred queries or single rows, while Add and Delete only queue changes
 * that Save then submits.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CRMS.Models
{
    public class TeacherRep
    {
        /// <summary>
        /// Changes queued here are tracked by this context only, so Save on another repository
        /// instance will not submit them.
        /// </summary>
        StoreDBDataContext storeDB = new StoreDBDataContext();
        //---------------------------------------------------------------
        //查找所有老师
        public IQueryable<Teacher> GetTeachers()
        {
            return from t in storeDB.Teachers select t;
        }
        //---------------------------------------------------------------
        //按系号获得
        public IQueryable<Teacher> GetTeacherByDID(string did)
        {
            // The query is deferred, so it runs when enumerated and reflects the data at that
            // time.
            return storeDB.Teachers.Where(t => t.DepartmentId == did);
        }
        //---------------------------------------------------------------
        //按系名查找
        public IQueryable<Teacher> GetTeacherByDName(string dName)
        {
            return storeDB.Teachers.Where(t => t.Department.DepartmentName == dName);
        }
        //---------------------------------------------------------------
        //按教师姓名查找
        public Teacher GetTeacherByName(string name)
        {

            // Returns null when no teacher has this exact name and throws if two teachers share
            // it.
            return storeDB.Teachers.SingleOrDefault(t => t.TeacherName == name);
        }

        //---------------------------------------------------------------------
        //按教师编号查找
        public Teacher GetTeacherByID(string id)
        {
            return storeDB.Teachers.SingleOrDefault(t => t.TeacherId == id);
        }
        //-------------------------------------------------------
        //获取授课某课的所有老师
        public IQueryable<Teacher> GetTeachersByCourseID(string cid)
        {
            // tid is not run here but becomes a subquery of the teacher query; if course C1 is
            // taught by T1 and T2, those two teachers are returned.
            IQueryable<string> tid = from tc in storeDB.TeacherCourses where tc.CourseId == cid select tc.TeacherId;
            return storeDB.Teachers.Where(t => tid.Contains(t.TeacherId));
        }
        //--------------------------------------------------
        //查询老师是否存在
        public bool HasTeacher(string tName, string tID)
        {
            // True only when one row matches both the name and the id.
            return storeDB.Teachers.Any(t => t.TeacherName == tName && t.TeacherId == tID);
        }
        #region 数据变更

        public void Add(Teacher teacher)
        {
            storeDB.Teachers.InsertOnSubmit(teacher);
        }

        public void Delete(Teacher teacher)
        {
            // The teacher's course links are queued for deletion with the teacher, so one Save
            // removes both.
            storeDB.TeacherCourses.DeleteAllOnSubmit(teacher.TeacherCourses);
            storeDB.Teachers.DeleteOnSubmit(teacher);
        }

        public void Save()
        {
            storeDB.SubmitChanges();
        }
        #endregion



        //-----------------------------------------------------------------------
        //按系号、课程名获取老师
        public IQueryable<Teacher> getTeachersInfo(string departmentId, string courseName)
        {
            // courseName is matched as a substring, so "Math" also finds teachers of "Advanced
            // Math", limited to the given department.
            var query = storeDB.Teachers.Where(
                t => (t.Department.DepartmentId == departmentId) &&
                    (storeDB.TeacherCourses.Where(
                        tc => tc.Course.CourseName.Contains(courseName)).
                        Select(tc => tc.TeacherId).Contains(t.TeacherId)));
            return query;
        }

    }
}
