/*
 * Data carriers for library book issue and return records. BookIssueReturn holds one transaction
 * with its student or staff borrower, book, action, fine and due-date details, and carries a batch
 * of studentbooklist rows through its studentbooklist property. ResponseBookIssueReturn wraps a
 * list of records with a response code, message, record count and fine amount. ActiveStatus is the
 * only member with logic: it is derived from IsActive rather than stored from the caller.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class BookIssueReturn : Common
    {
        public int StaffId { get; set; }
        public string MotherName { get; set; }
        public string MobileNo1 { get; set; }
        public string FatherName { get; set; }
        public int SectionId { get; set; }
        public long BookIssueReturnID { get; set; }

        public long BookID { get; set; }

        public string BookIDs { get; set; }
        public long StudentID { get; set; }

       /// <summary>
       /// This is a separate property from the int StaffId above, since C# names are
       /// case-sensitive, so each keeps its own value.
       /// </summary>
       public long StaffID { get; set; }
        public string AdmissionNo { get; set; }
        public string EnrollmentNo { get; set; }
        public long ActionID { get; set; }
        public long BookBranchID { get; set; }
        public long BookSchoolID { get; set; }

        public string IssuedDays { get; set; }

        public string IssuedDate { get; set; }
        public string ActionDate { get; set; }

        public List<studentbooklist> studentbooklist { get; set; }
        public long ActionTypeID { get; set; }
        public long IsActive { get; set; }

        public DateTime? CreatedOn { get; set; }

        public long? CreatedBy { get; set; }



        public string BookName { get; set; }
        public string StudentName { get; set; }

        public string ActionName { get; set; }

        public string ActionTypeName { get; set; }

        public string BookISBN { get; set; }

        public string StaffName { get; set; }

        public string StaffDesignation { get; set; }

        public string BookClass { get; set; }
        public string BookSubject { get; set; }

        public bool IsFinePaid { get; set; }
        public decimal  TotalFine { get; set; }

        public string Remarks { get; set; }

        public int FineTypeID { get; set; }

        public string Status { get; set; } 
        public string BookIssueType { get; set; }

        public int AccessionNumber { get; set; }
        public string AccessionNo { get; set; }

        public string ClassName { get; set; }

        public string DueDate { get; set; }

        public string DueDateStatus { get; set; }

        public int ClassId { get; set; }
        /// <summary>
        /// Stays empty until ActiveStatus is assigned, so reading ActiveStatus before any
        /// assignment yields an empty string.
        /// </summary>
        private string _status = "";
        public string ActiveStatus
        {
            get { return _status; }
            // The assigned value is discarded and the text comes from IsActive, so IsActive must
            // be set first. For example, IsActive 1 becomes LMSStatus value 1 and its description.
            // A value outside the short range makes Convert.ToInt16 throw OverflowException.
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }

    }

    /// <summary>
    /// One row of a batch, carried inside BookIssueReturn.studentbooklist. AccessionNo holds an int
    /// while AccessionNo2 is a separate string.
    /// </summary>
    public class studentbooklist
    {
        public int RowNo { get; set; }
        public int StudentId { get; set; }

        public string AdmissionNo { get; set; }

        public int AccessionNo { get; set; }

        public string AccessionNo2 { get; set; }

        public int BookStatus { get; set; }
    }

    public class ResponseBookIssueReturn
    {
        public List<BookIssueReturn> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
        public double FineAmount { get; set; }
    }
}
