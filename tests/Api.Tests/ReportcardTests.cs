/*
 * Exercises the report-card operations through a private School fixture, which inserts its masters
 * with raw SQL and wraps each web operation in a method that posts the body the screens send. A
 * test makes one School, creates the examination, then adds a tool and assigns it to the subject.
 * Only after that can it save marks, because SaveMarks needs the exam, tool and assignment ids
 * those calls answer. Body nests an anonymous object under the operation's parameter name, and
 * List pulls ReportCardTestTypeList out of a response; every call goes through them. Each School's
 * random suffix and fresh branch keep its lists apart from other tests.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Report card: examinations, tools assigned to subjects, marks, results with ranks (db/Reportcard.sql).</summary>
    public class ReportcardTests
    {
        /// <summary>
        /// Every student, exam and mark in this file is written and read under this one session, so
        /// reads filtered by session find the rows the tests made.
        /// </summary>
        const string Session = "2024-25";

        /// <summary>A branch with a class, a section, a subject and two students: master rows no operation of this group writes.</summary>
        class School
        {
            /// <summary>
            /// Eight hex characters of a GUID. Field initializers run before the constructor body,
            /// so U is ready when the names below are built from it.
            /// </summary>
            public string U = Guid.NewGuid().ToString("N").Substring(0, 8);
            public int SchoolId, BranchId, ClassId, SectionId, SubjectId, Student1, Student2;

            /// <summary>
            /// Inserts in dependency order: school, then a branch under it, class and section under
            /// the branch, a subject, and two students placed in that class and section with roll
            /// numbers 1 and 2.
            /// </summary>
            public School()
            {
                SchoolId = Id("INSERT INTO SchoolMaster (SchoolName) VALUES (@p0)", "School " + U);
                BranchId = Id("INSERT INTO BranchMaster (SchoolId, BranchName) VALUES (@p0, @p1)", SchoolId, "Branch " + U);
                ClassId = Id("INSERT INTO ClassMaster (BranchId, ClassName) VALUES (@p0, 'Class VII')", BranchId);
                SectionId = Id("INSERT INTO SectionMaster (BranchId, ClassId, SectionName) VALUES (@p0, @p1, 'A')", BranchId, ClassId);
                SubjectId = Id("INSERT INTO SubjectMaster (BranchId, SubjectName) VALUES (@p0, @p1)", BranchId, "Maths " + U);
                Student1 = Student("Asha " + U, "1");
                Student2 = Student("Binu " + U, "2");
            }

            int Student(string name, string rollNo)
            {
                // @p3 appears twice, so the student's name is stored as its admission number as
                // well.
                return Id("INSERT INTO StudentMaster (SchoolId, BranchId, Session, StudentName, AdmissionNo, ClassId, SectionId, RollNo) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p3, @p4, @p5, @p6)", SchoolId, BranchId, Session, name, ClassId, SectionId, rollNo);
            }

            /// <summary>
            /// Appends LAST_INSERT_ID to the insert, so one round trip answers the new row's id as
            /// an int.
            /// </summary>
            static int Id(string insert, params object[] values)
            {
                return Convert.ToInt32(Api.Sql(insert + "; SELECT LAST_INSERT_ID()", values));
            }

            /// <summary>Creates an examination for the class and section as the exam screen posts it; answers its id.</summary>
            public int Exam()
            {
                // The two reappear dates are posted in different formats, and the listing test
                // expects both back day-first with slashes. The class and section travel in
                // ClassIdList, the only place the body names them.
                Api.Ok("CreateExaminationNew", Body("objReportCardTestTypeBO", new
                {
                    Action = "Insert", ExamName = "Half Yearly " + U, DisplayExamName = "Half Yearly", ExamCode = "HY", ExamCategory = "Term",
                    ExamMonth = "September", Session, ExamType = "Regular", ReAppearStart = "2024-10-01", ReAppearEnd = "05/10/2024",
                    ExamStatus = "Active", BranchId, SchoolId, CreatedBy = 1, ClassIdList = new[] { new { ClassId, SectionId } }
                }));
                // Single assumes this School's branch holds exactly one examination, so calling
                // Exam a second time on the same School throws here.
                return (int)Exams().Single()["ExamId"];
            }

            public JArray Exams()
            {
                return List(Api.Ok("GetExaminationNew", Body("objReportCardTestTypeBO", new { Action = "Get", BranchId, SchoolId, Session })));
            }

            /// <summary>Adds a scholastic tool for the class; answers the operation's result.</summary>
            public JToken AddTool(string name)
            {
                // Answers the raw response through Post, and the callers check its responseCode
                // themselves: Tool expects 1, and the duplicate test expects 0. The tool is tied
                // to the class both by name in ClassNameList and by id in ClassIdList.
                return Api.Post("AddExamToolNewSchl", Body("objReportCardTestTypeBO", new
                {
                    Action = "Insert", Session, CreatedBy = 1, ExamToolNameListMulti = new[] { name },
                    ClassNameList = new[] { new { ClassName = "Class VII" } }, ClassIdList = new[] { new { ClassId, BranchId, SchoolId } }
                }));
            }

            public int Tool(string name)
            {
                Assert.Equal("1", (string)AddTool(name)["responseCode"]);
                // Tools are listed per branch and school, and the one just added is picked by its
                // name; Single throws if that name is missing or repeated.
                JArray tools = List(Api.Ok("GetExaminationToolNew", Body("objReportCardTestTypeBO", new { Action = "getexamtools", BranchId, SchoolId })));
                return (int)tools.Single(t => (string)t["ExamToolName"] == name)["ExamToolId"];
            }

            public void Assign(int examId, int toolId)
            {
                // One row ties the exam, subject and tool in this class; the assignment id it
                // creates is read back through Assigned.
                Api.Ok("AssignToolsSubjectWiseNew", Body("objReportCardTestTypeBO", new
                {
                    Action = "Insert", CreatedBy = 1,
                    ExamSubjectToolList = new[] { new { SchoolId, BranchId, ClassId, ExamId = examId, SubjectId, ExamToolId = toolId } }
                }));
            }

            public JToken Assigned(int examId)
            {
                // Answers the raw response, because after an unassign the caller checks its
                // message instead of expecting success.
                return Api.Post("GetAssignedToolsNew", Body("objReportCardTestTypeBO", new { Action = "Get", ExamId = examId, ClassId, BranchId, SchoolId }));
            }

            public JToken Unassign(int examId, int assignExamToolId)
            {
                // Removes the assignment by AssignExamToolId and answers the raw response, so a
                // repeated attempt's message can be checked.
                return Api.Post("UnAssignToolsNew", Body("objReportCardTestTypeBO", new
                {
                    Action = "Delete",
                    DeleteToolsList = new[] { new { SchoolId, BranchId, Session, ClassId, ExamId = examId, SubjectId, AssignExamToolId = assignExamToolId } }
                }));
            }

            public void SaveMarks(int examId, int toolId, int assignExamToolId, params object[] studentMarks)
            {
                // studentMarks alternates a student id and a mark string, read as pairs. For
                // example, (Student1, "72", Student2, "88") gives two rows, for i = 0 and 1. A
                // trailing odd value is dropped by the integer halving, and a pair of the wrong
                // types throws on the cast. The fixed AcademicSubjectID 5 and AcadmicSemesterNo 2
                // are what the marks test reads back.
                var marks = Enumerable.Range(0, studentMarks.Length / 2).Select(i => new
                {
                    StudentId = (int)studentMarks[2 * i], MarksObtain = (string)studentMarks[2 * i + 1], ClassId, SectionId, SubjectId, ExamId = examId,
                    ExamToolId = toolId, AssignExamToolId = assignExamToolId, Session, BranchId, CreatedBy = 1, ExamType = "Regular",
                    AcademicSubjectID = 5, AcadmicSemesterNo = 2
                });
                Api.Ok("SaveScholasticMarksDetailsNew", Body("objscholasticMasterBO", new { ScholasticMarksList = marks }));
            }

            public JToken MarksEntry(int examId, int toolId)
            {
                // Reads the marks-entry sheet of one exam tool for this class, section and
                // subject; its Action carries the same Regular string the marks were saved with as
                // ExamType.
                return Api.Ok("GetScholasticDetailsForMarksEntryWithParticularExamToolNew", Body("objscholasticMasterBO", new
                {
                    Action = "Regular", SchoolId, BranchId, Session, ClassId, SectionId, SubjectId, ExamId = examId, ExamToolId = toolId
                }))["responseObject"][0];
            }
        }

        static string Body(string parameter, object value)
        {
            // JObject.FromObject takes the anonymous object's property names as they stand, so
            // shorthand members such as Session become JSON fields named after the variable.
            return new JObject { [parameter] = JObject.FromObject(value) }.ToString();
        }

        static JArray List(JToken result)
        {
            // Report-card responses put their rows in ReportCardTestTypeList of the first
            // responseObject entry.
            return (JArray)result["responseObject"][0]["ReportCardTestTypeList"];
        }

        [Fact]
        public void CreatedExaminationIsListedWithItsClassAndDates()
        {
            School s = new School();
            s.Exam();
            JToken exam = s.Exams().Single();
            Assert.Equal("Half Yearly " + s.U, (string)exam["ExamName"]);
            Assert.Equal(s.ClassId, (int)exam["ClassId"]);
            Assert.Equal("A", (string)exam["SectionName"]);
            // The start date was posted year-first with dashes, yet it is expected back in the
            // same day-first slashed form as the end date.
            Assert.Equal("01/10/2024", (string)exam["ReappearFormStart"]);
            Assert.Equal("05/10/2024", (string)exam["ReappearFormEnd"]);
        }

        [Fact]
        public void ToolAssignedToSubjectIsListedForTheExam()
        {
            School s = new School();
            int exam = s.Exam(), tool = s.Tool("Written " + s.U);
            s.Assign(exam, tool);
            JToken row = List(s.Assigned(exam)).Single();
            Assert.Equal(s.SubjectId, (int)row["SubjectId"]);
            // ToolsList carries tool names rather than ids; with one tool assigned it is just that
            // name.
            Assert.Equal("Written " + s.U, (string)row["ToolsList"]);
        }

        [Fact]
        public void ToolNameTheClassAlreadyHasIsRefused()
        {
            School s = new School();
            s.Tool("Oral " + s.U);
            // Adding the same name a second time for the same class must come back with
            // responseCode 0 and a message quoting the name.
            JToken again = s.AddTool("Oral " + s.U);
            Assert.Equal("0", (string)again["responseCode"]);
            Assert.Equal("Failed for 'Oral " + s.U + "': Tool already exists", (string)again["responseMessage"]);
        }

        [Fact]
        public void UnassignedToolLeavesTheAssignmentListEmpty()
        {
            School s = new School();
            int exam = s.Exam();
            s.Assign(exam, s.Tool("Written " + s.U));
            int assigned = (int)List(s.Assigned(exam)).Single()["AssignExamToolId"];

            // The unassign succeeds once. The assignment list then answers Record not found with
            // an empty list, and a second unassign of the same id reports that no assigned tool
            // was found.
            Assert.Equal("1", (string)s.Unassign(exam, assigned)["responseCode"]);
            JToken after = s.Assigned(exam);
            Assert.Equal("Record not found", (string)after["responseMessage"]);
            Assert.Empty(List(after));
            Assert.Equal("No assigned tool found", (string)s.Unassign(exam, assigned)["responseMessage"]);
        }

        [Fact]
        public void MarksOfTwoStudentsAreSavedAndSavingAgainReplacesThem()
        {
            School s = new School();
            int exam = s.Exam(), tool = s.Tool("Written " + s.U);
            s.Assign(exam, tool);
            int assigned = (int)List(s.Assigned(exam)).Single()["AssignExamToolId"];

            // The first save writes 72 and 88. The second sends only Student1 with 75, so the
            // sheet must show 75 in place of 72 while Student2 keeps 88, listed Student1 first.
            s.SaveMarks(exam, tool, assigned, s.Student1, "72", s.Student2, "88");
            s.SaveMarks(exam, tool, assigned, s.Student1, "75");
            JArray students = (JArray)s.MarksEntry(exam, tool)["ScholasticStudentsMarksList"];
            Assert.Equal(new[] { "75", "88" }, students.Select(m => (string)m["MarksObtain"]));
            Assert.All(students, m => Assert.Equal(5, (int)m["AcademicSubjectID"]));
            Assert.All(students, m => Assert.Equal(2, (int)m["AcadmicSemesterNo"]));
        }

        [Fact]
        public void ReportCardResultsAreReadWithTheirRanks()
        {
            School s = new School();
            int exam = s.Exam();
            // Builds one RankList row per student, with every id as a string, the marks doubling
            // as the percentage, and attendance given as a fraction.
            Func<int, string, string, object> result = (student, marks, attendance) => new
            {
                BranchId = s.BranchId.ToString(), ClassId = s.ClassId.ToString(), SectionId = s.SectionId.ToString(), ExamId = exam.ToString(),
                StudentId = student.ToString(), Percentage = marks, Marks = marks, Term = "Term 1", Attendance = attendance
            };
            // One subject-mark row per student for ReportCardResultList, keyed by subject as well
            // as student.
            Func<int, string, object> detail = (student, marks) => new
            {
                BranchId = s.BranchId.ToString(), ClassId = s.ClassId.ToString(), SectionId = s.SectionId.ToString(), ExamId = exam.ToString(),
                SubjectId = s.SubjectId.ToString(), StudentId = student.ToString(), MarksObtain = marks, Term = "Term 1"
            };
            Api.Ok("StudentReportCardResults", Body("objSaveRankBO", new
            {
                CreatedBy = 1,
                RankList = new[] { result(s.Student1, "72", "190/200"), result(s.Student2, "88", "180/200") },
                ReportCardResultList = new[] { detail(s.Student1, "72"), detail(s.Student2, "88") }
            }));

            // Toppers are read per branch, class, section and term. Student2's 88 outranks
            // Student1's 72, so Student2 holds position 1. The attendance fractions give
            // percentages, 190/200 as 95 and 180/200 as 90, listed highest first. The subject list
            // ranks the same two by their subject marks.
            JToken ranks = Api.Ok("ClassWiseTopper", Body("obj", new { s.BranchId, s.ClassId, s.SectionId, Term = "Term 1" }))["responseObject"][0];
            Assert.Equal(new[] { "Binu " + s.U + " 1 88", "Asha " + s.U + " 2 72" },
                ranks["ClassWiseTopperLists"].Select(r => r["StudentName"] + " " + r["Position"] + " " + (decimal)r["Percentage"]));
            Assert.Equal(new[] { "Asha " + s.U + " 95", "Binu " + s.U + " 90" },
                ranks["AttendanceTopperLists"].Select(r => r["StudentName"] + " " + (decimal)r["AttendancePercentage"]));
            Assert.Equal(new[] { s.SubjectId + " " + s.Student2 + " 1", s.SubjectId + " " + s.Student1 + " 2" },
                ranks["SubjectWiseTopperLists"].Select(r => r["SubjectId"] + " " + r["StudentId"] + " " + r["Position"]));
        }
    }
}
