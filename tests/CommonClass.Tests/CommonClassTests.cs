/*
 * Calls the business-layer singletons directly, without the web layer, after seeding their tables
 * with raw SQL through Database. Each test writes rows under random or GUID values, so the call
 * under test meets only its own data. It then checks responseCode 1 and the shape of
 * responseObject. The product, history and dashboard calls are given the company key SCH01, and an
 * unknown key is expected to fail with code 102.
 */
using System;
using System.Linq;
using CommonClass.BO;
using Quamerio.Tests;
using Xunit;

namespace CommonClass.Tests
{
    public class CommonClassTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Database.Use runs before every one.
        /// </summary>
        public CommonClassTests() { Database.Use(); }

        [Fact]
        public void LinkupInfoListsTheStudentsOfAnEnrollment()
        {
            string enrollment = Guid.NewGuid().ToString("N");
            int first = Convert.ToInt32(Database.Sql("INSERT INTO StudentMaster (EnrollmentNo, StudentName) VALUES (@p0, 'Asha'); SELECT LAST_INSERT_ID();", enrollment));
            int second = Convert.ToInt32(Database.Sql("INSERT INTO StudentMaster (EnrollmentNo, StudentName) VALUES (@p0, 'Ravi'); SELECT LAST_INSERT_ID();", enrollment));
            // A third student with a different enrollment must stay out of the result. The two
            // sharing the enrollment come back in insertion order, with their StudentMaster ids as
            // BRId.
            Database.Sql("INSERT INTO StudentMaster (EnrollmentNo, StudentName) VALUES (@p0, 'Other')", enrollment + "x");

            var got = API.LinkupInfo._getInstance.GetLinkupInfo(new RequestLinkupInfo { SId = enrollment });
            Assert.True(got.responseCode == "1", got.responseMessage);
            Assert.Equal(new[] { first, second }, got.responseObject.Select(l => l.BRId));
        }

        [Fact]
        public void ProductSavedThroughTheCompanyKeyIsListed()
        {
            string name = "Product " + Guid.NewGuid().ToString("N");
            var saved = API.ProductMaster._getInstance.SaveProductMaster(new BO.ProductMaster { Key = "SCH01", ProductName = name });
            Assert.True(saved.responseCode == "1", saved.responseMessage);

            var got = API.ProductMaster._getInstance.GetProductList(new BO.ProductMaster { Key = "SCH01" });
            Assert.True(got.responseCode == "1", got.responseMessage);
            var product = Assert.Single(got.responseObject, p => p.ProductName == name);
            int id = Convert.ToInt32(Database.Sql("SELECT ProductID FROM ProductMaster WHERE ProductName = @p0", name));
            // The listing's ProductID is encoded; decoding it must give the row's id read straight
            // from ProductMaster.
            Assert.Equal(id.ToString(), BAL.EncodeDecode.Decode(product.ProductID));
        }

        [Fact]
        public void HistoryOfARecordIsGroupedByChangeThenField()
        {
            // A random MainTableID keeps other LEAD history out of the read.
            int record = new Random().Next(100000, int.MaxValue);
            // Each row is HistoryCode, History, HistoryFieldCode, HistoryName, old value, new
            // value. Grouping by HistoryCode gives Created (code 1) and Renamed (code 2). Within
            // Renamed, HistoryFieldCode splits the fields into Name (1) and Mobile (2), and Name
            // holds a single old/new pair.
            foreach (var row in new[] { new object[] { 1, "Created", 1, "Name", "", "Asha" }, new object[] { 2, "Renamed", 1, "Name", "Asha", "Asha Rao" },
                new object[] { 2, "Renamed", 2, "Mobile", "900", "901" } })
                Database.Sql("INSERT INTO ProjectHistory (HistoryType, MainTableID, HistoryCode, History, HistoryFieldCode, HistoryName, FieldValue_OLD, FieldValue_NEW) VALUES ('LEAD', @p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    record, row[0], row[1], row[2], row[3], row[4], row[5]);

            var got = API.History._getInstance.GetHistory(new BO.History { Key = "SCH01", ActionName = "GET", MainTableID = record.ToString() });
            Assert.True(got.responseCode == "1", got.responseMessage);
            Assert.Equal(new[] { "Created", "Renamed" }, got.responseObject.Select(h => h.HistoryName));
            var renamed = got.responseObject[1].HistoryDetails;
            Assert.Equal(new[] { "Name", "Mobile" }, renamed.Select(d => d.HistoryName));
            Assert.Equal(new[] { "Asha", "Asha Rao" }, new[] { renamed[0].HistoryValues.Single().OldValue, renamed[0].HistoryValues.Single().NewValue });
        }

        [Fact]
        public void DashboardSumsTheMembersOfTheCompanyKey()
        {
            // member stays below 1000000000, so member + 2 cannot overflow; company may reach just
            // under int.MaxValue.
            int company = new Random().Next(100000, int.MaxValue), member = new Random().Next(100000, 1000000000);
            // Opportunities: member has Open 1500 and Won 2500, member + 1 has Lost 700, and
            // member + 2 has Open 999.
            foreach (var o in new[] { new object[] { member, "Open", 1500 }, new object[] { member, "Won", 2500 }, new object[] { member + 1, "Lost", 700 }, new object[] { member + 2, "Open", 999 } })
                Database.Sql("INSERT INTO MisOpportunity (CompanyID, MemberID, Status, Amount, CreatedOn) VALUES (@p0, @p1, @p2, @p3, NOW())", company, o[0], o[1], o[2]);
            Database.Sql("INSERT INTO MisActivityDetail (CompanyID, MemberID, CreatedByName, ActivityDetails, ActivityOpration, UpdatedOn) VALUES "
                + "(@p0, @p1, 'Asha Rao', 'Called the parent', 'Call', NOW() - INTERVAL 3 HOUR), (@p0, @p2, 'Vikram Shah', 'Sent the fee structure', 'Email', NOW() - INTERVAL 5 HOUR)", company, member, member + 1);

            // MemberIDList names member plainly and member + 1 encoded, and it leaves out member +
            // 2, whose 999 is therefore not counted. Open sums to 1500, won to 2500 and lost to
            // 700. The three-hour-old activity is expected before the five-hour-old one.
            var got = MIS.BL.Dashboard._getInstance.GetDashboardDetail(new MIS.BO.Dashboard { Key = "SCH01", CompanyID = company, MemberIDList = member + "," + BAL.EncodeDecode.Encode((member + 1).ToString()), PageIndex = 1, PageSize = 10 });
            Assert.True(got.responseCode == "1", got.responseMessage);
            var row = Assert.Single(got.responseObject);
            Assert.Equal(new[] { 1500, 2500, 700 }, new[] { row.AmtOpenLead, row.AmtWonLead, row.AmtLostLead });
            Assert.Equal(new[] { "Asha Rao", "Vikram Shah" }, row.ActivityDetailList.Select(a => a.CreatedByName));
        }

        [Fact]
        public void DashboardWithAnUnknownCompanyKeyAnswersAnError()
        {
            // An unknown Key with no paging fields must answer code 102, the connection message
            // and a null responseObject.
            var got = MIS.BL.Dashboard._getInstance.GetDashboardDetail(new MIS.BO.Dashboard { Key = "NOSUCH", CompanyID = 1, MemberIDList = "11" });
            Assert.Equal("102", got.responseCode);
            Assert.Equal("Application not able to connect Database Server.", got.responseMessage);
            Assert.Null(got.responseObject);
        }
    }
}
