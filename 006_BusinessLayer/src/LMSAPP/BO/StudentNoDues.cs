/*
 * Carries one student money transaction, identified by enrollment number and student id, with
 * amount, transaction type and date.
 */
using System;

namespace BusinessLayer.LMSAPP.BO
{
    public class StudentNoDues: Common
    {
         public string EnrollmentNo { get; set; }
        public long StudentID { get; set; }
        public decimal Amount { get; set; }
        public string TransType { get; set; }
        public DateTime TransDate { get; set; }
        public long CreatedBy { get; set; }
    }
}
