/*
 * Exercises the repositories' lookups and edits against the rows Database.New inserts, one test
 * per area of the data. Each test begins with Database.New, which makes a new file, so it sees
 * only those seed rows and never another test's writes. After Save, checks usually go through a
 * newly created repository, so they read what was stored rather than objects the first one already
 * holds. Expected sequences compared without OrderBy also pin the order in which results come
 * back.
 */
using System;
using System.Linq;
using CRMS.Models;
using Xunit;

namespace CRMS.Tests
{
    /// <summary>
    /// One test for each job in the jobs list, on the rows that Database.New inserts.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Departments()
        {
            Database.New();
            var departments = new DepartmentRep();
            // Department "2" joins the seeded "1" and "10" and is written by Save before the reads
            // below.
            departments.Add(new Department { DepartmentId = "2", DepartmentName = "Chemistry" });
            departments.Save();

            departments = new DepartmentRep();
            // OrderBy on strings compares character by character, so "10" sorts before "2" and the
            // expected order is "1", "10", "2".
            Assert.Equal(new[] { "1", "10", "2" }, departments.GetDepartments().Select(d => d.DepartmentId).OrderBy(id => id));
            Assert.Equal("Chemistry", departments.GetDeptByID("2").DepartmentName);
            // "Phys" is only the start of "Physics", so this expects a name lookup to match part
            // of a name; no other department name contains it.
            Assert.Equal("10", departments.GetDeptByName("Phys").DepartmentId);
            // Returns the id as a string rather than the department.
            Assert.Equal("2", departments.getDepartIdByDName("Chemistry"));
        }

        [Fact]
        public void Courses()
        {
            Database.New();
            var courses = new CourseRep();
            // Three courses are seeded: c1, c2 and c3.
            Assert.Equal(3, courses.GetCourses().Count());
            // Department "1" owns c1 and c3; with no OrderBy, the test also expects them in id
            // order.
            Assert.Equal(new[] { "c1", "c3" }, courses.GetCoursesByDID("1").Select(c => c.CourseId));
            Assert.Equal(new[] { "c2" }, courses.GetCoursesByDName("Phys").Select(c => c.CourseId));
            // Both "Algebra" and "Linear Algebra" contain "Algebra", so a course-name lookup
            // matches part of a name and returns c1 and c3.
            Assert.Equal(new[] { "c1", "c3" }, courses.GetCourseByName("Algebra").Select(c => c.CourseId));
            Assert.Equal("Optics", courses.GetCourseByID("c2").CourseName);

            // The one Save writes both changes; afterwards c4 is the only course of department
            // "10", since c2 is gone.
            courses.Delete(courses.GetCourseByID("c2"));
            courses.Add(new Course { CourseId = "c4", CourseName = "Mechanics", DepartmentId = "10" });
            courses.Save();
            Assert.Equal(new[] { "c4" }, new CourseRep().GetCoursesByDID("10").Select(c => c.CourseId));
        }

        [Fact]
        public void Students()
        {
            Database.New();
            var students = new StudentRep();
            Assert.Equal(3, students.getStudents().Count());
            Assert.Equal("Bob", students.getStudentByID("s2").StudentName);
            // HasStudent is true only when the name and id are on the same row: Amy is s1, so
            // ("Amy", "s2") gives false.
            Assert.True(students.HasStudent("Amy", "s1"));
            Assert.False(students.HasStudent("Amy", "s2"));
            Assert.Equal(new[] { "s1", "s3" }, students.getStudentByDID("1").Select(s => s.StudentId));
            // "Am" matches Amy (s1) and Amanda (s3) but not Bob.
            Assert.Equal(new[] { "s1", "s3" }, students.getStudentsByName("Am").Select(s => s.StudentId));
            // "Phys" reaches department "10" through part of its name, and that department's one
            // student is s2.
            Assert.Equal(new[] { "s2" }, students.getStudentsByDName("Phys").Select(s => s.StudentId));

            // s2 was department "10"'s only student, so after this delete and the added s4 the
            // department holds s4 alone.
            students.Delete(students.getStudentByID("s2"));
            students.Add(new Student { StudentId = "s4", StudentName = "Cai", DepartmentId = "10" });
            students.Save();
            Assert.Equal(new[] { "s4" }, new StudentRep().getStudentByDID("10").Select(s => s.StudentId));
        }

