/*
 * Pairs a classroom with a teacher's course assignment and exposes their building, floor, room,
 * teacher, course and schedule values as flat properties for display. Each getter reads through
 * the held objects when accessed, so it reflects their current state.
 */
namespace CRMS.Models
{
    public class TeacherUseClassroomInfo
    {
        private Classroom cr;
        private TeacherCourse tc;

        public TeacherUseClassroomInfo(Classroom cr, TeacherCourse tc)
        {
            this.cr = cr;
            this.tc = tc;
        }

        public string TeachingBuildingName
        {
            // Reached through the classroom's related building, so that relation must be loaded or
            // loadable.
            get { return cr.TeachingBuilding.TeachingBuildingName; }
        }

        public string Floor
        {
            get { return cr.Floor; }
        }

        public int ClassroomId
        {
            get { return cr.ClassroomId; }
        }

        public string TeacherName
        {
            get { return tc.Teacher.TeacherName; }
        }

        public string CourseName
        {
            get { return tc.Course.CourseName; }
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
