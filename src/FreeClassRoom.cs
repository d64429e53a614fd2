/*
 * Holds one free room as four values set by the constructor and exposed only through get-only
 * properties, so it never changes after creation. Weekday and period stay strings, as in the
 * booking rows; since room numbers can repeat across buildings, the building name is what tells
 * two rooms apart.
 */
namespace CRMS.Models
{
    /// <summary>
    /// A classroom that has no booking at the given weekday and period.
    /// </summary>
    public class FreeClassRoom
    {
        private string weekday;
        private string period;
        private int classroomId;
        private string teachingBuildingName;

        public FreeClassRoom(string weekday, string period, int classroomId, string teachingBuildingName)
        {
            this.weekday = weekday;
            this.period = period;
            this.classroomId = classroomId;
            this.teachingBuildingName = teachingBuildingName;
        }

        public string Weekday
        {
            get { return weekday; }
        }

        public string Period
        {
            get { return period; }
        }

        public int ClassroomId
        {
            get { return classroomId; }
        }

        public string TeachingBuildingName
        {
            get { return teachingBuildingName; }
        }
    }
}
