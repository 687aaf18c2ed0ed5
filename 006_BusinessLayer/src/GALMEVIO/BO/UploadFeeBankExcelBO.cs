/*
 * Describes an upload of bank-paid fee rows. UploadFeeBankExcelBO carries action, creator, branch
 * and one row's fee fields, while FeeBankExcel holds a batch of ExcelFeeDetailsImport rows with
 * the same per-student fields. ResponseUploadFeeBankExcelBO is the usual envelope of objects,
 * code, message and count.
 */
using System;
using System.Collections.Generic;
 
namespace BusinessLayer.GALMEVIO.BO
{
    public class UploadFeeBankExcelBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string CourseTerm { get; set; }
        public int StudentID { get; set; }
        public string BankName { get; set; }
        public string PaymentDate { get; set; }
        public string LateFeePaid { get; set; }
        /// <summary>
        /// Amounts are int, so a fractional value cannot be held. PaymentDate and LateFeePaid are
        /// strings that nothing here parses.
        /// </summary>
        public int TotalAmount { get; set; }
        public int SCHOOLFEE { get; set; }
        public int SCHOOLFEEPREVIOUSBALANCE { get; set; }
        public int SCHOOLFEETUITIONFEE { get; set; }
        public string Status { get; set; }

        public List<ExcelFeeDetailsImport> FeeBankExcel { get; set; }   
    }

    public class ResponseUploadFeeBankExcelBO
    {
        public List<UploadFeeBankExcelBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }

    }

    public class ExcelFeeDetailsImport
    {
        public int StudentID { get; set; }
        public string PaymentDate { get; set; }
        public string CourseTerm { get; set; }
        public string LateFeePaid { get; set; }
        public int TotalAmount { get; set; }
        public int SCHOOLFEE { get; set; }
        public int SCHOOLFEEPREVIOUSBALANCE { get; set; }
        public int SCHOOLFEETUITIONFEE { get; set; }
        public string Status { get; set; }
        public string BankName { get; set; }

        /// <summary>
        /// Each imported row carries its own BranchId, separate from the one on the request.
        /// </summary>
        public int BranchId { get; set; }

    }

}
