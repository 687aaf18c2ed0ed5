using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Fees over the API: a class's fee structure, a student's balance (structure less concession less advance paid).</summary>
    public class FeesTests
    {
        /// <summary>A branch of its own with a class, a fee group, a fee head and a student of that class paying by that group;
        /// no operation writes these masters, so the test inserts them.</summary>
        class School
        {
            public int Branch, Class, Group, Fee, Student;

            public School()
            {
                string run = Guid.NewGuid().ToString("N").Substring(0, 8);
                Branch = Id("INSERT INTO BranchMaster (BranchName) VALUES (@p0)", "Fees " + run);
                Class = Id("INSERT INTO ClassMaster (BranchId, ClassName) VALUES (@p0, @p1)", Branch, "Class " + run);
                Group = NewGroup("Day scholar " + run);
                Fee = Id("INSERT INTO Fee.FeeMaster (BranchId, FeeName) VALUES (@p0, @p1)", Branch, "Tuition " + run);
                Student = Id("INSERT INTO StudentMaster (BranchId, StudentName, AdmissionNo, ClassId, FeeGroupId) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    Branch, "Student " + run, "A" + run, Class, Group);
            }

            public int NewGroup(string name)
            {
                return Id("INSERT INTO Fee.FeeGroupMaster (BranchId, FeeGroup) VALUES (@p0, @p1)", Branch, name);
            }

            static int Id(string insert, params object[] values)
            {
                return Convert.ToInt32(Api.Sql(insert + "; SELECT LAST_INSERT_ID()", values));
            }

            /// <summary>Assigns the fee head to the class and fee group (the student's, when 0) for each month at the amount, as the
            /// copy screen saves it.</summary>
            public JArray Assign(int amount, int[] months, int group = 0)
            {
                group = group == 0 ? Group : group;
                string rows = string.Join(",", months.Select(m =>
                    $"{{\"BranchId\":{Branch},\"FeeId\":{Fee},\"MonthValue\":{m},\"ClassId\":{Class},\"FeeAmount\":{amount},\"FeeGroupId\":{group}}}"));
                return Rows(Api.Ok("CopyAssignFeeStructure", $"{{\"objCopyAssignFeeStructureBO\":{{\"Action\":\"Save\",\"NewBranchId\":{Branch},"
                    + $"\"NewClassId\":{Class},\"FeeGroupId\":{group},\"CreatedBy\":1,\"otherDetails\":[{rows}]}}}}"));
            }

            public JToken Balance()
            {
                return Rows(Api.Ok("GetStudentAdvanceFeeDetails", $"{{\"objFeeSaveMasterBO\":{{\"BranchId\":{Branch},\"StudentId\":{Student}}}}}"))[0];
            }

            public JToken CollectAdvance(int amount)
            {
                return Api.Post("AdvanceFee_Save", $"{{\"objFeeSaveMasterBO\":{{\"BranchId\":{Branch},\"StudentId\":{Student},\"PaymentMode\":\"Cash\","
                    + $"\"CreatedBy\":1,\"AdvanceFeeDetailsType\":[{{\"FeeHeadId\":{Fee},\"Amount\":{amount},\"Remarks\":\"part\"}}]}}}}");
            }
        }

        /// <summary>The first result table of a response, which the business layer sends as JSON text in dtasstring.</summary>
        static JArray Rows(JToken result)
        {
            string json = (string)result["responseObject"][0]["dtasstring"];
            return string.IsNullOrEmpty(json) ? new JArray() : JArray.Parse(json);
        }

        [Fact]
        public void FeeStructureAssignedToAClassIsReadBackAndASecondSaveChangesItsAmount()
        {
            School school = new School();
            school.Assign(1000, new[] { 4, 5 });
            school.Assign(1200, new[] { 5 });

            JArray rows = Rows(Api.Ok("CopyAssignFeeStructure",
                $"{{\"objCopyAssignFeeStructureBO\":{{\"Action\":\"Get\",\"OldBranchId\":{school.Branch},\"OldFeeGroupid\":{school.Group},\"otherDetails\":[]}}}}"));
            Assert.Equal(new[] { "4:1000", "5:1200" }, rows.Select(r => (int)r["MonthValue"] + ":" + (int)r["FeeAmount"]));
            Assert.All(rows, r => Assert.Equal(school.Class, (int)r["ClassId"]));
        }

        [Fact]
        public void CollectingPartOfTheFeeLeavesTheRestOfTheStudentsFeeGroupAsTheBalance()
        {
            School school = new School();
            school.Assign(1000, new[] { 4, 5 });
            school.Assign(700, new[] { 4, 5 }, school.NewGroup("Hosteller"));
            Assert.Equal("1", (string)school.CollectAdvance(600)["responseCode"]);

            JToken balance = school.Balance();
            Assert.Equal(new[] { 2000m, 600m, 1400m }, new[] { (decimal)balance["TotalFee"], (decimal)balance["Paid"], (decimal)balance["Balance"] });
        }

        [Fact]
        public void AConcessionAssignedToTheStudentLowersTheBalance()
        {
            School school = new School();
            school.Assign(1000, new[] { 4, 5 });
            school.CollectAdvance(600);
            object cid = Api.Sql("INSERT INTO Fee.ConcessionMaster (BranchId, ConcessionName, ConcessionPercent) VALUES (@p0, 'Sibling', 10); SELECT LAST_INSERT_ID()",
                school.Branch);

            Api.Ok("AddUpdateGetAssignConcessionNew", $"{{\"objAssignConcessionBO\":{{\"Action\":\"save\",\"BranchId\":{school.Branch},\"CurrentClassId\":{school.Class},"
                + $"\"Cid\":{cid},\"CreatedBy\":1,\"assignConcessionList\":[{{\"BranchId\":{school.Branch},\"Cid\":{cid},\"StudentId\":{school.Student},\"IsActive\":\"1\"}}]}}}}");

            JToken balance = school.Balance();
            Assert.Equal(200m, (decimal)balance["Concession"]);
            Assert.Equal(1200m, (decimal)balance["Balance"]);
        }

        [Fact]
        public void DeletingAnAssignedStructureTakesItOffTheBalance()
        {
            School school = new School();
            int may = (int)school.Assign(1000, new[] { 4, 5 }).Single(r => (int)r["MonthValue"] == 5)["AssignFeeId"];
            string delete = $"{{\"objMultipleDeleteAssignFeeStructureBO\":{{\"Action\":\"Delete\",\"BranchId\":{school.Branch},\"AssignFeeId\":[{{\"AssignFeeId\":{may}}}]}}}}";

            Api.Ok("MultipleDeleteAssignFeeStructure", delete);
            Assert.Equal(1000m, (decimal)school.Balance()["Balance"]);
        }

        [Fact]
        public void ADeletedAdvanceNoLongerCounts()
        {
            School school = new School();
            school.Assign(1000, new[] { 4 });
            int advance = (int)Rows(school.CollectAdvance(300))[0]["AdvanceId"];

            Api.Ok("USP_AdvanceFee_Delete", $"{{\"objFeeSaveMasterBO\":{{\"BranchId\":{school.Branch},\"AdvanceId\":{advance},\"DeletedBy\":1,\"Remarks\":\"wrong head\"}}}}");
            Assert.Equal(1000m, (decimal)school.Balance()["Balance"]);
        }
    }
}
