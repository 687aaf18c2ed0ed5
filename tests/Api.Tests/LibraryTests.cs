/*
 * Drives the API's library, call-wise reference, staff evaluation and student event operations
 * over HTTP the way the web UI posts them, through Api.Post and Api.Ok, and uses Api.Sql only for
 * rows that no operation writes. Each test draws its own random branch id from NewBranch and a
 * fresh Guid name, so its rows and titles can't be confused with those of other tests or earlier
 * runs. Within a test the order matters: setup rows first, then the operation under test, then a
 * read-back whose fields are compared.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>The library's books and issues, the enquiry bot's call-wise references and staff evaluation, and a
    /// student's events, posted as the web UI does. Each test works in a branch of its own.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// Shared by every test; Random isn't safe for concurrent use, so each draw happens under
        /// its lock.
        /// </summary>
        static readonly Random Ids = new Random();

        /// <summary>
        /// Draws from 100000 up to 1999999999, since the upper bound of Next is exclusive.
        /// </summary>
        static int NewBranch() { lock (Ids) return Ids.Next(100000, 2000000000); }

        static int NewStudent(int branchId, string name)
        {
            // The admission number takes the first 8 characters of name, so a shorter name makes
            // Substring throw; callers pass a 32-character Guid. The INSERT yields no result set,
            // so ExecuteScalar gets the id from the SELECT, and Convert turns MySQL's unsigned
            // value into an int.
            return Convert.ToInt32(Api.Sql("INSERT INTO StudentMaster (SchoolId, BranchId, StudentName, AdmissionNo, FatherName) " +
                "VALUES (1, @p0, @p1, @p2, 'Father'); SELECT LAST_INSERT_ID();", branchId, name, "ADM-" + name.Substring(0, 8)));
        }

        static int NewStaff(int branchId, string name)
        {
            // StaffCategoryId 3 is the CategoryId that the evaluation test later lists staff by.
            return Convert.ToInt32(Api.Sql("INSERT INTO StaffMaster (SchoolId, BranchId, StaffName, StaffCategoryId, DesignationName) " +
                "VALUES (1, @p0, @p1, 3, 'Teacher'); SELECT LAST_INSERT_ID();", branchId, name));
        }

        /// <summary>The rows the library operations answer as JSON text in responseObject[0].dtasstring.</summary>
        static JArray Rows(JToken result) { return JArray.Parse((string)result["responseObject"][0]["dtasstring"]); }

        static JArray AddBooks(int branchId, params string[] titles)
        {
            // Each title doubles as its accession number, so BookByAccession can find a book by
            // title; authors are numbered by position, e.g. "Author 0" for the first.
            JArray books = new JArray(titles.Select((t, i) => new JObject { ["Title"] = t, ["Author"] = "Author " + i, ["AccessionNo"] = t }));
            // The answer's rows are the inserted books with their new BookId, in the order the
            // titles were given.
            return Rows(Api.Ok("usp_SaveBookMaster", new JObject { ["bookMaster"] = new JObject { ["Action"] = "insert",
                ["BranchId"] = branchId, ["BookSchoolId"] = 1, ["InsertedUserID"] = 5, ["AddBook"] = books } }.ToString()));
        }

        static JToken IssueReturn(string action, int branchId, int studentId, int bookId)
        {
            // Uses Post rather than Ok so callers can assert a "0" responseCode; the due date is
            // dd-MM-yyyy, which is why it reads back as 2030-01-20.
            return Api.Post("BookIssueReturnToStudent", new JObject { ["bookIssueReturn"] = new JObject { ["Action"] = action,
                ["BookIDs"] = bookId.ToString(), ["StudentID"] = studentId, ["ActionID"] = 1, ["DueDate"] = "20-01-2030",
                ["CreatedBy"] = 5, ["BookIssueBranchId"] = branchId, ["BookIssueSchoolId"] = 1 } }.ToString());
        }

        static JToken BookByAccession(int branchId, string accessionNo)
        {
            // Single throws unless exactly one row matches, which the Guid-based accession numbers
            // ensure.
            return Rows(Api.Ok("GetBookByAccessionNumber", new JObject { ["objbook1"] = new JObject {
                ["AccessionNo"] = accessionNo, ["BranchId"] = branchId } }.ToString())).Single();
        }

        [Fact]
        public void TwoBooksAreAddedAndListed()
        {
            int branchId = NewBranch();
            string name = Guid.NewGuid().ToString("N");
            Assert.Equal(2, AddBooks(branchId, "A" + name, "B" + name).Count);

            JArray listed = Rows(Api.Ok("USP_GetLibraryBookRecord", "{\"objbook1\":{\"Action\":\"books\",\"BranchId\":" + branchId + "}}"));
            // "A..." sorts before "B..." and was also inserted first, so this holds whether the
            // list is ordered by title or by insertion.
            Assert.Equal(new[] { "A" + name, "B" + name }, listed.Select(b => (string)b["Title"]));
            Assert.All(listed, b => Assert.Equal("Available", (string)b["BookStatus"]));
        }

        [Fact]
        public void BookIsIssuedToAStudentAndReturnedWithItsIssueStatus()
        {
            int branchId = NewBranch();
            string name = Guid.NewGuid().ToString("N");
            int studentId = NewStudent(branchId, name);
            // Both books share the Guid name; only the first, "I" + name, is issued below.
            int bookId = (int)AddBooks(branchId, "I" + name, "J" + name)[0]["BookId"];

            JToken issued = IssueReturn("Issue", branchId, studentId, bookId);
            Assert.Equal("1", (string)issued["responseCode"]);
            // The issue answer holds exactly one row, for the one id sent in BookIDs.
            Assert.Equal(bookId, (int)issued["responseObject"].Single()["BookID"]);
            JToken book = BookByAccession(branchId, "I" + name);
            Assert.Equal("Issued", (string)book["BookStatus"]);
            Assert.Equal(studentId, (int)book["IssuedToStudentId"]);
            // The second book staying Available shows that only the books listed in BookIDs change
            // status.
            Assert.Equal("Available", (string)BookByAccession(branchId, "J" + name)["BookStatus"]);

            Assert.Equal("1", (string)IssueReturn("Return", branchId, studentId, bookId)["responseCode"]);
            Assert.Equal("Available", (string)BookByAccession(branchId, "I" + name)["BookStatus"]);
            // After issue and return the student has exactly one summary row, marked Returned
            // rather than a second row for the return.
            JToken issue = Rows(Api.Ok("USP_GetStudentBookIssueSummary", "{\"objbook1\":{\"StudentId\":" + studentId +
                ",\"BranchId\":" + branchId + "}}")).Single();
            Assert.Equal(new[] { "I" + name, "Returned", "2030-01-20" },
                new[] { (string)issue["Title"], (string)issue["IssueStatus"], ((DateTime)issue["DueDate"]).ToString("yyyy-MM-dd") });
        }

        [Fact]
        public void IssueWithAnUnknownActionAnswersZeroAndLeavesTheBookAvailable()
        {
            int branchId = NewBranch();
            string name = Guid.NewGuid().ToString("N");
            int bookId = (int)AddBooks(branchId, "U" + name)[0]["BookId"];
            // "Lend" is neither Issue nor Return, so the operation answers "0" and no status
            // changes.
            Assert.Equal("0", (string)IssueReturn("Lend", branchId, NewStudent(branchId, name), bookId)["responseCode"]);
            Assert.Equal("Available", (string)BookByAccession(branchId, "U" + name)["BookStatus"]);
        }

        static int SaveLookup(string operation, string parameter, string nameField, string idField, int branchId, string name)
        {
            JToken saved = Api.Ok(operation, new JObject { [parameter] = new JObject { ["Action"] = "save", ["BranchId"] = branchId,
                ["SchoolId"] = 1, [nameField] = name, ["CreatedBy"] = 5 } }.ToString());
            // The save answer may hold several rows, so the new one is picked by its name; its id
            // field gives the key.
            return (int)saved["responseObject"].Single(o => (string)o[nameField] == name)[idField];
        }

        [Fact]
        public void CallWiseReferenceIsSavedAndReadBack()
        {
            int branchId = NewBranch();
            string name = Guid.NewGuid().ToString("N");
            int topicId = SaveLookup("AddUpdateGetCallWiseTopicList", "objTopicListBO", "TopicName", "TopicId", branchId, "Fees " + name);
            // Names like "Answered" are not unique across runs, but the fresh branch leaves only
            // this one.
            int statusId = SaveLookup("AddUpdateGetCallWiseCallStauslist", "objCallStatusBO", "CallStatus", "CallStatusId", branchId, "Answered");
            int priorityId = SaveLookup("AddUpdateGetCallWisePriorityList", "objPriorityListBO", "PriorityName", "PriorityId", branchId, "High");
            JToken topics = Api.Ok("AddUpdateGetCallWiseTopicList", "{\"objTopicListBO\":{\"Action\":\"get\",\"BranchId\":" + branchId + ",\"SchoolId\":1}}");
            Assert.Equal("Fees " + name, (string)topics["responseObject"].Single()["TopicName"]);

            // The call itself is written by AddUpdateGetCallWiseRefrance, which no operation of the API calls.
            int studentId = NewStudent(branchId, name);
            // The row's Topic column is 'Fees', yet the expected TopicName is the saved "Fees " +
            // name, so the read must resolve it through TopicId.
            Api.Sql("INSERT INTO CallWiseRefrance (BranchId, StudentId, TopicId, CallStatusId, PriorityId, Topic, CallRemarks, Status, CreatedBy) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, 'Fees', 'Asked about fees', 'Open', 5)", branchId, studentId, topicId, statusId, priorityId);
            // Dates are dd-MM-yyyy; the span from 2000 to 2099 covers whatever date the row was
            // inserted on.
            JToken call = Api.Ok("GetCallWiseRefrance", "{\"objCallWiseRefranceBO\":{\"BranchId\":" + branchId +
                ",\"FromDate\":\"01-01-2000\",\"ToDate\":\"31-12-2099\"}}")["responseObject"].Single();
            Assert.Equal(new[] { name, "Fees " + name, "Answered", "High", "Asked about fees" }, new[] { (string)call["StudentName"],
                (string)call["TopicName"], (string)call["CallStatus"], (string)call["PriorityName"], (string)call["CallRemarks"] });
        }

        [Fact]
        public void RemovedTopicLeavesTheList()
        {
            int branchId = NewBranch();
            int topicId = SaveLookup("AddUpdateGetCallWiseTopicList", "objTopicListBO", "TopicName", "TopicId", branchId, "Gone");
            // Post is used for the remove, and the responseCode is then checked by hand.
            JToken left = Api.Post("AddUpdateGetCallWiseTopicList", "{\"objTopicListBO\":{\"Action\":\"remove\",\"BranchId\":" + branchId +
                ",\"SchoolId\":1,\"TopicId\":" + topicId + "}}");
            Assert.Equal("1", (string)left["responseCode"]);
            // The answer is the branch's remaining topics, empty once its only topic is gone.
            Assert.Empty(left["responseObject"]);
        }

        [Fact]
        public void EvaluationCriteriaAndGradeAreSavedAndBoundForAStaffMember()
        {
            int branchId = NewBranch();
            string name = Guid.NewGuid().ToString("N");
            JToken criteria = Api.Ok("AddUpdateGetEvaluationCreteria", new JObject { ["objEvaluationFormBO"] = new JObject { ["Action"] = "save",
                ["BranchId"] = branchId, ["SchoolId"] = 1, ["CriteriaName"] = "Punctuality", ["DisplayOrder"] = 1, ["CreatedBy"] = 5 } }.ToString());
            int criteriaId = (int)criteria["responseObject"].Single()["CriteriaId"];
            JToken grade = Api.Ok("AddUpdateGetEvaluationGrade", new JObject { ["objEvaluationFormBO"] = new JObject { ["Action"] = "save",
                ["BranchId"] = branchId, ["SchoolId"] = 1, ["GradeName"] = "Excellent", ["GradeCode"] = "A", ["Marks"] = 5, ["CreatedBy"] = 5 } }.ToString());
            int gradeId = (int)grade["responseObject"].Single()["GradeId"];

            // AddUpdateStaffEvaluation saves the grades through its own SqlConnection (SQL Server only).
            int staffId = NewStaff(branchId, name);
            // Duration 7 is arbitrary but must match the DurationId that the two reads below pass.
            Api.Sql("INSERT INTO StaffEvaluationDetail (StaffId, CriteriaId, GradeId, Remarks, EvaluationDurationId, DecisionId, BranchId, SchoolId) " +
                "VALUES (@p0, @p1, @p2, 'On time', 7, 0, @p3, 1)", staffId, criteriaId, gradeId, branchId);
            JToken bound = Api.Ok("BindStaffEvaluationCriteriaAndGrade", "{\"objEvaluationFormBO\":{\"StaffId\":" + staffId +
                ",\"DurationId\":7}}")["responseObject"].Single();
            // The bound row must carry the same criteria, grade and duration that were inserted.
            Assert.Equal(new[] { criteriaId, gradeId, 7 }, new[] { (int)bound["CriteriaId"], (int)bound["GradeId"], (int)bound["DurationId"] });
            JToken staff = Api.Ok("StaffDetalsForEvaluationForm", "{\"objEvaluationFormBO\":{\"BranchId\":" + branchId +
                ",\"CategoryId\":3,\"DurationId\":7}}")["responseObject"].Single();
            // With one criterion graded by the single grade worth 5 marks, the expected Count is
            // "1", Marks "5" and Percentage "100.00", all read as strings.
            Assert.Equal(new[] { name, "1", "5", "100.00" }, new[] { (string)staff["StaffName"], (string)staff["Count"],
                (string)staff["Marks"], (string)staff["Percentage"] });
        }

        [Fact]
        public void EvaluationWindowIsListedWithItsUpdateDate()
        {
            int branchId = NewBranch();
            // Window dates go in as dd-MM-yyyy, and CreatedBy is sent as a string here, unlike the
            // other operations.
            JToken saved = Api.Ok("AddUpdateGetEvaluationWindow", new JObject { ["objEvaluationFormBO"] = new JObject { ["Action"] = "save",
                ["BranchId"] = branchId, ["EvaluationWindow"] = "Term 1", ["EvaluationWindowStart"] = "01-04-2025",
                ["EvaluationWindowEnd"] = "30-09-2025", ["WindowStatus"] = "Open", ["CreatedBy"] = "5" } }.ToString())["responseObject"].Single();
            // A window that was never updated answers an empty UpdatedOn.
            Assert.Equal("", (string)saved["UpdatedOn"]);
            // The update reuses the saved Id and moves only the end date, from 30-09-2025 to
            // 31-10-2025; the answer lists the updated row.
            JToken listed = Api.Ok("AddUpdateGetEvaluationWindow", new JObject { ["objEvaluationFormBO"] = new JObject { ["Action"] = "update",
                ["Id"] = saved["Id"], ["BranchId"] = branchId, ["EvaluationWindow"] = "Term 1", ["EvaluationWindowStart"] = "01-04-2025",
                ["EvaluationWindowEnd"] = "31-10-2025", ["WindowStatus"] = "Open", ["CreatedBy"] = "5" } }.ToString())["responseObject"].Single();
            Assert.Equal("31-10-2025", (string)listed["EvaluationWindowEnd"]);
            // UpdatedOn only has to parse as a date in the current culture, because its value
            // depends on when the test runs.
            Assert.True(DateTime.TryParse((string)listed["UpdatedOn"], out _), (string)listed["UpdatedOn"]);
        }

        [Fact]
        public void EventSentToAStudentIsReadWithTheStudentsResult()
        {
            int branchId = NewBranch();
            string name = Guid.NewGuid().ToString("N");
            int studentId = NewStudent(branchId, name);
            // The event, its message and the result are written by EventMaster methods that no operation of the API calls.
            int eventId = Convert.ToInt32(Api.Sql("INSERT INTO EventMaster (BranchId, EventName, FromDate, ToDate, Location) " +
                "VALUES (@p0, @p1, '2025-01-10', '2025-01-11', 'Ground'); SELECT LAST_INSERT_ID();", branchId, "Sports " + name));
            // Both statements share @p0 and @p1, so the sent message and the result point at the
            // same event and student.
            Api.Sql("INSERT INTO EventSentToStudent (EventId, StudentId, Title, SentMessageTemplate) VALUES (@p0, @p1, 'Sports Day', 'Come'); " +
                "INSERT INTO EventStudentResult (EventId, StudentId, Position) VALUES (@p0, @p1, 'First')", eventId, studentId);

            // StudentId is sent as a JSON string, not a number.
            JToken result = Api.Ok("GetEventDetailStudent", "{\"objGetEventDetailRegistration\":{\"BranchId\":" + branchId +
                ",\"StudentId\":\"" + studentId + "\"}}");
            // The answer nests the events under one outer row, whose EventStudentList must hold
            // just this event.
            JToken ev = result["responseObject"].Single()["EventStudentList"].Single();
            // FromDate was stored as 2025-01-10 and is expected back as dd-MM-yyyy; OverAllResult
            // joins the student's name and position, e.g. name + ": First".
            Assert.Equal(new[] { "Sports " + name, "10-01-2025", "Ground", "First", name + ": First" }, new[] { (string)ev["EventName"],
                (string)ev["FromDate"], (string)ev["EventLocation"], (string)ev["StudentResult"], (string)ev["OverAllResult"] });
        }
    }
}
