/*
 * Plain data holders for staff contract and salary requests. ModelSalaryBO carries the request
 * fields together with lists of months, salary staff and contract rows. ResponseModelSalaryBO
 * wraps the results with a code, a message and a count. Lists start as null and ints as 0.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Salary.BO
{
    /// <summary>
    /// Request container. Salary, Post and Address are single flat values, while StaffContractList
    /// carries full rows whose fields are SalaryAllot, Post and address.
    /// </summary>
    public class ModelSalaryBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public int StaffId { get; set; }
        public int CreatedBy { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string ReportDate { get; set; }
        public string Salary { get; set; }
        public string Post { get; set; }
        public string Address { get; set; }
        public List<MonthIdList> MonthIdList { get; set; }
        public List<SalaryStaffList> SalaryStaffList { get; set; }
        /// <summary>
        /// Null until assigned, like MonthIdList and SalaryStaffList, so check before enumerating.
        /// </summary>
        public List<StaffContractList> StaffContractList { get; set; }
    }
    /// <summary>
    /// One contract row for a staff member, keyed by renewalid. Gender is an int, so an unset
    /// gender reads as 0. salaryinword is kept as text apart from SalaryAllot and is not derived
    /// from it here.
    /// </summary>
    public class StaffContractList
    {
        public int renewalid { get; set; }
        public int StaffId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string ReportDate { get; set; }
        public string SalaryAllot { get; set; }
        public string Post { get; set; }
        public string address { get; set; }
        public string session { get; set; }
        public string StaffName { get; set; }
        public string BranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string MobileNo1 { get; set; }
        public string EmailId { get; set; }
        public string FatherName { get; set; }
        public string salaryinword { get; set; }
        public string HusbandName { get; set; }
        public int Gender { get; set; }
    }

    /// <summary>
    /// Result envelope. RecordCount is set separately and need not equal responseObject.Count.
    /// </summary>
    public class ResponseModelSalaryBO
    {
        public List<ModelSalaryBO> responseObject { set; get; }
        public string responseCode { set; get; }
        public string responseMessage { set; get; }
        public int RecordCount { set; get; }
    }
    /// <summary>
    /// Wraps one int MonthId so months can be passed as a list.
    /// </summary>
    public class MonthIdList
    {
        public int MonthId { get; set; }
    }
}
