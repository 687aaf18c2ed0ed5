using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>The online exam: an exam's modules and questions, a student taking them, checking and results, as the web UI and the app post them.</summary>
    public class OnlineExamTests
    {
        /// <summary>A class, a subject, their assignment and a student of the class (masters no operation of this group writes); answers the assignment's id.</summary>
        static int NewClassSubject(string name, out int studentId)
        {
            object classId = Api.Sql("INSERT INTO ClassMaster (ClassName) VALUES (@p0); SELECT LAST_INSERT_ID();", "Class " + name);
            object subjectId = Api.Sql("INSERT INTO SubjectMaster (SubjectName) VALUES (@p0); SELECT LAST_INSERT_ID();", "Subject " + name);
            studentId = Convert.ToInt32(Api.Sql("INSERT INTO StudentMaster (StudentName, ClassId, EnrollmentNo) VALUES (@p0, @p1, @p2); SELECT LAST_INSERT_ID();",
                "Student " + name, classId, "EN-" + name.Substring(0, 8)));
            return Convert.ToInt32(Api.Sql("INSERT INTO ClassSubjectAssignment (ClassId, SubjectId) VALUES (@p0, @p1); SELECT LAST_INSERT_ID();", classId, subjectId));
        }

        /// <summary>An exam of today for a new class subject, with one module (ModuleType 2: subjective) and the class's student enrolled; answers the module's id.</summary>
        static int NewModule(string name, int moduleType, int questionMark, out int studentId, int negativePercentage = 0)
        {
            int classSubjectId = NewClassSubject(name, out studentId);
            JToken exam = Api.Ok("SaveUpdateExam", new JObject { ["objExam"] = new JObject { ["ExamName"] = "Exam " + name,
                ["ClassSubjectId"] = classSubjectId, ["StartDate"] = DateTime.Today.ToString("dd-MM-yyyy"), ["InsertedUserID"] = 5 } }.ToString());
            int examId = (int)exam["responseObject"][0]["ExamId"];
            Api.Ok("SaveUpdateModule", new JObject { ["objModule"] = new JObject { ["ModuleTitle"] = "Module " + name, ["ExamID"] = examId,
                ["ModuleType"] = moduleType, ["QuestionMark"] = questionMark, ["IsNegativeMarking"] = negativePercentage > 0 ? 1 : 0,
                ["NegativeMarkingPercentage"] = negativePercentage, ["InsertedUserID"] = 5 } }.ToString());
            Api.Ok("EnrollUnEnrollStudentToExam", new JObject { ["objExam"] = new JObject { ["Action"] = "ENROLL", ["ExamId"] = examId,
                ["StudentIdList"] = studentId.ToString(), ["InsertedUserID"] = 5 } }.ToString());
            return (int)Api.Ok("GetDeleteModuleList", "{\"objQuestionare\":{\"ExamId\":" + examId + "}}")["responseObject"].Single()["ModuleID"];
        }

        /// <summary>Multiple-choice questions (options 1 to 4) with their correct option numbers.</summary>
        static void AddQuestions(int moduleId, params string[] correctOptions)
        {
            for (int i = 0; i < correctOptions.Length; i++)
                Api.Ok("SaveUpdateQuestionare", new JObject { ["objQuestionare"] = new JObject { ["ModuleID"] = moduleId,
                    ["Question"] = "Question " + (i + 1), ["AnswerOption1"] = "one", ["AnswerOption2"] = "two", ["AnswerOption3"] = "three",
                    ["AnswerOption4"] = "four", ["CorrectOption"] = correctOptions[i], ["InsertedUserID"] = 5 } }.ToString());
        }

        static JToken Read(string operation, int moduleId, int studentId, int questionNumber)
        {
            return Api.Post(operation, "{\"exam1\":{\"moduleID\":" + moduleId + ",\"studentID\":" + studentId + ",\"questionNumber\":" + questionNumber + "}}");
        }

        static void Answer(int studentId, JToken question, string answer)
        {
            Api.Ok("SaveQuestionAnswer", new JObject { ["objQuestion"] = new JObject { ["Enrollment"] = studentId,
                ["QuestionID"] = question["QuestionID"], ["Answer"] = answer, ["TimeConsumedInSeconds"] = 20, ["CreatedBy"] = studentId } }.ToString());
        }

        static void Complete(int moduleId, int studentId)
        {
            Api.Ok("InsertModuleCompletion", "{\"objModule\":{\"StudentID\":\"" + studentId + "\",\"ModuleId\":" + moduleId + "}}");
        }

        static JToken Result(int moduleId, int studentId)
        {
            return Api.Ok("GetExamResult", "{\"objExamResult\":{\"StudentID\":" + studentId + ",\"ModuleId\":" + moduleId + "}}")["responseObject"].Single();
        }

        [Fact]
        public void StudentAnswersOneQuestionSkipsTheOtherAndReadsTheResult()
        {
            string name = Guid.NewGuid().ToString("N");
            int moduleId = NewModule(name, 1, 2, out int studentId);
            AddQuestions(moduleId, "2", "3");

            JToken first = Read("GetQuestionares", moduleId, studentId, 1);
            Assert.Equal(new[] { "Question 1", "1", "2" }, new[] { (string)first["Question"], (string)first["QuestionStatus"], (string)first["TotalQuestion"] });
            Answer(studentId, first, "2");
            JToken second = Read("GetQuestionares", moduleId, studentId, 2);
            Assert.Equal("Question 2", (string)second["Question"]);
            Answer(studentId, second, null);
            Complete(moduleId, studentId);

            JToken result = Result(moduleId, studentId);
            Assert.Equal(new[] { 2, 1, 1, 1, 0, 2 }, new[] { "TotalQuestion", "AttempedQuestion", "SkippedQuestion", "RightQuestion",
                "WrongQuestion", "Score" }.Select(f => (int)result[f]));
        }

        [Fact]
        public void QuestionReadPastTheEndAnswersComplete()
        {
            string name = Guid.NewGuid().ToString("N");
            int moduleId = NewModule(name, 1, 1, out int studentId);
            AddQuestions(moduleId, "1", "4");

            Answer(studentId, Read("GetQuestionares", moduleId, studentId, 1), "1");
            Answer(studentId, Read("GetQuestionares", moduleId, studentId, 2), "2");
            Assert.Equal("Complete", (string)Read("GetQuestionares", moduleId, studentId, 3)["Message"]);
        }

        [Fact]
        public void CheckedSubjectiveAnswerGivesItsMarks()
        {
            string name = Guid.NewGuid().ToString("N");
            int moduleId = NewModule(name, 2, 0, out int studentId);
            Api.Ok("SaveUpdateQuestionareSubjective", new JObject { ["objQuestionare"] = new JObject { ["ModuleID"] = moduleId,
                ["Question"] = "Explain gravity", ["QuestionMark"] = 5, ["InsertedUserID"] = 5 } }.ToString());
            JToken question = Read("GetQuestionaresSubjective", moduleId, studentId, 1);
            Answer(studentId, question, "Things fall down");
            Complete(moduleId, studentId);

            string checking = "{\"objRequestStudentExamModulewise\":{\"ModuleId\":" + moduleId + "}}";
            Assert.Equal(studentId, (int)Api.Ok("GetStudentListExamModuleWiseForChecking", checking)["responseObject"].Single()["StudentId"]);
            Api.Ok("CheckModuleQuestion", new JObject { ["objRequestStudentExamModulewise"] = new JObject { ["InsertedUserID"] = 5,
                ["lstExcel"] = new JArray(new JObject { ["QuestionId"] = question["QuestionID"], ["QuestionMark"] = 4, ["StudentId"] = studentId,
                    ["CheckerComment"] = "Good" }) } }.ToString());

            JToken answer = Api.Ok("GetModuleResultDetailSubjective", "{\"objRequestExamResultDetailSubjective\":{\"StudentID\":" + studentId
                + ",\"ModuleId\":" + moduleId + "}}")["responseObject"].Single();
            Assert.Equal(new[] { "Things fall down", "5", "4", "Good" }, new[] { (string)answer["MySelectedAnswer"], (string)answer["QuestionMark"],
                (string)answer["QuestionObtainMark"], (string)answer["CheckerComment"] });
            JToken marks = Api.Ok("GetModulewiseResultForTeacher", "{\"objRequestExamMarksResult\":{\"ModuleId\":" + moduleId + "}}")["responseObject"].Single();
            Assert.Equal(new[] { 4, 5 }, new[] { (int)marks["ScoreMarks"], (int)marks["TotalMark"] });
        }

        [Fact]
        public void NegativeMarkingTakesItsShareOfAWrongAnswersMarks()
        {
            string name = Guid.NewGuid().ToString("N");
            int moduleId = NewModule(name, 1, 4, out int studentId, 50);
            AddQuestions(moduleId, "1", "1");
            Answer(studentId, Read("GetQuestionares", moduleId, studentId, 1), "1");
            Answer(studentId, Read("GetQuestionares", moduleId, studentId, 2), "3");

            JToken result = Result(moduleId, studentId);
            Assert.Equal(new[] { 1, 1, 2 }, new[] { (int)result["RightQuestion"], (int)result["WrongQuestion"], (int)result["Score"] });
        }

        [Fact]
        public void CompletedModuleLeavesTheAttemptListUntilTheExamIsReset()
        {
            string name = Guid.NewGuid().ToString("N");
            int moduleId = NewModule(name, 1, 1, out int studentId);
            AddQuestions(moduleId, "1");
            int examId = (int)Api.Ok("GetModuleDetails", "{\"moduleID\":" + moduleId + ",\"Key\":\"\"}")["responseObject"].Single()["ExamID"];
            string attemptable = "{\"objModule\":{\"StudentID\":\"" + studentId + "\",\"ExamID\":" + examId + "}}";
            Answer(studentId, Read("GetQuestionares", moduleId, studentId, 1), "1");
            Complete(moduleId, studentId);
            Assert.Empty(Api.Ok("GetExamModuleForAttemption", attemptable)["responseObject"]);

            Api.Ok("ResetExamStudentwise", "{\"objQuestionare\":{\"StudentID\":" + studentId + ",\"ModuleID\":" + moduleId + ",\"InsertedUserID\":5}}");
            Assert.Equal(moduleId, (int)Api.Ok("GetExamModuleForAttemption", attemptable)["responseObject"].Single()["ModuleId"]);
            Assert.Equal(0, (int)Result(moduleId, studentId)["AttempedQuestion"]);
        }

        [Fact]
        public void QuestionPaperOfASubjectIsReadWithItsDocumentsByTheStudent()
        {
            string name = Guid.NewGuid().ToString("N");
            int classSubjectId = NewClassSubject(name, out int studentId);
            Api.Ok("SaveUpdateQuestionPaper", new JObject { ["objQuestionPaper"] = new JObject { ["QuestionPaperName"] = "Paper " + name,
                ["Year"] = 2023, ["QuestionType"] = "1", ["CommonId"] = classSubjectId, ["InsertedUserID"] = 5,
                ["DocumentList"] = new JArray(new JObject { ["DocumentName"] = "paper.pdf", ["FullPath"] = "/papers/" + name + ".pdf",
                    ["DocumentType"] = "pdf" }) } }.ToString());

            JToken paper = Api.Ok("GetChapterAndDocumentOfSubjectStudent", "{\"objStudentQuestionPaper\":{\"BRID\":" + studentId
                + ",\"ClassSubjectId\":" + classSubjectId + "}}")["responseObject"].Single()["QuestionPaperList"].Single();
            Assert.Equal(new[] { "Paper " + name, "2023", "/papers/" + name + ".pdf" }, new[] { (string)paper["QuestionPaperName"],
                (string)paper["Year"], (string)paper["DocumentList"].Single()["FullPath"] });
        }
    }
}
