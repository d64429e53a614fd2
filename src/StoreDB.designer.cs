using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using CRMS.Properties;
using CRMS.Stubs;

namespace CRMS.Models
{
    public partial class StoreDBDataContext : DataContext
    {
        private static MappingSource mappingSource = new AttributeMappingSource();

        // A connection string would make DataContext open a SqlConnection, so the setting is
        // handed to the SQL Server stand-in instead.
        public StoreDBDataContext()
            : base(new SqlServerStandInConnection(Settings.Default.CRMSDBConnectionString), mappingSource)
        {
        }

        public Table<Course> Courses { get { return GetTable<Course>(); } }
        public Table<Department> Departments { get { return GetTable<Department>(); } }
        public Table<Student> Students { get { return GetTable<Student>(); } }
        public Table<Teacher> Teachers { get { return GetTable<Teacher>(); } }
        public Table<TeacherCourse> TeacherCourses { get { return GetTable<TeacherCourse>(); } }
        public Table<TeachingBuilding> TeachingBuildings { get { return GetTable<TeachingBuilding>(); } }
        public Table<Classroom> Classrooms { get { return GetTable<Classroom>(); } }
        public Table<ToUseClassroom> ToUseClassrooms { get { return GetTable<ToUseClassroom>(); } }
    }

    [Table]
    public class Department
    {
        private EntitySet<Student> students = new EntitySet<Student>();
        private EntitySet<Course> courses = new EntitySet<Course>();
        private EntitySet<Teacher> teachers = new EntitySet<Teacher>();

        [Column(IsPrimaryKey = true)]
        public string DepartmentId { get; set; }
        [Column]
        public string DepartmentName { get; set; }

        [Association(Storage = "students", OtherKey = "DepartmentId")]
        public EntitySet<Student> Students { get { return students; } set { students.Assign(value); } }
        [Association(Storage = "courses", OtherKey = "DepartmentId")]
        public EntitySet<Course> Courses { get { return courses; } set { courses.Assign(value); } }
        [Association(Storage = "teachers", OtherKey = "DepartmentId")]
        public EntitySet<Teacher> Teachers { get { return teachers; } set { teachers.Assign(value); } }
    }

    [Table]
    public class Course
    {
        private EntityRef<Department> department;

        [Column(IsPrimaryKey = true)]
        public string CourseId { get; set; }
        [Column]
        public string CourseName { get; set; }
        [Column]
        public string DepartmentId { get; set; }

        [Association(Storage = "department", ThisKey = "DepartmentId", IsForeignKey = true)]
        public Department Department { get { return department.Entity; } set { department.Entity = value; } }
    }

    [Table]
    public class Student
    {
        [Column(IsPrimaryKey = true)]
        public string StudentId { get; set; }
        [Column]
        public string StudentName { get; set; }
        [Column]
        public string DepartmentId { get; set; }
    }

    [Table]
    public class Teacher
    {
        private EntityRef<Department> department;
        private EntitySet<TeacherCourse> teacherCourses = new EntitySet<TeacherCourse>();

        [Column(IsPrimaryKey = true)]
        public string TeacherId { get; set; }
        [Column]
        public string TeacherName { get; set; }
        [Column]
        public string DepartmentId { get; set; }

        [Association(Storage = "department", ThisKey = "DepartmentId", IsForeignKey = true)]
        public Department Department { get { return department.Entity; } set { department.Entity = value; } }
        [Association(Storage = "teacherCourses", OtherKey = "TeacherId")]
        public EntitySet<TeacherCourse> TeacherCourses { get { return teacherCourses; } set { teacherCourses.Assign(value); } }
    }

    [Table]
    public class TeacherCourse
    {
        private EntityRef<Teacher> teacher;
        private EntityRef<Course> course;

        [Column(IsPrimaryKey = true)]
        public string TeacherId { get; set; }
        [Column(IsPrimaryKey = true)]
        public string CourseId { get; set; }
        [Column]
        public int ClassroomId { get; set; }
        [Column]
        public string Weekday { get; set; }
        [Column]
        public string Period { get; set; }

        [Association(Storage = "teacher", ThisKey = "TeacherId", IsForeignKey = true)]
        public Teacher Teacher { get { return teacher.Entity; } set { teacher.Entity = value; } }
        [Association(Storage = "course", ThisKey = "CourseId", IsForeignKey = true)]
        public Course Course { get { return course.Entity; } set { course.Entity = value; } }
    }

    [Table]
    public class TeachingBuilding
    {
        private EntitySet<Classroom> classrooms = new EntitySet<Classroom>();

        [Column(IsPrimaryKey = true)]
        public string TeachingBuildingId { get; set; }
        [Column]
        public string TeachingBuildingName { get; set; }

        [Association(Storage = "classrooms", OtherKey = "TeachingBuildingId")]
        public EntitySet<Classroom> Classrooms { get { return classrooms; } set { classrooms.Assign(value); } }
    }

    [Table]
    public class Classroom
    {
        private EntityRef<TeachingBuilding> teachingBuilding;

        [Column(IsPrimaryKey = true)]
        public int ClassroomId { get; set; }
        [Column(IsPrimaryKey = true)]
        public string TeachingBuildingId { get; set; }
        [Column]
        public string Floor { get; set; }

        [Association(Storage = "teachingBuilding", ThisKey = "TeachingBuildingId", IsForeignKey = true)]
        public TeachingBuilding TeachingBuilding { get { return teachingBuilding.Entity; } set { teachingBuilding.Entity = value; } }
    }

    /// <summary>
    /// A booking of a classroom; all six of its first columns make the key.
    /// </summary>
    [Table]
    public class ToUseClassroom
    {
        private EntityRef<TeachingBuilding> teachingBuilding;

        [Column(IsPrimaryKey = true)]
        public string TeachingBuildingId { get; set; }
        [Column(IsPrimaryKey = true)]
        public int ClassroomId { get; set; }
        [Column(IsPrimaryKey = true)]
        public string UserId { get; set; }
        [Column(IsPrimaryKey = true)]
        public DateTime UseDate { get; set; }
        [Column(IsPrimaryKey = true)]
        public string Weekday { get; set; }
        [Column(IsPrimaryKey = true)]
        public string Period { get; set; }
        [Column]
        public char UseStatus { get; set; }
        [Column]
        public string UseAs { get; set; }

        [Association(Storage = "teachingBuilding", ThisKey = "TeachingBuildingId", IsForeignKey = true)]
        public TeachingBuilding TeachingBuilding { get { return teachingBuilding.Entity; } set { teachingBuilding.Entity = value; } }
    }
}
