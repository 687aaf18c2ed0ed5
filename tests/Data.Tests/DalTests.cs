using System.Linq;
using BusinessLayer.API_Layer;
using BusinessLayer.BO_Layer;
using Xunit;

namespace Data.Tests
{
    public class DalTests
    {
        public DalTests() { Database.Use(); }

        [Fact]
        public void CompanyLabIsSavedAndReadBack()
        {
            var saved = AllApi._getInstance.AddUpdateGetCompanyLabs(new CompanyLab { Action = "ADD", LabName = "Physics Lab", LabType = "Science", OrganisationId = 1, IsActive = 1, CreatedBy = "7" });
            Assert.True(saved.responseCode == "1", saved.responseMessage);
            var got = AllApi._getInstance.AddUpdateGetCompanyLabs(new CompanyLab { OrganisationId = 1 });
            Assert.True(got.responseCode == "1", got.responseMessage);
            var lab = got.responseObject.Last(l => l.LabName == "Physics Lab");
            Assert.Equal("Main Campus", lab.OrganisationName);
            Assert.Equal("Success", got.responseMessage);
        }
    }
}
