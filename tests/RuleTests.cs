/*
 * Checks rules that cross tables or cover edge cases, each on a fresh copy of Database.New's rows:
 * which rows a delete takes with it, which rooms count as free, how lookups answer for course
 * names, missing names and exact booking times, how booking status drives the student prompt and
 * the self-study list, and that department ids match whole.
 */
using System;
using System.Linq;
using CRMS.Models;
using Xunit;

namespace CRMS.Tests
{
    public class RuleTests
    {
        [Fact]
        public void DeletesTakeTheirDependentRowsWithThem()
        {
            Database.New();
            var buildings = new BuildingRep();
            // Deleting B1 is expected to remove its rooms 101 and 102, leaving only 201.
            buildings.Delete(buildings.GetBuidingByID("B1"));
            buildings.Save();
            var teachers = new TeacherRep();
            // Deleting t2 is expected to remove its teaching row (c2, t2), checked below.
            teachers.Delete(teachers.GetTeacherByID("t2"));
            teachers.Save();
            var departments = new DepartmentRep();
            // Deleting department "1" is expected to take its teachers t1 and t3, students s1 and
            // s3 and courses c1 and c3 with it.
            departments.Delete(departments.GetDeptByID("1"));
            departments.Save();

            Assert.Equal(new[] { "B2" }, new BuildingRep().GetBuildings().Select(b => b.TeachingBuildingId));
            Assert.Equal(new[] { 201 }, new ClassRoomRep().getAllClassroomInfos().ToList().Select(c => c.ClassroomId));
            // t2 went directly and t1 and t3 with department "1", so no teacher remains.
            Assert.Empty(new TeacherRep().GetTeachers());
            Assert.Null(new OpenCourseInfoRep().getOpenCourse("c2", "t2"));
            Assert.Equal(new[] { "10" }, new DepartmentRep().GetDepartments().Select(d => d.DepartmentId));
            Assert.Equal(new[] { "s2" }, new StudentRep().getStudents().Select(s => s.StudentId));
            Assert.Equal(new[] { "c2" }, new CourseRep().GetCourses().Select(c => c.CourseId));
        }

        [Fact]
        public void FreeClassRoomsLeaveOutOnlyRoomsBookedAtThatWeekdayAndPeriod()
        {
            Database.New();
            var rooms = new ClassRoomRep();

            // Room 101 has a booking at weekday 1, period 1, so only 102 is free.
            var free = rooms.getFreeClassRoom("B1", "1", "1").ToList();
            Assert.Equal(new[] { 102 }, free.Select(f => f.ClassroomId));
            Assert.Equal(new[] { "North" }, free.Select(f => f.TeachingBuildingName));
            // Room 102 has a teaching row at weekday 1, period 2 but no booking, and it still
            // counts as free.
            Assert.Equal(new[] { 101, 102 }, rooms.getFreeClassRoom("B1", "1", "2").ToList().Select(f => f.ClassroomId));
            // B1's booking of 101 at this time does not affect B2, whose room 201 is booked only
            // at weekday 2, period 3.
            Assert.Equal(new[] { 201 }, rooms.getFreeClassRoom("B2", "1", "1").ToList().Select(f => f.ClassroomId));

            // With room 201 added to B1, B1 201 is free at weekday 2, period 3 even though B2 201
            // is booked then.
            rooms.Add(new Classroom { ClassroomId = 201, TeachingBuildingId = "B1", Floor = "2" });
            rooms.Save();
            Assert.Equal(new[] { 101, 102, 201 }, rooms.getFreeClassRoom("B1", "2", "3").ToList().Select(f => f.ClassroomId));
        }

        [Fact]
        public void TeachersByCourseNameTakeTheFirstMatchingCourse()
        {
            Database.New();
            var courses = new CourseRep();

            // Both c1 "Algebra" and c3 "Linear Algebra" contain "Algebra", yet only t1, the
            // teacher of c1, comes back.
            Assert.Equal(new[] { "t1" }, courses.GetTeachersByCourseName("Algebra").Select(t => t.TeacherId));
            // No course is named Chemistry, and the result is an empty sequence, not null.
            Assert.Empty(courses.GetTeachersByCourseName("Chemistry"));
        }

        [Fact]
        public void LookupsOfWhatIsNotThere()
        {
            Database.New();
            var open = new OpenCourseInfoRep();

            // Unlike the course-name lookup above, a missing department name gives null here.
            Assert.Null(new StudentRep().getStudentsByDName("Chemistry"));
            Assert.Null(new DepartmentRep().getDepartIdByDName("Chemistry"));
            // The booking is at 08:00 on that day; 09:00 the same day does not match, so the time
            // part counts.
            Assert.True(open.HadApplyThisRoom("B1", 101, "s1", new DateTime(2026, 9, 7, 8, 0, 0), "1", "1"));
            Assert.False(open.HadApplyThisRoom("B1", 101, "s1", new DateTime(2026, 9, 7, 9, 0, 0), "1", "1"));
        }

        [Fact]
        public void BookingStatusDecidesSelfStudyPromptAndNotAgree()
        {
            Database.New();
            var students = new StudentRep();
            // s1's booking has status '1' and s2's '0', so Prompt is true only for s1; NotAgree is
            // true while s2's booking is still '0'.
            Assert.True(students.Prompt("s1"));
            Assert.False(students.Prompt("s2"));
            Assert.True(students.NotAgree());

            var rooms = new ClassRoomRep();
            // Changing the status on the object getOneInstance returns and calling Save on the
            // same repository is expected to store it; then s2 is prompted, NotAgree turns false
            // and no self-study row is left.
            rooms.getOneInstance("B2", 201, "s2", "2", "3").UseStatus = '1';
            rooms.Save();
            students = new StudentRep();
            Assert.True(students.Prompt("s2"));
            Assert.False(students.NotAgree());
            Assert.Empty(new SelfStudyRep().getAllSelfCRInfo());
        }

        [Fact]
        public void DepartmentIdLookupsMatchTheWholeId()
        {
            Database.New();

            // Teacher t2 is in department "10", which begins with "1", yet only t1 and t3 match,
            // so the id must match whole.
            Assert.Equal(new[] { "t1", "t3" }, new TeacherRep().GetTeacherByDID("1").Select(t => t.TeacherId));
            Assert.Equal("Mathematics", new DepartmentRep().GetDeptByID("1").DepartmentName);
        }
    }
}
