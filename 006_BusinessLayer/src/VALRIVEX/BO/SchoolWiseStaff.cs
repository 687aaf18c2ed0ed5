/*
 * Holds one staff member's id and name together with the school and branch ids they are listed
 * under.
 */
using System.Web;
using System.Data.SqlClient;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.VALRIVEX.BO
{
    public class SchoolWiseStaff
    {
        public int SchoolId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int BranchID { get; set; }
    }
}
