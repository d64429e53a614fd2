/*
 * Reads and changes student records through one LINQ to SQL data context, and checks classroom-use
 * requests by their status. Query methods return deferred queries or single entities from that
 * context. Add and Delete only queue changes, which reach the database when Save is called on the
 * same instance.
 */
using System;
using System.Linq;
using CRMS.Models;
namespace CRMS.Models
{
    public class StudentRep
    {
        /// <summary>
        /// Shared by all methods; queued inserts and deletes stay here until Save.
        /// </summary>
        StoreDBDataContext storeDB = new StoreDBDataContext();

        public IQueryable<Student> getStudents()
        {
            // The query is not run here; it executes each time the caller enumerates it.
            var s = from s1 in storeDB.Students select s1;
            return s;
        }

        //得到学生信息表用于编辑
        public Student getStudentByID(string id)
        {
            // Yields null when no student has the id, and throws if more than one does.
            var Student = (from s in storeDB.Students
                          where s.StudentId== id
                           select s).SingleOrDefault();
            return Student;
        }

        public bool HasStudent(string name, string id)
        {
            return storeDB.Students.Any(s => s.StudentId == id && s.StudentName==name);
        }
        //得到某系学生的信息
        public IQueryable<Student> getStudentByDID(string dID)
        {
            var student = from s in storeDB.Students
                         where s.DepartmentId == dID
                         select s;
            return student;
        }

        //查询学生是否要借教室
        public bool Prompt(string id)
        {
            return storeDB.ToUseClassrooms.Any(p => p.UserId==id && p.UseStatus == '1');
        }
        //查询教师是否通知学生
        public bool NotAgree()
        {
            // Checks every request, with no filter on user, for a status of '0'.
            return storeDB.ToUseClassrooms.Any(n => n.UseStatus=='0');
        }

        //自定义搜索学生信息
        public IQueryable<Student> getStudentsByName(string name)
        {
            var result = from s in storeDB.Students
                         where s.StudentName.Contains(name)
                         select s;
            return result;
        }

        public IQueryable<Student> getStudentsByDName(string dname)
        {
            // SingleOrDefault throws when several department names contain dname; when none does,
            // the method returns null instead of an empty query.
            Department department = storeDB.Departments.SingleOrDefault(dp => dp.DepartmentName.Contains(dname));
            if(department!=null)
            {
            string departmentId=department.DepartmentId;
            var result = from s in storeDB.Students
                         where s.DepartmentId == departmentId
                         select s;
            return result;
            }
            else
            {
                 return null;
            }
        }

        public void Add(Student s)
        {
            storeDB.Students.InsertOnSubmit(s);
        }
        public void Delete(Student s)
        {
            storeDB.Students.DeleteOnSubmit(s);
        }
        public void Save()
        {
            storeDB.SubmitChanges();
        }

    }
}
