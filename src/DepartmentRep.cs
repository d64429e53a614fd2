/*
 * Wraps a single LINQ to SQL data context for reading and changing departments. The query methods
 * read straight from its Departments table. Add and Delete only queue changes on that context, and
 * nothing reaches the database until Save calls SubmitChanges. Because the repository owns its own
 * context, entities passed to Add or Delete should come from this same instance.
 */
using System;
using System.Linq;

namespace CRMS.Models
{
    public class DepartmentRep
    {
        private StoreDBDataContext storeDB = new StoreDBDataContext();
        public IQueryable<Department> GetDepartments()
        {
            return from dp in storeDB.Departments select dp;
        }

        public Department GetDeptByID(String id)
        {
            // SingleOrDefault returns null when none match.
            return storeDB.Departments.SingleOrDefault(d => d.DepartmentId == id);
        }

        public Department GetDeptByName(String name)
        {
            // Matches on a substring of the name, so SingleOrDefault returns null when no name
            // contains it and throws when two or more do.
            return storeDB.Departments.SingleOrDefault(d => d.DepartmentName.Contains(name));
        }

        public String getDepartIdByDName(String dname)
        {
            // Requires an exact name match and runs the lookup twice, returning null when no
            // department has that name.
            if (storeDB.Departments.SingleOrDefault(d => d.DepartmentName == dname) != null)
                return storeDB.Departments.SingleOrDefault(d => d.DepartmentName == dname).DepartmentId;
            return null;
        }

        public void Add(Department dept)
        {
            storeDB.Departments.InsertOnSubmit(dept);
        }

        public void Delete(Department dept)
        {
            // The department's students, courses and teachers are queued for deletion too, so one
            // Save removes them together with it.
            storeDB.Students.DeleteAllOnSubmit(dept.Students);
            storeDB.Courses.DeleteAllOnSubmit(dept.Courses);
            storeDB.Teachers.DeleteAllOnSubmit(dept.Teachers);
            storeDB.Departments.DeleteOnSubmit(dept);
        }

        public void Save()
        {
            storeDB.SubmitChanges();
        }
    }
}
