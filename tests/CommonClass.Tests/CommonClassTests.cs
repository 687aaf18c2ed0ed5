using System.Linq;
using CommonClass.BO;
using Quamerio.Tests;
using Xunit;

namespace CommonClass.Tests
{
    public class CommonClassTests
    {
        public CommonClassTests() { Database.Use(); }

        [Fact]
        public void LinkupInfoListsTheStudentsOfAnEnrollment()
        {
            var got = API.LinkupInfo._getInstance.GetLinkupInfo(new RequestLinkupInfo { SId = "ENR-2024-001" });
            Assert.True(got.responseCode == "1", got.responseMessage);
            Assert.Equal(new[] { 101, 102 }, got.responseObject.Select(l => l.BRId));
        }

        [Fact]
        public void DashboardSumsTheMembersOfTheCompanyKey()
        {
            var got = MIS.BL.Dashboard._getInstance.GetDashboardDetail(new MIS.BO.Dashboard { Key = "SCH01", CompanyID = 1, MemberIDList = "11," + BAL.EncodeDecode.Encode("12"), PageIndex = 1, PageSize = 10 });
            Assert.True(got.responseCode == "1", got.responseMessage);
            var row = Assert.Single(got.responseObject);
            Assert.Equal(new[] { 1500, 2500, 700 }, new[] { row.AmtOpenLead, row.AmtWonLead, row.AmtLostLead });
            Assert.Equal(new[] { "Asha Rao", "Vikram Shah" }, row.ActivityDetailList.Select(a => a.CreatedByName));
        }

        [Fact]
        public void DashboardWithAnUnknownCompanyKeyAnswersAnError()
        {
            var got = MIS.BL.Dashboard._getInstance.GetDashboardDetail(new MIS.BO.Dashboard { Key = "NOSUCH", CompanyID = 1, MemberIDList = "11" });
            Assert.Equal("102", got.responseCode);
            Assert.Equal("Application not able to connect Database Server.", got.responseMessage);
            Assert.Null(got.responseObject);
        }
    }
}