        [Fact]
        public void Teachers()
        {
            Database.New();
            var teachers = new TeacherRep();
            // t4 joins department "10" alongside the seeded t2.
            teachers.Add(new Teacher { TeacherId = "t4", TeacherName = "Tess", DepartmentId = "10" });
            teachers.Save();

            teachers = new TeacherRep();
            // Three seeded teachers plus t4.
            Assert.Equal(4, teachers.GetTeachers().Count());
            Assert.Equal(new[] { "t2", "t4" }, teachers.GetTeacherByDID("10").Select(t => t.TeacherId));
            Assert.Equal(new[] { "t2", "t4" }, teachers.GetTeacherByDName("Physics").Select(t => t.TeacherId));
            // GetTeacherByName returns one teacher, not a sequence.
            Assert.Equal("t2", teachers.GetTeacherByName("Tom").TeacherId);
            Assert.Equal("Alan", teachers.GetTeacherByID("t3").TeacherName);
            // Only the TeacherCourse row (t3, c3) names course c3.
            Assert.Equal(new[] { "t3" }, teachers.GetTeachersByCourseID("c3").Select(t => t.TeacherId));
            Assert.True(teachers.HasTeacher("Ann", "t1"));
            Assert.False(teachers.HasTeacher("Ann", "t2"));
            // In department "1", t1 teaches c1 "Algebra" and t3 teaches c3 "Linear Algebra", so
            // "Algebra" matches both and "Linear" only t3; the second argument is matched against
            // part of the course name.
            Assert.Equal(new[] { "t1", "t3" }, teachers.getTeachersInfo("1", "Algebra").Select(t => t.TeacherId));
            Assert.Equal(new[] { "t3" }, teachers.getTeachersInfo("1", "Linear").Select(t => t.TeacherId));
        }

        [Fact]
        public void Buildings()
        {
            Database.New();
            var buildings = new BuildingRep();
            buildings.Add(new TeachingBuilding { TeachingBuildingId = "B3", TeachingBuildingName = "East" });
            buildings.Save();

            buildings = new BuildingRep();
            Assert.Equal(new[] { "B1", "B2", "B3" }, buildings.GetBuildings().Select(b => b.TeachingBuildingId).OrderBy(id => id));
            // The id is passed with a space on each side and must still find B2, named South.
            Assert.Equal("South", buildings.GetBuidingByID(" B2 ").TeachingBuildingName);
            // B3 was added and saved above, so it is found through a new repository.
            Assert.Equal("B3", buildings.GetBuildingByName("East").TeachingBuildingId);
        }

        [Fact]
        public void ClassroomsAndBookings()
        {
            Database.New();
            var rooms = new ClassRoomRep();
            // Rooms 101 and 102 are in B1 (North) and 201 in B2 (South); the results are
            // materialized with ToList before the building names are picked.
            Assert.Equal(new[] { "North", "North", "South" }, rooms.getAllClassroomInfos().ToList().Select(c => c.TeachingBuildingName));
            // Room 101 has one TeacherCourse row, (t1, c1, weekday 1, period 1), which gives
            // teacher Ann, course Algebra and building North.
            var state = rooms.getClassroomStateByCID(101).Single();
            Assert.Equal(new[] { "North", "Ann", "Algebra", "1", "1" }, new[] { state.TeachingBuildingName, state.TeacherName, state.CourseName, state.Weekday, state.Period });
            // Room 102 in North is where t3 teaches c3, Linear Algebra; South has no room 102, so
            // the same call gives an empty sequence.
            Assert.Equal("Linear Algebra", rooms.getCRMByCIDAndBName(102, "North").Single().CourseName);
            Assert.Empty(rooms.getCRMByCIDAndBName(102, "South"));
            Assert.Equal(2, rooms.getToUseClassroom().Count());
            // Arguments are building id, room, user, weekday and period; s1's booking of B1 room
            // 101 has UseAs "Algebra".
            Assert.Equal("Algebra", rooms.getOneInstance("B1", 101, "s1", "1", "1").UseAs);
            Assert.Equal(2, rooms.getTeachingBuilding().Count());
            // Building name and room number find room 102 of North, on floor "2".
            Assert.Equal("2", rooms.getCRMByBCID("North", 102).Floor);
            // South room 201's booking is at weekday 2, period 3, so "3" matches it and "1" finds
            // nothing.
            Assert.Equal("Self-study", rooms.getCRMByQuery("South", 201, "3").Single().UseAs);
            Assert.Empty(rooms.getCRMByQuery("South", 201, "1"));
            // The same room is found by building id B1 instead of by name.
            Assert.Equal("2", rooms.getClassroomByBIDAndCID("B1", 102).Floor);
            // Where getCRMByCIDAndBName gives an empty sequence for South room 102, these
            // single-room lookups give null.
            Assert.Null(rooms.getClassroomByBNameAndCID("South", 102));
            Assert.Null(rooms.getCRMByBCID("South", 102));

            // After deleting North room 102 and adding B2 room 202, the new repository sees 101,
            // 201 and 202.
            rooms.Delete(rooms.getClassroomByBNameAndCID("North", 102));
            rooms.Add(new Classroom { ClassroomId = 202, TeachingBuildingId = "B2", Floor = "2" });
            rooms.Save();
            Assert.Equal(new[] { 101, 201, 202 }, new ClassRoomRep().getAllClassroomInfos().ToList().Select(c => c.ClassroomId).OrderBy(id => id));
        }

