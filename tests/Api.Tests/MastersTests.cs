using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Sign-up and sign-in, menus, branches and periods, posted as the web UI and the apps do.</summary>
    public class MastersTests
    {
        static JToken SignIn(string userName, string password)
        {
            return Api.Post("ValidateUser", new JObject { ["PrmAppAccessSession"] = new JObject {
                ["AppAccessUID"] = userName, ["AppAccessPWD"] = password, ["CompanyCode"] = "" } }.ToString());
        }

        /// <summary>Signs a user up with a new mobile number (the user name) and answers that number.</summary>
        static string SignUpUser(string password)
        {
            string mobile = "9" + new Random().Next(100000000, 999999999);
            Api.Ok("SignUpUser", new JObject { ["objUser"] = new JObject {
                ["Name"] = "User " + mobile, ["Password"] = password, ["MobileNo1"] = mobile, ["Email"] = mobile + "@mail.example", ["MachineId"] = "test" } }.ToString());
            return mobile;
        }

        [Fact]
        public void SignedUpUserSignsInWithItsPasswordOnly()
        {
            string mobile = SignUpUser("first-pw");

            JToken session = SignIn(mobile, "first-pw");
            Assert.Equal("1", (string)session["responseCode"]);
            Assert.Equal("User " + mobile, (string)session["responseObject"].Single()["AppAccessDisplayName"]);
            Assert.NotEmpty((string)session["responseObject"].Single()["Key"]);

            JToken wrong = SignIn(mobile, "FIRST-PW");
            Assert.Equal("0", (string)wrong["responseCode"]);
            Assert.Equal("Invalid user name or password", (string)wrong["responseMessage"]);
            Assert.Empty(wrong["responseObject"]);
        }

        [Fact]
        public void SignUpWithATakenMobileNumberIsRefused()
        {
            string mobile = SignUpUser("pw");
            JToken again = Api.Post("SignUpUser", new JObject { ["objUser"] = new JObject { ["Name"] = "Other", ["Password"] = "pw2", ["MobileNo1"] = mobile } }.ToString());
            Assert.Equal("0", (string)again["responseCode"]);
            Assert.Equal("1", (string)SignIn(mobile, "pw")["responseCode"]);
        }

        [Fact]
        public void ChangedPasswordIsTheOneThatSignsIn()
        {
            string mobile = SignUpUser("old-pw");
            int appAccessId = (int)SignIn(mobile, "old-pw")["responseObject"].Single()["AppAccessId"];

            JToken refused = Api.Post("ChangePassword", "{\"PrmAppAccessSession\":{\"AppAccessID\":" + appAccessId + ",\"OldPassword\":\"not-it\",\"NewPassword\":\"x\"}}");
            Assert.Equal("0", (string)refused["responseCode"]);
            Api.Ok("ChangePassword", "{\"PrmAppAccessSession\":{\"AppAccessID\":" + appAccessId + ",\"OldPassword\":\"old-pw\",\"NewPassword\":\"new-pw\"}}");

            Assert.Equal("1", (string)SignIn(mobile, "new-pw")["responseCode"]);
            Assert.Equal("0", (string)SignIn(mobile, "old-pw")["responseCode"]);
        }

        [Fact]
        public void StudentSignsUpWithItsEnrollmentNumberSignsInToItsBranchAndListsItsSessions()
        {
            string name = Guid.NewGuid().ToString("N").Substring(0, 12);
            object schoolId = Api.Sql("INSERT INTO SchoolMaster (SchoolName) VALUES (@p0); SELECT LAST_INSERT_ID();", "School " + name);
            object branchId = Api.Sql("INSERT INTO BranchMaster (SchoolId, BranchName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID();", schoolId, "Branch " + name);
            // A row per session: last year's, then this year's, which the sign-up takes.
            const string insert = "INSERT INTO StudentMaster (SchoolId, BranchId, Session, EnrollmentNo, StudentName) VALUES (@p0, @p1, @p2, @p3, @p4); SELECT LAST_INSERT_ID();";
            object lastYearId = Api.Sql(insert, schoolId, branchId, "2023-24", "EN" + name, "Student " + name);
            object studentId = Api.Sql(insert, schoolId, branchId, "2024-25", "EN" + name, "Student " + name);

            Api.Ok("SignUpStudent", "{\"PrmAppAccessSession\":{\"EnrollmentNo\":\"EN" + name + "\",\"NewPassword\":\"pw\",\"MachineId\":\"phone\"}}");

            JToken session = SignIn("EN" + name, "pw")["responseObject"].Single();
            Assert.Equal(new[] { Convert.ToInt32(studentId), Convert.ToInt32(schoolId), Convert.ToInt32(branchId) },
                new[] { (int)session["StudentId"], (int)session["SchoolId"], (int)session["BranchId"] });
            Assert.Equal(new[] { "Branch " + name }, session["BranchIdList"].Select(b => (string)b["BranchName"]));
            JToken sessions = Api.Ok("GetStudentWiseSession", "{\"objBranchMaster\":{\"StudentId\":" + studentId + "}}")["responseObject"];
            Assert.Equal(new[] { "2023-24 " + lastYearId, "2024-25 " + studentId }, sessions.Select(s => s["Session"] + " " + s["StudentId"]));
        }

        [Fact]
        public void SignedInAccountReadsTheMenusOfItsType()
        {
            string mobile = SignUpUser("pw");
            JToken session = SignIn(mobile, "pw")["responseObject"].Single();
            int type = (int)session["AppAccessTypeID"], schoolId = (int)session["SchoolId"];
            object categoryId = Api.Sql("INSERT INTO MenuCategory (CategoryName) VALUES (@p0); SELECT LAST_INSERT_ID();", "Category " + mobile);
            object menuId = Api.Sql("INSERT INTO MenuMaster (CategoryId, MenuName, URL, IsTopMenu) VALUES (@p0, @p1, '/Home', 1); SELECT LAST_INSERT_ID();", categoryId, "Menu " + mobile);
            Api.Sql("INSERT INTO MenuAssignment (MenuId, SchoolId, AppAccessType) VALUES (@p0, @p1, @p2)", menuId, schoolId, type);

            JToken menus = Api.Ok("BindMenuUserWise", "{\"objDashboard\":{\"AppaccessTypeId\":" + type + ",\"SchoolId\":" + schoolId + "}}")["responseObject"].Single();
            Assert.Contains("Menu " + mobile, menus["MenuList"].Select(m => (string)m["MenuName"]));
            Assert.Contains("Menu " + mobile, menus["TopMenuList"].Select(m => (string)m["MenuName"]));
            Assert.Contains("Category " + mobile, menus["CategoryList"].Select(c => (string)c["CategoryName"]));
        }

        [Fact]
        public void SavedBranchAndItsPeriodAreReadBackAndADeletedPeriodLeaves()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            Api.Ok("SaveUpdateBranchForNewProject", new JObject { ["objBranchMaster"] = new JObject {
                ["BranchId"] = 0, ["BranchName"] = "Branch " + code, ["BranchCode"] = code, ["MobileNo1"] = "9000000001",
                ["ProjectStartdate"] = "01-04-2024", ["MobileAppStartDate"] = "01-04-2024", ["Latitude"] = "26.85", ["Longitude"] = "80.95" } }.ToString());
            int branchId = Convert.ToInt32(Api.Sql("SELECT BranchId FROM BranchMaster WHERE BranchCode = @p0", code));
            Assert.Equal("9000000001", Api.Sql("SELECT ContactNo FROM BranchMaster WHERE BranchId = @p0", branchId));

            Api.Ok("SaveUpdatePeriodMaster", "{\"objRequestPeriodMaster\":{\"PeriodId\":0,\"BranchId\":" + branchId + ",\"PeriodName\":\"First\",\"StartTime\":\"09:00\",\"EndTime\":\"09:40\"}}");
            JToken period = Api.Ok("GetDeletePeriodMasterList", "{\"objRequestPeriodMaster\":{\"BranchId\":" + branchId + "}}")["responseObject"].Single();
            Assert.Equal(new[] { "First", "09:00", "09:40", "Branch " + code },
                new[] { (string)period["PeriodName"], (string)period["StartTime"], (string)period["EndTime"], (string)period["BranchName"] });

            Api.Ok("GetDeletePeriodMasterList", "{\"objRequestPeriodMaster\":{\"Action\":\"DELETE\",\"PeriodId\":" + (int)period["PeriodId"] + "}}");
            Assert.Empty(Api.Ok("GetDeletePeriodMasterList", "{\"objRequestPeriodMaster\":{\"BranchId\":" + branchId + "}}")["responseObject"]);
        }
    }
}
