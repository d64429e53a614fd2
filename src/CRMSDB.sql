CREATE TABLE Department (
    DepartmentId varchar(20) NOT NULL PRIMARY KEY,
    DepartmentName nvarchar(50)
);

CREATE TABLE Course (
    CourseId varchar(20) NOT NULL PRIMARY KEY,
    CourseName nvarchar(50),
    DepartmentId varchar(20)
);

CREATE TABLE Student (
    StudentId varchar(20) NOT NULL PRIMARY KEY,
    StudentName nvarchar(50),
    DepartmentId varchar(20)
);

CREATE TABLE Teacher (
    TeacherId varchar(20) NOT NULL PRIMARY KEY,
    TeacherName nvarchar(50),
    DepartmentId varchar(20)
);

CREATE TABLE TeacherCourse (
    TeacherId varchar(20) NOT NULL,
    CourseId varchar(20) NOT NULL,
    ClassroomId int NOT NULL,
    Weekday varchar(10),
    Period varchar(10),
    PRIMARY KEY (TeacherId, CourseId)
);

CREATE TABLE TeachingBuilding (
    TeachingBuildingId varchar(20) NOT NULL PRIMARY KEY,
    TeachingBuildingName nvarchar(50)
);

CREATE TABLE Classroom (
    ClassroomId int NOT NULL,
    TeachingBuildingId varchar(20) NOT NULL,
    Floor varchar(10),
    PRIMARY KEY (TeachingBuildingId, ClassroomId)
);

CREATE TABLE ToUseClassroom (
    TeachingBuildingId varchar(20) NOT NULL,
    ClassroomId int NOT NULL,
    UserId varchar(20) NOT NULL,
    UseDate datetime NOT NULL,
    Weekday varchar(10) NOT NULL,
    Period varchar(10) NOT NULL,
    UseStatus char(1) NOT NULL,
    UseAs nvarchar(50),
    PRIMARY KEY (TeachingBuildingId, ClassroomId, UserId, UseDate, Weekday, Period)
);
