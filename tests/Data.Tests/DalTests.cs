/*
 * Runs the business API calls against a real database, which Database.Use prepares in the
 * constructor; xUnit builds a fresh instance for each test, so this happens before every test.
 * Random ids keep each run from colliding with rows left by earlier runs. Each response reports
 * success as responseCode "1" and carries its message as the assertion text when it fails.
 */
using System.Linq;
using BusinessLayer.API_Layer;
using BusinessLayer.BO_Layer;
using BusinessLayer.GALMEVIO.API;
using BusinessLayer.GALMEVIO.BO;
using Quamerio.Tests;
using System.Collections.Generic;
using Xunit;

namespace Data.Tests
{
    public class DalTests
    {
        public DalTests() { Database.Use(); }

        [Fact]
        public void CompanyLabIsSavedAndReadBack()
        {
            // The id lies between 100000 and int.MaxValue minus 1.
            int org = new System.Random().Next(100000, int.MaxValue);
            // The organisation row is seeded so that the read-back can join its name onto the lab.
            Database.Sql("INSERT INTO OrgMaster (OrgMasterId, OrgName) VALUES (@p0, 'Main Campus')", org);
            var saved = AllApi._getInstance.AddUpdateGetCompanyLabs(new CompanyLab { Action = "ADD", LabName = "Physics Lab", LabType = "Science", OrganisationId = org, IsActive = 1, CreatedBy = "7" });
            Assert.True(saved.responseCode == "1", saved.responseMessage);
            // Sending no Action reads the labs of the organisation instead of saving one.
            var got = AllApi._getInstance.AddUpdateGetCompanyLabs(new CompanyLab { OrganisationId = org });
            Assert.True(got.responseCode == "1", got.responseMessage);
            var lab = got.responseObject.Last(l => l.LabName == "Physics Lab");
            Assert.Equal("Main Campus", lab.OrganisationName);
            Assert.Equal("Success", got.responseMessage);
        }
    
        [Fact]
        public void AgendaRowsGoAsTableValuedParameterToSchemaProcedure()
        {
            int agendaId = new System.Random().Next(1000, 1000000);
            var request = new SaveGetAssignAgendaDetailsBO { Action = "Save", BranchId = 3, AgendaId = agendaId, AssignBy = 5, InchargeId = 6,
                AssignedAgendaToStaff = new List<AssignedAgendaToStaff> {
                    new AssignedAgendaToStaff { Agenda = "Timetable", AssignBy = 5, AssignTo = "11", MobileNo = "900" },
                    new AssignedAgendaToStaff { Agenda = "Sports day", AssignBy = 5, AssignTo = "12", MobileNo = "901" } } };
            var saved = AssignAgenda._getInstance.SaveGetAssignAgendaMOM(request);
            Assert.True(saved.responseCode == "1", saved.responseMessage);
            Assert.Equal("Agenda assigned", saved.responseMessage);
            // The staff agenda rows come back in the order they were sent.
            Assert.Equal(new[] { "Timetable", "Sports day" }, saved.responseObject[0].StaffAssignList.Select(s => s.Agenda));
        }

        [Fact]
        public void MissingProcedureAnswersTheCallersErrorResponse()
        {
            // The call still answers a response rather than throwing: code "0" with the database
            // error text as its message.
            var response = CancelReceipt._getInstance.AssignCancelReceipt(new CancelReceiptBO { BranchId = 1, ReceiptNo = 1 });
            Assert.Equal("0", response.responseCode);
            Assert.Contains("does not exist", response.responseMessage);
        }
    }
}
