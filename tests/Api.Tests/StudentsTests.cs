/*
 * Drives the student intake operations through the web layer: enquiries and their follow-up
 * stages, registrations, conversion to admission and sign-up, plus sibling links between parents.
 * Class, parent and student masters are inserted with raw SQL under the instance's random branch.
 * Request bodies are JSON strings built by concatenation, with User appending the common objCommon
 * block. Tests chain calls in the order the screens do, each later call using an id an earlier one
 * answered. Results are read back by joining several fields into one string and comparing them at
 * once.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Enquiries, registrations, admissions and sibling links (VALRIVEX StudentEnquiry, StudentRegistration,
    /// StudentAdmission, Student; Parent Sibling).</summary>
    public class StudentsTests
    {
        // Each run works in a branch of its own, so its lists hold only its own rows.
        readonly int branch = new Random().Next(100000, 2000000000);
        /// <summary>
        /// Shared objCommon fragment, audit user 1 and Action GET, spliced in after each request
        /// object's closing brace.
        /// </summary>
        const string User = "\"objCommon\":{\"InsertedUserID\":1,\"Action\":\"GET\"}";

        /// <summary>
        /// Creates a class in this branch and answers its id as LAST_INSERT_ID returns it, which is
        /// then spliced into JSON unchanged.
        /// </summary>
        object Class(string name) => Api.Sql("INSERT INTO ClassMaster (BranchId, ClassName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", branch, name);

        /// <summary>
        /// Posts a registration with a fixed father name, a cash payment of 500 and the given
        /// class. The DOB defaults to empty, and Post returns the raw response so a refused
        /// registration can be checked.
        /// </summary>
        JToken Register(object classId, string name, string dob = "") => Api.Post("SaveUpdateStudentRegistration", "{\"objStudentRegistration\":{\"BranchId\":" + branch
            + ",\"StudentName\":\"" + name + "\",\"DOB\":\"" + dob + "\",\"FatherName\":\"Ravi\",\"ClassIdEnquiryFor\":" + classId + ",\"TransactionType\":\"Cash\",\"Amount\":\"500\"}," + User + "}");

        [Fact]
        public void RegisteredStudentIsListedInItsClassAndAMisdatedOneIsRefused()
        {
            object classV = Class("Class V");
            Assert.Equal("1", (string)Register(classV, "Asha")["responseCode"]);
            // A year-first date of birth is refused with responseCode 0 and the date parser's
            // message, while the empty default above saves. Only the first registration should
            // then appear in the class list.
            JToken misdated = Register(classV, "Neel", "2016-02-01");
            Assert.Equal("0 String was not recognized as a valid DateTime.", misdated["responseCode"] + " " + misdated["responseMessage"]);

            // The listing joins in the class name. A single row shows the refused registration
            // left nothing behind.
            JToken list = Api.Ok("GetStudentListforExam", "{\"objStudent\":{\"BranchId\":" + branch + ",\"ClassId\":" + classV + "}}");
            Assert.Equal(new[] { "Asha Ravi Class V" }, list["responseObject"].Select(s => s["StudentName"] + " " + s["FatherName"] + " " + s["ClassName"]));
        }

        [Fact]
        public void EnquiryIsListedOnItsDayAndUnderItsFollowUpsStage()
        {
            object classIV = Class("Class IV");
            // The enquiry's dates use the day-first dash form. Its id comes back as a string and
            // is spliced raw into later bodies.
            string enquiry = (string)Api.Ok("SaveUpdateStudentEnquiry", "{\"objStudentEnquiry\":{\"BranchId\":" + branch + ",\"StudentName\":\"Kavya\",\"ClassIdEnquiryFor\":" + classIV
                + ",\"EnquiryDate\":\"10-06-2024\",\"DOB\":\"01-02-2016\",\"FatherJob\":\"Clerk\"}," + User + "}")["responseObject"][0]["StudentEnquiryMasterId"];

            JToken list = Api.Ok("GetDateWiseStudentEnquiryList", "{\"objStudentEnquiry\":{\"BranchId\":" + branch + ",\"EnquiryDate\":\"10-06-2024\"}}");
            Assert.Equal(new[] { "Kavya Class IV 01-02-2016 Clerk 10-06-2024" }, list["responseObject"].Select(e => e["StudentName"] + " " + e["ClassEnquiryFor"]
                + " " + e["DOB"] + " " + e["FatherJob"] + " " + e["EnquiryDate"]));

            // Saves a lead stage in this branch and takes its id; Single requires the save to
            // answer exactly one row.
            string stage = (string)Api.Ok("AddUpdateGetLeageStageMaster", "{\"objLeadStageBO\":{\"Action\":\"save\",\"BranchId\":" + branch
                + ",\"StageName\":\"Test taken\",\"CreatedBy\":1}}")["responseObject"].Single()["StageId"];
            // Assigns the enquiry to the stage with a next follow-up date, a test date and test
            // marks. The list by stage below must show these, with Done as 1.
            Api.Ok("AddUpdateGetAssignEnquiryFollowup", "{\"objAssignFollowUpBO\":{\"Action\":\"save\",\"BranchId\":" + branch + ",\"StageId\":" + stage
                + ",\"StudentEnquiryId\":" + enquiry + ",\"NextFollowupDate\":\"20-06-2024\",\"TestDate\":\"15-06-2024\",\"TestMarks\":72,\"CreatedBy\":1}}");
            JToken listed = Api.Ok("GetDeleteStudentEnquiryListUpdated", "{\"objStudentEnquiry\":{\"BranchId\":" + branch + ",\"StageId\":" + stage + "}," + User + "}")
                ["responseObject"].Single();
            Assert.Equal("Kavya Test taken 20-06-2024 15-06-2024 72 1", listed["StudentName"] + " " + listed["StageName"] + " " + listed["FollowUpNewDate"] + " "
                + listed["TestDate"] + " " + listed["TestMarks"] + " " + listed["Done"]);
        }

        [Fact]
        public void LinkedParentsSeeEachOthersChildren()
        {
            string parent = "INSERT INTO ParentMaster (BranchId, FatherName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()";
            // Two parents in the same branch, each given one active child below.
            object raviId = Api.Sql(parent, branch, "Ravi"), sunilId = Api.Sql(parent, branch, "Sunil");
            string student = "INSERT INTO StudentMaster (BranchId, StudentName, ParentId, IsActive) VALUES (@p0, @p1, @p2, 1)";
            Api.Sql(student, branch, "Asha", raviId);
            Api.Sql(student, branch, "Mohan", sunilId);

            Api.Ok("SaveParentProfileMapping", "{\"objSiblingBO\":{\"Action\":\"SAVE\",\"ParentId1\":" + raviId + ",\"ParentId2\":" + sunilId
                + ",\"BranchId\":" + branch + ",\"CreatedBy\":1}}");

            // After the two parents are linked as a sibling pair, reading by the first parent must
            // list both children, its own and the other's.
            JToken siblings = Api.Ok("GetSiblingProfileListForApp", "{\"objSiblingBO\":{\"ParentId\":" + raviId + "}}");
            Assert.Equal(new[] { "Asha", "Mohan" }, siblings["responseObject"][0]["StudentList"].Select(s => (string)s["StudentName"]));
        }

        [Fact]
        public void EnquiryIsRegisteredWithItsPaymentThenAdmitted()
        {
            object classV = Class("Class V");
            string enquiry = (string)Api.Ok("SaveUpdateStudentEnquiry", "{\"objStudentEnquiry\":{\"BranchId\":" + branch + ",\"StudentName\":\"Kavya\",\"ClassIdEnquiryFor\":"
                + classV + "}," + User + "}")["responseObject"][0]["StudentEnquiryMasterId"];
            // Converts the enquiry into a registration paid in cash. The registration is then
            // expected with number 1, the amount formatted to two decimals, and IsAdmission still
            // 0.
            Api.Ok("ConvertToRegistration", "{\"objStudentRegistration\":{\"StudentEnquiryMasterId\":" + enquiry + ",\"TransactionType\":\"Cash\",\"Amount\":\"300\"}," + User + "}");

            JToken registration = Api.Ok("GetDeleteStudentRegList", "{\"objStudentRegistration\":{\"BranchId\":" + branch + "}," + User + "}")["responseObject"].Single();
            Assert.Equal("Kavya 1 Cash 300.00 0", registration["StudentName"] + " " + registration["RegistrationNo"] + " " + registration["TransactionType"] + " "
                + registration["Amount"] + " " + registration["IsAdmission"]);

            // The admission number is posted empty, yet the listing later shows 1; the conversion
            // itself answers a null responseObject.
            JToken admission = Api.Ok("ConvertToAdmission", "{\"objStudentRegistration\":{\"StudentEnquiryMasterId\":" + enquiry + ",\"AdmissionNo\":\"\",\"HouseName\":\"Red\"}," + User + "}");
            Assert.Equal(JTokenType.Null, admission["responseObject"].Type);
            // EnrollmentNo is written straight into the table, and the sign-up below is posted
            // with that same value and a new password.
            Api.Sql("UPDATE StudentMaster SET EnrollmentNo = @p0 WHERE StudentEnquiryMasterId = @p1", "EN-" + enquiry, enquiry);
            Api.Ok("SignUpStudent", "{\"PrmAppAccessSession\":{\"EnrollmentNo\":\"EN-" + enquiry + "\",\"NewPassword\":\"pw\",\"MachineId\":\"phone\"}}");
            // Admissions are listed by today's date in day-first dash form. The expected Username
            // is the enrollment number, and Password reads empty, so only the joining space
            // remains.
            JToken admitted = Api.Ok("GetDateWiseStudentAdmissionList", "{\"objStudent\":{\"BranchId\":" + branch + ",\"AdmissionDate\":\""
                + DateTime.Today.ToString("dd-MM-yyyy") + "\"}}")["responseObject"].Single();
            Assert.Equal("Kavya 1 Red", admitted["StudentName"] + " " + admitted["AdmissionNo"] + " " + admitted["HouseName"]);
            Assert.Equal("EN-" + enquiry + " ", admitted["Username"] + " " + admitted["Password"]);
        }

        [Fact]
        public void AdmissionFormIsListedWithTheParentsJobs()
        {
            // The form carries no BranchId; its only tie to this test's branch is the class
            // created there, and the list by branch must still return it.
            Api.Ok("SaveUpdateStudentAdmission", "{\"objStudentAdmission\":{\"StudentName\":\"Farah\",\"ClassIdEnquiryFor\":" + Class("Class II") + ",\"FatherJobId\":3,"
                + "\"MotherJobId\":4,\"Session\":\"2024-25\",\"AdmissionDate\":\"01-04-2024\"}," + User + "}");

            JToken admission = Api.Ok("GetDeleteStudentAdmissionList", "{\"objStudentAdmission\":{\"BranchId\":" + branch + "}," + User + "}")["responseObject"].Single();
            Assert.Equal("Farah Class II 3 4 01-04-2024", admission["StudentName"] + " " + admission["ClassEnquiryFor"] + " " + admission["FatherJobId"] + " "
                + admission["MotherJobId"] + " " + admission["AdmissionDate"]);
        }
    }
}
