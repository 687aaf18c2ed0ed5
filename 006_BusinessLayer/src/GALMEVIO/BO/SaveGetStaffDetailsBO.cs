/*
 * Carries an Action and a single staff entry whose fields match StaffDetailsList rows one for one,
 * plus a CompanyCode, alongside a list of such rows. The photo fields are strings.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class SaveGetStaffDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string CompanyCode { get; set; }
        public int SchoolId { get; set; }
        public string Designation { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string DesignationPhoto { get; set; }
        public string MessagePhoto { get; set; }
        public List<StaffDetailsList> StaffDetailsList { get; set; }
    }
}
