/*
 * Carries vehicle expense entries. The request holds a date range, remarks, status and action,
 * plus a list of expense rows. The response wrapper returns a list of such requests with a code,
 * message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportExpensesBO
    {
        public List<ExpensesList> expensesList { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so their format and any range check depend on whoever
        /// reads them.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Remarks { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
    }
    public class ResponseTransportExpensesBO
    {
        public List<TransportExpensesBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ExpensesList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public string ExpensesType { get; set; }
        /// <summary>
        /// Amount, quantity and meter reading are all strings, so any sum or comparison needs a
        /// conversion first.
        /// </summary>
        public string ExpensesAmount { get; set; }
        public string DriverName { get; set; }
        public string ConductorName { get; set; }
        public string MeterReading { get; set; }
        public string BillCopyFile { get; set; }
        public string Billdate { get; set; }
        public string RepairCompanyName { get; set; }
        public string VerifyBy { get; set; }
        public string Quantity { get; set; }
        public string Remarks { get; set; }
        public string ExpensesTypeName { get; set; }
        public string IsActive { get; set; }
    }
}
