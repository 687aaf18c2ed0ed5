/*
 * One vehicle loan row: branch and vehicle identity, showroom and loan amounts and monthly
 * installment as doubles, and duration, due, start and end dates as text. It also holds bank and
 * coordinator contact details.
 */
namespace BusinessLayer.Transport.BO
{
    public class LoanManagementList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public string TransportNo { get; set; }
        public double ExShowRoomAmount { get; set; }
        public double LoanAmount { get; set; }
        public string LoanDuration { get; set; }
        public double PermonthInstallment { get; set; }
        public string DueDate { get; set; }
        public string Bankname { get; set; }
        public string LoanStartDate { get; set; }
        public string LoanEndDate { get; set; }
        public string LoanCordinator { get; set; }
        public string CordinatorContactNo { get; set; }
        /// <summary>
        /// NotificationDay is a whole number, while NotificationStatus keeps its state as free
        /// text.
        /// </summary>
        public int NotificationDay { get; set; }
        public string NotificationStatus { get; set; }
    }
}
