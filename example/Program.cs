/*
 * Prints the free classrooms of one building at one weekday and period, read from the command
 * line, then every teacher's course with its room, weekday and period.
 */
using System;
using CRMS.Models;

// Usage: Example.exe <building id> <weekday> <period>
class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("Free classrooms:");
        // The three arguments pass through unchanged as building id, weekday and period; with
        // fewer than three, reading a missing one throws IndexOutOfRangeException and no query is
        // made.
        foreach (FreeClassRoom room in new ClassRoomRep().getFreeClassRoom(args[0], args[1], args[2]))
            Console.WriteLine("  {0} room {1}, weekday {2}, period {3}", room.TeachingBuildingName, room.ClassroomId, room.Weekday, room.Period);

        Console.WriteLine("Open courses:");
        foreach (OpenCourseInfo course in new OpenCourseInfoRep().getAllOpenCourseInfos())
            Console.WriteLine("  {0} {1} by {2}: room {3}, weekday {4}, period {5}", course.CourseId, course.CourseName, course.TeacherName, course.ClassroomId, course.Weekday, course.Period);
    }
}
