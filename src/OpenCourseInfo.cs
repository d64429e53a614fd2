/*
 * Presents one teacher's course as a read-only row made of the teacher, the TeacherCourse row and
 * the course; the caller must pass the teacher and course that this row names. Each property reads
 * its entity when asked, so later changes show through, and a null argument fails only when a
 * property using it is read.
 */
namespace CRMS.Models
{
    /// <summary>
    /// A course a teacher gives, with the room and time of the teacher's course.
    /// </summary>
    public class OpenCourseInfo
    {
        private Teacher t;
        private TeacherCourse tc;
        private Course c;

        public OpenCourseInfo(Teacher t, TeacherCourse tc, Course c)
        {
            this.t = t;
            this.tc = tc;
            this.c = c;
        }

        public string TeacherId
        {
            get { return t.TeacherId; }
        }

        public string TeacherName
        {
            get { return t.TeacherName; }
        }

        public string CourseId
        {
            get { return c.CourseId; }
        }

        public string CourseName
        {
            get { return c.CourseName; }
        }

        public int ClassroomId
        {
            get { return tc.ClassroomId; }
        }

        public string Weekday
        {
            get { return tc.Weekday; }
        }

        public string Period
        {
            get { return tc.Period; }
        }
    }
}
