/*
 * Combines a classroom, its teaching building, a teacher-course slot and a usage record into one
 * read-only object for display. Each property reads through to one of the objects given to the
 * constructor, so nothing is copied or cached here. A null argument therefore surfaces only when a
 * property that depends on it is read.
 */
using System;

namespace CRMS.Models
{
    public class UseClassroomInfo
    {
        private Classroom cr = null;
        private TeachingBuilding tb = null;
        private Course c = null;
        private TeacherCourse tc = null;
        private ToUseClassroom tuc = null;
        public UseClassroomInfo(Classroom cr, TeachingBuilding tb, Course c, TeacherCourse tc, ToUseClassroom tuc)
        {
            this.cr = cr;
            this.tb = tb;
            this.c = c;
            this.tc = tc;
            this.tuc = tuc;
        }
        public String TeachingBuildingName
        {
            get
            {
                return tb.TeachingBuildingName;
            }
        }
        public String Floor
        {
            get
            {
                return cr.Floor;
            }
        }
        public Int32 ClassroomId
        {
            get
            {
                return cr.ClassroomId;
            }
        }
        public String Weekday
        {
            get
            {
                return tc.Weekday;
            }
        }
        public String Period
        {
            get
            {
                return tc.Period;
            }
        }
        public String CourseName
        {
            get
            {
                // Reads the course name through the teacher-course record's Course, not through
                // the separately passed course object.
                return tc.Course.CourseName;
            }
        }
        public String Use
        {
            get
            {
                return tuc.UseAs;
            }
        }
    }
}
