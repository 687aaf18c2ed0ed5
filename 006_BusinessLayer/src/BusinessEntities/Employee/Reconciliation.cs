/*
 * Moves payment reconciliation records between the Reconciliation object and the
 * reconciliation_details table. Each method opens its own epsEntities1 context and disposes it
 * when it finishes, so the methods share no state and can be called in any order.
 * AddReconciliation copies a subset of the properties into a new row. GetRecon_Inbox reads every
 * row back, ordered by sno. DeleteReconcDetails removes the rows for one payment date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Employee
{
    public class Reconciliation
    {
        public long SNO { get; set; }
        public string Payment_SNo { get; set; }
        public DateTime Payment_Date { get; set; }
        /// <summary>
        /// Written by AddReconciliation but not filled by GetRecon_Inbox, so read-back objects keep
        /// the default DateTime here.
        /// </summary>
        public DateTime Payment_Time { get; set; }
        public string Payment_Type { get; set; }
        public string Payment_Trans_No { get; set; }
        public string Currency { get; set; } 
        public long Invoice_Amount { get; set; }
        public long Invoice_Amount_Local { get; set; }
        public string Receipt_No { get; set; }
        public string Batch_No { get; set; }
        public string Authorize_Id { get; set; }
        public string Secure_Hash { get; set; }
        public string Response_Code { get; set; }
        public string Merchant { get; set; }
        public string Remarks { get; set; }
        public string Card { get; set; }
        public string Token { get; set; }
        public string Status { get; set; }
        public string Response { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public long PaidAmount { get; set; }
        /// <summary>
        /// Maps to the exchange_rate column in both directions and is the only decimal here; the
        /// money amounts are whole-number long values.
        /// </summary>
        public decimal BOT { get; set; } 
        public string SP_Code { get; set; } 
        public string Pay_RefID { get; set; } 
        public string Control_Num { get; set; } 
        public string Pay_Opt { get; set; } 
        public string Pay_Channel { get; set; } 
        public string Pay_Name { get; set; }
        public string Transporter_Phone { get; set; }
        public string Transporter_Email { get; set; }
        public string Transporter_Name { get; set; }
        public string Invoice_No { get; set; }
        public string Truck_No { get; set; }
        public string Trailer_No { get; set; }
        public string Currency_Type { get; set; }
        public string Posted_By { get; set; }
        /// <summary>
        /// AddReconciliation stores the current clock time instead of this value, and
        /// GetRecon_Inbox does not read it back.
        /// </summary>
        public DateTime Posted_Date { get; set; }
        /// <summary>
        /// Maps to paid_amount in both directions; PaidAmount is not involved in either the insert
        /// or the read.
        /// </summary>
        public long Amount { get; set; }
        public long Surcharge_Fee { get; set; }
        public string Examined { get; set; }
        public string Authorized { get; set; }
        public long Receipt_No_Service { get; set; }
        public string Error_Text { get; set; }

        public void AddReconciliation(Reconciliation py)
        {
            using (epsEntities1 dbcontext = new epsEntities1())
            {

                // Property names differ from column names, for example Invoice_No goes to
                // invoice_sno, Currency_Type to currency_code and BOT to exchange_rate.
                // Invoice_Amount, Invoice_Amount_Local, Surcharge_Fee, Audit fields and
                // Posted_Date from py are not copied.
                reconciliation_details recd = new reconciliation_details()
                {
                    payment_sno = py.Payment_SNo,
                    payment_date = py.Payment_Date,
                    payment_time = py.Payment_Time,
                    invoice_sno = py.Invoice_No,
                    transporter_name = py.Transporter_Name, 
                    transporter_phone_no = py.Transporter_Phone,
                    transporter_email = py.Transporter_Email,
                    currency_code = py.Currency_Type,
                    exchange_rate = py.BOT,
                    paid_amount = py.Amount,
                    pay_trans_no = py.Payment_Trans_No,
                    receipt_no = py.Receipt_No, 
                    remarks = py.Remarks,
                    batch_no = py.Batch_No,
                    authorize_id = py.Authorize_Id,
                    secure_hash = py.Secure_Hash,
                    response_code = py.Response_Code,
                    merchant = py.Merchant,
                    card = py.Card,
                    token=py.Token, 
                    status = py.Status,
                    response = py.Response,
                    posted_by = py.Posted_By,
                    posted_date = DateTime.Now,
                    sp_code=py.SP_Code,
                    pay_refid=py.Pay_RefID,
                    control_num = py.Control_Num,
                    pay_opt = py.Pay_Opt,
                    pay_channel = py.Pay_Channel,
                    pay_name = py.Pay_Name
                };

                dbcontext.reconciliation_details.AddObject(recd);
                // The insert is committed here. If it throws, the exception reaches the caller and
                // the using block still disposes the context.
                dbcontext.SaveChanges();
                
            }
        }
        public List<Reconciliation> GetRecon_Inbox()
        {
            List<Reconciliation> rns;
            using (epsEntities1 dbcontext = new epsEntities1())
            {

                // The projection and ordering are translated into one database query. If
                // payment_date, exchange_rate or paid_amount are nullable columns, a null in any
                // row makes the cast fail while results are materialized.
                rns = dbcontext.reconciliation_details.Select(py => new Reconciliation
                {
                    SNO = py.sno,
                    Payment_SNo = py.payment_sno,
                    Payment_Date = (DateTime)py.payment_date,
                    Invoice_No = py.invoice_sno,
                    Transporter_Name = py.transporter_name,
                    Transporter_Phone = py.transporter_phone_no,
                    Transporter_Email = py.transporter_email,
                    Currency_Type = py.currency_code,
                    BOT = (decimal)py.exchange_rate,
                    Amount = (long)py.paid_amount,
                    Payment_Trans_No = py.pay_trans_no,
                    Receipt_No = py.receipt_no,
                    Remarks = py.remarks,
                    Batch_No = py.batch_no,
                    Authorize_Id = py.authorize_id,
                    Secure_Hash = py.secure_hash,
                    Response_Code = py.response_code,
                    Merchant = py.merchant,
                    Card = py.card,
                    Token = py.token,
                    Status = py.status,
                    Response = py.response,
                    SP_Code = py.sp_code,
                    Pay_RefID = py.pay_refid,
                    Control_Num = py.control_num,
                    Pay_Opt = py.pay_opt,
                    Pay_Channel = py.pay_channel,
                    Pay_Name = py.pay_name,

                }).OrderBy(k => k.SNO).ToList();

                // ToList never yields null, so the test that decides the result is the count. An
                // empty table returns null instead of an empty list, and callers must check for
                // null.
                if (rns != null && rns.Count > 0)
                {
                    return rns;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Removes the rows in reconciliation_details whose payment_date equals bt. The matching
        /// rows are first loaded into memory, then deleted one by one.
        /// </summary>
        public void DeleteReconcDetails(DateTime bt)
        {
            using (epsEntities1 dbcontext = new epsEntities1())
            {
                // The comparison is on the full DateTime value, so a bt that has a time of day
                // matches only rows stored with that exact time. When no rows match, nothing is
                // marked for deletion.
                dbcontext.reconciliation_details.Where(r => r.payment_date == bt).ToList().ForEach(dbcontext.reconciliation_details.DeleteObject);
                // All marked deletions are committed in this single call.
                dbcontext.SaveChanges();

            }
        }
    }
}
