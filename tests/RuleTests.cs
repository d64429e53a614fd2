using System.Linq;
using CRMS.Models;
using Xunit;

namespace CRMS.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FreeClassRoomsLeaveOutOnlyRoomsBookedAtThatWeekdayAndPeriod()
        {
            Database.New();
            var rooms = new ClassRoomRep();

            var free = rooms.getFreeClassRoom("B1", "1", "1").ToList();
            Assert.Equal(new[] { 102 }, free.Select(f => f.ClassroomId));
            Assert.Equal(new[] { "North" }, free.Select(f => f.TeachingBuildingName));
            Assert.Equal(new[] { 101, 102 }, rooms.getFreeClassRoom("B1", "1", "2").Select(f => f.ClassroomId));
            Assert.Equal(new[] { 201 }, rooms.getFreeClassRoom("B2", "1", "1").Select(f => f.ClassroomId));
        }

        [Fact]
        public void DepartmentIdLookupsMatchTheWholeId()
        {
            Database.New();

            Assert.Equal(new[] { "t1", "t3" }, new TeacherRep().GetTeacherByDID("1").Select(t => t.TeacherId));
            Assert.Equal("Mathematics", new DepartmentRep().GetDeptByID("1").DepartmentName);
        }
    }
}