        [Fact]
        public void OpenCourses()
        {
            Database.New();
            var open = new OpenCourseInfoRep();
            // B1 holds rooms 101 and 102, on floors "1" and "2", and the test expects those floors
            // back as roomName.
            Assert.Equal(new[] { 101, 102 }, open.getRooms("B1").Select(r => r.roomID));
            Assert.Equal(new[] { "1", "2" }, open.getRooms("B1").Select(r => r.roomName));
            // getCourses returns items with cID and cName members; c2 is Optics.
            Assert.Equal("Optics", open.getCourses().ToList().Single(c => c.cID == "c2").cName);
            Assert.Equal("Tom", open.getTeachers().ToList().Single(t => t.tID == "t2").tName);
            // One OpenCourseInfo per TeacherCourse row, three in the seed.
            Assert.Equal(3, open.getAllOpenCourseInfos().Count());
            // t2's only row is course c2 (Optics) in room 201 at weekday 2, period 3.
            var optics = open.getOpenCourseInfo("t2").Single();
            Assert.Equal(new object[] { "Tom", "c2", "Optics", 201, "2", "3" }, new object[] { optics.TeacherName, optics.CourseId, optics.CourseName, optics.ClassroomId, optics.Weekday, optics.Period });
            // "A" matches Ann (t1) and Alan (t3) but not Tom.
            Assert.Equal(new[] { "t1", "t3" }, open.getOpenCourseInfoByTName("A").ToList().Select(o => o.TeacherId).OrderBy(id => id));
            // Arguments are course id then teacher id; c1 is taught by t1, not t2, so nothing
            // matches and the result is null.
            Assert.Null(open.getOpenCourse("c1", "t2"));

            // One Save writes the removed (c3, t3) row, the new (t2, c1) row and the new booking
            // together.
            open.Delete(open.getOpenCourse("c3", "t3"));
            open.Add(new TeacherCourse { TeacherId = "t2", CourseId = "c1", ClassroomId = 201, Weekday = "3", Period = "1" });
            open.Add(new ToUseClassroom { TeachingBuildingId = "B1", ClassroomId = 102, UserId = "t3", UseDate = new DateTime(2026, 9, 9, 10, 0, 0), Weekday = "3", Period = "2", UseStatus = '0', UseAs = "Seminar" });
            open.Save();
            open = new OpenCourseInfoRep();
            // t2 now has c1 next to its seeded c2, and t3 has no course left.
            Assert.Equal(new[] { "c1", "c2" }, open.getOpenCourseInfo("t2").ToList().Select(o => o.CourseId).OrderBy(id => id));
            Assert.Empty(open.getOpenCourseInfo("t3"));
            // The booking is found by all six key values: building, room, user, date with time,
            // weekday and period.
            Assert.True(open.HadApplyThisRoom("B1", 102, "t3", new DateTime(2026, 9, 9, 10, 0, 0), "3", "2"));
        }

        [Fact]
        public void SelfStudyRooms()
        {
            Database.New();
            var self = new SelfStudyRep();
            // Of the two seeded bookings only B2 room 201's is listed; its status is '0', and
            // RuleTests shows that setting it to '1' empties this list.
            var room = self.getAllSelfCRInfo().Single();
            // Floor comes from the Classroom row, weekday and period from the booking.
            Assert.Equal(new object[] { "South", "1", 201, "2", "3" }, new object[] { room.TeachingBuildingName, room.Floor, room.ClassroomId, room.Weekday, room.Period });
            // The second argument "3" matches the booking's period; "1" matches nothing.
            Assert.Equal(201, self.getSelfCRInfo("South", "3").Single().ClassroomId);
            Assert.Empty(self.getSelfCRInfo("South", "1"));

            var rooms = new ClassRoomRep();
            // Room number 201 now exists in both buildings.
            rooms.Add(new Classroom { ClassroomId = 201, TeachingBuildingId = "B1", Floor = "2" });
            rooms.Save();
            self = new SelfStudyRep();
            // The booking still yields one South row and none for the new North room 201, so a
            // booking joins its room by building as well as number.
            Assert.Equal(new[] { "South" }, self.getAllSelfCRInfo().ToList().Select(r => r.TeachingBuildingName));
            Assert.Empty(self.getSelfCRInfo("North", "3"));
        }

        [Fact]
        public void ClassroomUseRows()
        {
            Database.New();
            var rooms = new ClassRoomRep();
            // Every part is for B2 room 201: its classroom and building, course c2 with the (c2,
            // t2) teaching row, and s2's booking.
            var use = new UseClassroomInfo(rooms.getClassroomByBIDAndCID("B2", 201), new BuildingRep().GetBuidingByID("B2"),
                new CourseRep().GetCourseByID("c2"), new OpenCourseInfoRep().getOpenCourse("c2", "t2"), rooms.getOneInstance("B2", 201, "s2", "2", "3"));
            // Use is "Self-study", the booking's UseAs, and CourseName "Optics" comes from course
            // c2.
            Assert.Equal(new object[] { "South", "1", 201, "2", "3", "Optics", "Self-study" },
                new object[] { use.TeachingBuildingName, use.Floor, use.ClassroomId, use.Weekday, use.Period, use.CourseName, use.Use });
        }
    }
}
