/*
 * Presents one self-study booking as a read-only row: building name from the building, floor and
 * room number from the classroom, weekday and period from the booking. Each property reads its
 * object when asked, and the caller must pass the classroom and building the booking names.
 */
namespace CRMS.Models
{
    /// <summary>
    /// A classroom booked for self-study, with its building and the booking's time.
    /// </summary>
    public class selfClassroomInfo
    {
        private Classroom cr;
        private TeachingBuilding tb;
        private ToUseClassroom tuc;

        public selfClassroomInfo(Classroom cr, TeachingBuilding tb, ToUseClassroom tuc)
        {
            this.cr = cr;
            this.tb = tb;
            this.tuc = tuc;
        }

        public string TeachingBuildingName
        {
            get { return tb.TeachingBuildingName; }
        }

        public string Floor
        {
            get { return cr.Floor; }
        }

        public int ClassroomId
        {
            get { return cr.ClassroomId; }
        }

        public string Weekday
        {
            get { return tuc.Weekday; }
        }

        public string Period
        {
            get { return tuc.Period; }
        }
    }
}
