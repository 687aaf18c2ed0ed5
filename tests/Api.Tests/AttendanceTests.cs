using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Student attendance, lesson plans and the staff leave balance (RALVINEX Attendance, LessonPlanner, LeaveMaster).</summary>
    public class AttendanceTests
    {
        // Each run works in a branch of its own, so its reports hold only its own rows.
        readonly int branch = new Random().Next(100000, 2000000000);

        static JArray Rows(JToken result) => JArray.Parse((string)result["responseObject"][0]["dtasstring"]);

        int Staff(string name) => Convert.ToInt32(Api.Sql("INSERT INTO StaffMaster (BranchId, StaffName, EmployeeCode) VALUES (@p0, @p1, 'E1'); SELECT LAST_INSERT_ID()", branch, name));

        [Fact]
        public void SectionAttendanceOfADayIsReported()
        {
            object section = Api.Sql("INSERT INTO SectionMaster (BranchId, SectionName) VALUES (@p0, 'A'); SELECT LAST_INSERT_ID()", branch);
            string student = "INSERT INTO StudentMaster (BranchId, SectionId, StudentName, AdmissionNo) VALUES (@p0, @p1, @p2, @p2); SELECT LAST_INSERT_ID()";
            object asha = Api.Sql(student, branch, section, "Asha"), ravi = Api.Sql(student, branch, section, "Ravi");
            JArray groups = Rows(Api.Ok("AttendanceGroupMasterCRUD", "{\"objectAttendanceBo\":{\"Action\":\"SAVE\",\"BranchId\":" + branch
                + ",\"GroupName\":\"Morning\",\"DayIds\":\"2,3,4,5,6\",\"AttendanceLockDays\":3,\"CreatedBy\":\"5\"}}"));
            string group = "\"GroupId\":" + groups.Single()["GroupId"] + ",\"CreatedBy\":\"5\",\"AttendanceDate\":\"";
            string today = DateTime.Today.ToString("yyyy-MM-dd"), marks = "\",\"StudentAttendanceType\":[{\"StudentId\":" + asha
                + ",\"AttendanceStatus\":\"P\"},{\"StudentId\":" + ravi + ",\"AttendanceStatus\":\"A\",\"Remarks\":\"Fever\"}]}}";

            Api.Ok("SaveStudentAttendance", "{\"objectAttendanceBo\":{" + group + today + marks);
            JArray report = Rows(Api.Ok("GetStudentAttendanceReport", "{\"objectAttendanceBo\":{\"BranchId\":" + branch + ",\"SectionId\":" + section
                + ",\"FromDate\":\"" + today + "\",\"ToDate\":\"" + today + "\"}}"));
            Assert.Equal(new[] { "Asha P Morning", "Ravi A Morning Fever" }, report.Select(r => (r["StudentName"] + " " + r["AttendanceStatus"] + " "
                + r["AttendanceMarkedGroupName"] + " " + r["Remarks"]).Trim()));
        }

        [Fact]
        public void LessonPlanIsReadBackByItsTeacher()
        {
            int teacher = Staff("Meena");
            Api.Ok("SaveUpdategetLessonPlannerNew", "{\"objLessonPlannerBO\":{\"BranchId\":" + branch + ",\"TeacherId\":" + teacher
                + ",\"Subject\":\"Maths\",\"LessonPlannerDateList1\":[{\"LessonDate\":\"2024-07-01\",\"Description\":\"Euclid division lemma\",\"Id\":0},"
                + "{\"LessonDate\":\"2024-07-02\",\"Description\":\"Zeroes of a polynomial\",\"Id\":0}]}}");

            JToken plan = Api.Ok("GetLessonPlannerDetailByStaffId", "{\"objLessonPlannerBO\":{\"BranchId\":" + branch + ",\"StaffId\":" + teacher + "}}");
            Assert.Equal(new[] { "2024-07-01 Euclid division lemma Maths Meena", "2024-07-02 Zeroes of a polynomial Maths Meena" },
                plan["responseObject"][0]["LessonPlannerDateList1"].Select(d => d["LessonDate"] + " " + d["Description"] + " " + d["Subject"] + " " + d["StaffName"]));
        }

        [Fact]
        public void LeaveRequestIsReadByItsStaffMember()
        {
            int staff = Staff("Kiran");
            object leaveType = Api.Sql("INSERT INTO LeaveTypeMaster (BranchId, LeaveTypeName) VALUES (@p0, 'Casual Leave'); SELECT LAST_INSERT_ID()", branch);
            Api.Sql("INSERT INTO StaffLeaveApply (BranchId, StaffId, LeaveTypeId, FromDate, ToDate, LeaveDuration) VALUES (@p0, @p1, @p2, '2024-07-03', '2024-07-04', 2)",
                branch, staff, leaveType);

            JToken leave = Rows(Api.Ok("USP_GetStaffLeaveBalanceReport", "{\"objLeaveMasterBO\":{\"BranchId\":" + branch + ",\"StaffId\":" + staff + "}}")).Single();
            Assert.Equal("Kiran Casual Leave 2", leave["StaffName"] + " " + leave["LeaveTypeName"] + " " + leave["LeavePending"]);
        }
    }
}
