/*
 * Wraps one Classroom as a read-only view, exposing its teaching building name, floor and id by
 * reading the wrapped object each time a property is read.
 */
using System.Windows;

namespace CRMS.Models
{
    public class ClassroomInfo
    {
        private Classroom c;
        // 构造方法
        public ClassroomInfo(Classroom c)
        {
            this.c = c;
        }
        public string TeachingBuildingName
        {
            get { return c.TeachingBuilding.TeachingBuildingName; }
        }
        public string Floor
        {
            get { return c.Floor; }
        }
        public int ClassroomId
        {
            get { return c.ClassroomId; }
        }
    }
}
