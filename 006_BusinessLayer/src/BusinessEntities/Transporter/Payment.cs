/*
 * Stores and reads payment records for transporter permit applications through the epsEntities1
 * Entity Framework context. A single Payment object serves two roles: it carries the input for
 * writes and it is the shape of query results. Every method opens and disposes its own context, so
 * no tracked entity survives between calls and callers only pass or receive plain Payment values.
 * AddPayment_Service is the one multi-table path: it records the payment and, in one transaction,
 * advances the permit application, logs an employee comment, updates the application status and
 * issues permit details. Check rows are created by AddPayment_Service_Check and found through the
 * control-number and null-status queries. They are later completed by the UpdatePaymentStatus
 * methods, which take their new values from the instance they are called on.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    /// <summary>
    /// Each Add method reads, and each query fills, only a subset of these properties. Any property
    /// a given method does not touch keeps its default value, for example null strings, zero
    /// numbers and DateTime.MinValue.
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// Key of the payment rows. The check lookups and GetPaymentDetails match on it, and the
        /// GetLastInsertedId methods return its highest value per table.
        /// </summary>
        public long Payment_SNO { get; set; }
        /// <summary>
        /// Written to invoice_no in payment_table and payment_cc. Invoice_No further down feeds
        /// permit_details instead.
        /// </summary>
        public long Invoice_SNO { get; set; }
        public long Invoice_Amount { get; set; }
        /// <summary>
        /// String application number stored on payment rows. The permit workflow in
        /// AddPayment_Service keys on the numeric Application_No_Service instead.
        /// </summary>
        public string Application_No { get; set; }
        public DateTime Payment_Date { get; set; }
        public string Payment_Type { get; set; }
        public string Payment_Trans_No { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Stored as bill_amount in payment_table, payment_cc and payment_check. AddPayment and
        /// AddPayment_GEPG never set it.
        /// </summary>
        public long Bill_Amount { set; get; }
        public long Amount { get; set; }
        public string Receipt_No { get; set; }
        public string Batch_No { get; set; }
        public string Authorize_Id { get; set; }
        public string Secure_Hash { get; set; }
        public string Response_Code { get; set; }
        public string Merchant { get; set; }
        public string Message { get; set; }
        public string Card { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// Status of the payment row. The approval queries only match rows whose value is exactly
        /// "Passed", and check rows whose status is still null are the ones the pending-check
        /// queries return.
        /// </summary>
        public string Status { get; set; }
        public string Response { get; set; }
        /// <summary>
        /// User id stamped on new payment rows and on the permit_apply row that AddPayment_Service
        /// updates.
        /// </summary>
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        /// <summary>
        /// AuditID, AuditAction and Audit_Date are filled only by the payment_table_audit queries
        /// near the end of the class.
        /// </summary>
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        /// <summary>
        /// Mapped to the bot column. Reads cast it back to decimal from a nullable column, as GetDC
        /// shows.
        /// </summary>
        public decimal BOT { get; set; }
        public decimal BOT_API { get; set; }
        public string SP_Code { get; set; }
        public string Pay_RefID { get; set; }
        /// <summary>
        /// Lookup key for check rows and for GetPayment_API, GetPayment_APISuc, GetPayment_Check
        /// and ValidateCNT.
        /// </summary>
        public string Control_Num { get; set; }
        public string Pay_Opt { get; set; }
        public string Pay_Channel { get; set; }
        public string Pay_Name { get; set; }
        public string Cell_Num { get; set; }
        /// <summary>
        /// Written to and read from the name column. Pay_Email likewise maps to the email column.
        /// </summary>
        public string Name_API { get; set; }
        public string Pay_Email { get; set; }
        /// <summary>
        /// Each numbered status field targets a different table in AddPayment_Service. Status2 goes
        /// to permit_apply; Status3 goes with Status_ID and Comments_From to emp_comments; Status4
        /// goes with Status_ID2 and Comments_From2 to application_status.
        /// </summary>
        public string Status2 { get; set; }
        public long Comments_ID { get; set; }
        public long Emp_Detail_ID { get; set; }
        /// <summary>
        /// Narrowed to int when written to emp_comments.transporter_id.
        /// </summary>
        public long Transporter_ID { get; set; }
        public long Status_Code { get; set; }
        /// <summary>
        /// Numeric application number used to find the permit_apply and application_status rows. It
        /// is narrowed to int for emp_comments.application_no.
        /// </summary>
        public long Application_No_Service { get; set; }
        public string Comments { get; set; }
        public DateTime Comments_Date { get; set; }
        public string FullName { get; set; }
        public string Designation { get; set; }
        public string Status3 { get; set; }
        public int Status_ID { get; set; }
        public string Comments_From { get; set; }
        public string Comments_Given { get; set; }
        public long SNo { get; set; }
        public long Status_ID2 { get; set; }
        public string Status4 { get; set; }
        public string Comments_From2 { get; set; }
        public string Comments_Forward { get; set; }
        public string Comments_Return { get; set; }
        public string Flag { get; set; }
        public DateTime Update_Date { get; set; }
        /// <summary>
        /// Narrowed to int for permit_details.permit_no.
        /// </summary>
        public long Permit_No { get; set; }
        /// <summary>
        /// String application number written only to permit_details. It is kept separate from both
        /// Application_No and Application_No_Service.
        /// </summary>
        public string Permit_Application_No { get; set; }
        public string Transporter_Name { get; set; }
        public DateTime Permit_Date { get; set; }
        /// <summary>
        /// AddPayment_Service fills permit_details.permit_fee_date from Payment_Date, not from this
        /// property.
        /// </summary>
        public DateTime Permit_Fee_Date { get; set; }
        public string Cargo_Type { get; set; }
        public string Truck_Type { get; set; }
        public string Truck_No { get; set; }
        public string Designation2 { get; set; }
        public string Trailer_No { get; set; }
        public string Axel_Configuration { get; set; }
        public decimal Total_Width { get; set; }
        public decimal Total_Height { get; set; }
        public decimal Total_Length { get; set; }
        public int Total_Weight { get; set; }
        public string Cargo_Details { get; set; }
        public string Route_From { get; set; }
        public string Route_To { get; set; }
        public string Route_Via { get; set; }
        public string Zallalin_Required { get; set; }
        public string Weight_Ticket { get; set; }
        public int No_Of_Escor_Veh { get; set; }
        public string Escort_Veh_Type1 { get; set; }
        public string Escort_Veh_No1 { get; set; }
        public string Escort_Veh_Type2 { get; set; }
        public string Escort_Veh_No2 { get; set; }
        public string Letter_Trafic_Police { get; set; }
        public string Survey_Route_Report { get; set; }
        public string Advertisement { get; set; }
        public string Cargo_Drawings { get; set; }
        public string Status5 { get; set; }
        public string Posted_By { get; set; }
        public DateTime Posted_Date { get; set; }
        public long Permit_Fee { get; set; }
        public decimal Surcharge_Fee { get; set; }
        public string Examined { get; set; }
        public string Authorized { get; set; }
        /// <summary>
        /// Written to permit_details.invoice_no. Receipt_No_Service likewise goes to
        /// permit_details.receipt_no.
        /// </summary>
        public long Invoice_No { get; set; }
        public long Receipt_No_Service { get; set; }
        /// <summary>
        /// This is the only value AddErrorLogs persists from the instance; the log timestamp is
        /// taken at insert time.
        /// </summary>
        public string Error_Text { get; set; }
        public string Applicant_Name { get; set; }
        public string CargoLoad { get; set; }
        public long? CargoLoadNo { get; set; }
        public string LoadCat { get; set; }
        public long? LoadNo { get; set; }
        public string VType { get; set; }
        public long? VTypeNo { get; set; }
        public string OwnHire { get; set; }
        public long? Mass_Weight { get; set; }

        /// <summary>
        /// Runs the permit payment workflow as one unit. The steps run in this order: insert the
        /// payment, update permit_apply, insert an emp_comments row, update application_status,
        /// then insert permit_details. The two updates are skipped when their rows are missing, but
        /// the three inserts always happen. The scope is completed only after the last SaveChanges,
        /// so an exception at any step leaves it uncommitted and the earlier saves roll back with
        /// it.
        /// </summary>
        public void AddPayment_Service(Payment py)
        {
            using (System.Transactions.TransactionScope transaction = new System.Transactions.TransactionScope())
            {
                // Every query and SaveChanges below runs inside the scope, so the database work
                // joins its ambient transaction rather than committing on its own.
                using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
                {
                    // payment_date comes from the caller here, whereas AddPayment and
                    // AddPayment_GEPG stamp the current time. Only auditdate is set locally.
                    var c = new DataLayer.EDMX.payment_table()
                    {
                        payment_sno = py.Payment_SNO,
                        application_no = py.Application_No,
                        payment_date = py.Payment_Date,
                        payment_type = py.Payment_Type,
                        pay_trans_no = py.Payment_Trans_No,
                        currency = py.Currency,
                        bill_amount = py.Bill_Amount,
                        amount = py.Amount,
                        receipt_no = py.Receipt_No,
                        message = py.Message,
                        batch_no = py.Batch_No,
                        authorize_id = py.Authorize_Id,
                        secure_hash = py.Secure_Hash,
                        response_code = py.Response_Code,
                        merchant = py.Merchant,
                        card = py.Card,
                        token = py.Token,
                        status = py.Status,
                        response = py.Response,
                        auditby = py.AuditBy,
                        bot = py.BOT,
                        invoice_no = py.Invoice_SNO,
                        sp_code = py.SP_Code,
                        pay_refid = py.Pay_RefID,
                        control_num = py.Control_Num,
                        pay_opt = py.Pay_Opt,
                        pay_channel = py.Pay_Channel,
                        pay_name = py.Pay_Name,
                        cell_num = py.Cell_Num,
                        name = py.Name_API,
                        email = py.Pay_Email,
                        auditdate = DateTime.Now
                    };
                    // Saved before the application records change. The row stays uncommitted until
                    // transaction.Complete runs.
                    db.payment_table.AddObject(c);
                    db.SaveChanges();

                    // Matched on the numeric Application_No_Service, not the string Application_No
                    // used for the payment row. With several matches, FirstOrDefault takes
                    // whichever row the database returns first.
                    var cc = db.permit_apply.Where(u => u.application_no == py.Application_No_Service).FirstOrDefault();
                    // A missing permit_apply row is not treated as an error: the status update is
                    // skipped and the workflow carries on with the later steps.
                    if (cc != null)
                    {
                        cc.status = py.Status2;
                        cc.auditby = py.AuditBy;
                        cc.auditdate = DateTime.Now;

                        db.SaveChanges();
                    }

                    // Inserted unconditionally, even when no permit_apply row was found. Both long
                    // ids are narrowed to int; values outside the int range either wrap or throw,
                    // depending on the checked-arithmetic setting.
                    var c1 = new DataLayer.EDMX.emp_comments()
                    {
                        emp_detail_ID = py.Emp_Detail_ID,
                        transporter_id = (int)py.Transporter_ID,
                        application_no = (int)py.Application_No_Service,
                        Comments = py.Comments,
                        comments_date = DateTime.Now,
                        full_name = py.FullName,
                        designation = py.Designation,
                        status = py.Status3,
                        status_id = py.Status_ID,
                        comments_from = py.Comments_From,
                        comments_given = py.Comments_Given
                    };
                    db.emp_comments.AddObject(c1);
                    db.SaveChanges();

                    // application_status is updated only when both this row and the permit_apply
                    // row exist. For example, if permit_apply was found but there is no status
                    // row, nothing changes in this step.
                    var cc1 = db.application_status.Where(u => u.application_no == py.Application_No_Service).FirstOrDefault();
                    if (cc != null && cc1 != null)
                    {
                        cc1.status = py.Status4;
                        cc1.status_id = py.Status_ID2;
                        cc1.comments_from = py.Comments_From2;
                        cc1.comments_forward = py.Comments_Forward;
                        cc1.comments_return = py.Comments_Return;
                        cc1.update_date = DateTime.Now;
                        // Flag is stored as the string "false", not as a boolean.
                        cc1.flag = "false";

                        // cc is still tracked by this context, so this refreshed audit time on
                        // permit_apply is written by the same SaveChanges as the status row.
                        cc.auditdate = DateTime.Now;
                        db.SaveChanges();
                    }

                    // permit_fee_date takes Payment_Date, status is the string "false" and
                    // posted_date is the current time. Permit_No is narrowed to int in the same
                    // way as the emp_comments ids.
                    var c2 = new DataLayer.EDMX.permit_details()
                    {
                        permit_no = (int)py.Permit_No,
                        application_no = py.Permit_Application_No,
                        transporter_name = py.Transporter_Name,
                        permit_date = py.Permit_Date,
                        examined = py.Examined,
                        authorized = py.Authorized,
                        permit_fee_date = py.Payment_Date,
                        permit_fee = py.Permit_Fee,
                        surcharge_fee = py.Surcharge_Fee,
                        posted_date = DateTime.Now,
                        invoice_no = py.Invoice_No,
                        receipt_no = py.Receipt_No_Service,
                        status = "false"
                    };
                    db.permit_details.AddObject(c2);
                    db.SaveChanges();

                    // Without this call, disposing the scope rolls back every save made above.
                    transaction.Complete();
                }
            }
        }
        /// <summary>
        /// Uses the same column mapping as the payment insert in AddPayment_Service, but writes to
        /// payment_cc. It performs a single SaveChanges with no transaction scope and touches no
        /// other table.
        /// </summary>
        public void AddPayment_Service_CC(Payment py)
        {

            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var c = new DataLayer.EDMX.payment_cc()
                {
                    payment_sno = py.Payment_SNO,
                    application_no = py.Application_No,
                    payment_date = py.Payment_Date,
                    payment_type = py.Payment_Type,
                    pay_trans_no = py.Payment_Trans_No,
                    currency = py.Currency,
                    bill_amount = py.Bill_Amount,
                    amount = py.Amount,
                    receipt_no = py.Receipt_No,
                    message = py.Message,
                    batch_no = py.Batch_No,
                    authorize_id = py.Authorize_Id,
                    secure_hash = py.Secure_Hash,
                    response_code = py.Response_Code,
                    merchant = py.Merchant,
                    card = py.Card,
                    token = py.Token,
                    status = py.Status,
                    response = py.Response,
                    auditby = py.AuditBy,
                    bot = py.BOT,
                    invoice_no = py.Invoice_SNO,
                    sp_code = py.SP_Code,
                    pay_refid = py.Pay_RefID,
                    control_num = py.Control_Num,
                    pay_opt = py.Pay_Opt,
                    pay_channel = py.Pay_Channel,
                    pay_name = py.Pay_Name,
                    cell_num = py.Cell_Num,
                    name = py.Name_API,
                    email = py.Pay_Email,
                    auditdate = DateTime.Now
                };
                db.payment_cc.AddObject(c);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Creates a pending check row holding only the keys, the control number and the bill
        /// amount. Status and the response fields are left unassigned, which is what
        /// GetCheckDetails and the ValidateCNT_Status methods look for until an UpdatePaymentStatus
        /// method fills them.
        /// </summary>
        public void AddPayment_Service_Check(Payment py)
        {

            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var c = new DataLayer.EDMX.payment_check()
                {
                    payment_sno = py.Payment_SNO,
                    application_no = py.Application_No,
                    pay_trans_no = py.Payment_Trans_No,
                    bill_amount = py.Bill_Amount,
                    control_num = py.Control_Num,
                    auditdate = DateTime.Now
                };
                db.payment_check.AddObject(c);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Appends one service_error_logs row containing Error_Text and the current time.
        /// </summary>
        public void AddErrorLogs(Payment py)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var t = new DataLayer.EDMX.service_error_logs()
                {
                    error = py.Error_Text,
                    submitdate = DateTime.Now
                };
                db.service_error_logs.AddObject(t);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Inserts a payment_table row without invoice, bill amount, control number or payer
        /// contact fields, and stamps payment_date with the current time instead of Payment_Date.
        /// Payment_SNO and Amount are cast to int, so values outside the int range either wrap or
        /// throw, depending on the checked-arithmetic setting.
        /// </summary>
        public void AddPayment(Payment py)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var c = new DataLayer.EDMX.payment_table()
                {
                    payment_sno = (int)py.Payment_SNO,
                    application_no = py.Application_No,
                    payment_date = DateTime.Now,
                    payment_type = py.Payment_Type,
                    pay_trans_no = py.Payment_Trans_No,
                    currency = py.Currency,
                    amount = (int)py.Amount,
                    receipt_no = py.Receipt_No,
                    message = py.Message,
                    batch_no = py.Batch_No,
                    authorize_id = py.Authorize_Id,
                    secure_hash = py.Secure_Hash,
                    response_code = py.Response_Code,
                    merchant = py.Merchant,
                    card = py.Card,
                    token = py.Token,
                    status = py.Status,
                    response = py.Response,
                    bot = py.BOT,
                    auditby = py.AuditBy,
                    auditdate = DateTime.Now
                };
                db.payment_table.AddObject(c);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Writes the same columns as AddPayment, but assigns Payment_SNO and Amount without the
        /// int cast.
        /// </summary>
        public void AddPayment_GEPG(Payment py)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var c = new DataLayer.EDMX.payment_table()
                {
                    payment_sno = py.Payment_SNO,
                    application_no = py.Application_No,
                    payment_date = DateTime.Now,
                    payment_type = py.Payment_Type,
                    pay_trans_no = py.Payment_Trans_No,
                    currency = py.Currency,
                    amount = py.Amount,
                    receipt_no = py.Receipt_No,
                    message = py.Message,
                    batch_no = py.Batch_No,
                    authorize_id = py.Authorize_Id,
                    secure_hash = py.Secure_Hash,
                    response_code = py.Response_Code,
                    merchant = py.Merchant,
                    card = py.Card,
                    token = py.Token,
                    status = py.Status,
                    response = py.Response,
                    bot = py.BOT,
                    auditby = py.AuditBy,
                    auditdate = DateTime.Now
                };
                db.payment_table.AddObject(c);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Compares the argument with control_num in payment_check. Returns true when at least one
        /// row matches; the count is computed by the database.
        /// </summary>
        public bool ValidateCNT(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                if (db.payment_check.Where(u => u.control_num == appno).Count() > 0)
                {
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Lists check rows that have a control number and no status, sorted by ascending
        /// payment_sno. ToList yields an empty list when no row matches.
        /// </summary>
        public List<Payment> GetCheckDetails()
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_check
                         where c.control_num != null
                         && c.status == null
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Application_No = c.application_no,
                             Payment_Trans_No = c.pay_trans_no,
                             Status = c.status,
                             Control_Num = c.control_num,
                             Bill_Amount = (long)c.bill_amount,

                         }).OrderBy(m => m.Payment_SNO).ToList();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns the first payment_check row with the given control number, or null when none
        /// exists. There is no ordering, so the database decides which row is chosen among
        /// duplicates.
        /// </summary>
        public Payment GetPayment_Check(string tno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_check
                         where c.control_num == tno
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Application_No = c.application_no,
                             Payment_Trans_No = c.pay_trans_no,
                             Status = c.status,
                             Control_Num = c.control_num,
                             Bill_Amount = (long)c.bill_amount,

                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns true when any payment_check row has a null status, whatever its control number.
        /// </summary>
        public bool ValidateCNT_Status()
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                if (db.payment_check.Where(u => u.status == null).Count() > 0)
                {
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Narrower form of ValidateCNT_Status. It returns true only when a row with this control
        /// number still has a null status, so a control number whose rows all carry a status
        /// returns false.
        /// </summary>
        public bool ValidateCNT_Status1(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                if (db.payment_check.Where(u => u.control_num == appno && u.status == null).Count() > 0)
                {
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Finds the payment_check row by transaction number and takes the highest payment_sno when
        /// several rows share it. pm supplies only that lookup key; the five values written come
        /// from the instance this method is called on. A caller must therefore set Authorize_Id,
        /// Card, SP_Code, Response and Status on that instance. When no row matches, nothing is
        /// written and no error is raised.
        /// </summary>
        public void UpdatePaymentStatus(Payment pm)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {

                var c = db.payment_check.Where(u => u.pay_trans_no == pm.Payment_Trans_No).OrderByDescending(k => k.payment_sno).FirstOrDefault();
                if (c != null)
                {
                    c.authorize_id = Authorize_Id;
                    c.card = Card;
                    c.sp_code = SP_Code;
                    c.response = Response;
                    c.status = Status;
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Performs the same five-field write as UpdatePaymentStatus, but locates the row by
        /// pm.Payment_SNO. The values again come from this instance, not from pm.
        /// </summary>
        public void UpdatePaymentStatus_Check(Payment pm)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var c = db.payment_check.Where(u => u.payment_sno == pm.Payment_SNO).FirstOrDefault();
                if (c != null)
                {
                    c.authorize_id = Authorize_Id;
                    c.card = Card;
                    c.sp_code = SP_Code;
                    c.response = Response;
                    c.status = Status;
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Sets only status, taken from this instance, on the check row whose payment_sno matches
        /// pm. The other response fields stay as they were.
        /// </summary>
        public void UpdatePaymentStatus_Check1(Payment pm)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var c = db.payment_check.Where(u => u.payment_sno == pm.Payment_SNO).FirstOrDefault();
                if (c != null)
                {
                    c.status = Status;
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Returns true when payment_table has any row for this application number, whatever its
        /// status.
        /// </summary>
        public bool ValidateAppno(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                if (db.payment_table.Where(u => u.application_no == appno).Count() > 0)
                {
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Stricter than ValidateAppno: only rows whose status is exactly "Passed" count. An
        /// application with only failed or unfinished attempts returns false.
        /// </summary>
        public bool ValidateAppno_Status(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                if (db.payment_table.Where(u => u.application_no == appno && u.status == "Passed").Count() > 0)
                {
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Looks up a payment_table row by control number with no status filter, returning null
        /// when none matches. BOT is cast from the row in the same way as in
        /// GetPAppDetails_Approve, so a null bot fails during materialization here too.
        /// </summary>
        public Payment GetPayment_API(string tno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_table
                         where c.control_num == tno
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Application_No = c.application_no,
                             Name_API = c.name,
                             Cell_Num = c.cell_num,
                             Pay_Email = c.email,
                             Status = c.status,
                             BOT = (decimal)c.bot,
                             Payment_Trans_No = c.pay_trans_no,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Card = c.card,
                             Amount = (long)c.amount,
                             Payment_Date = (DateTime)c.payment_date,
                             Control_Num = c.control_num,
                             Pay_Channel = c.pay_channel,
                             Pay_Name = c.pay_name,
                             Pay_Opt = c.pay_opt,
                             Pay_RefID = c.pay_refid,
                             SP_Code = c.sp_code,

                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Uses the same projection as GetPayment_API, restricted to rows whose status is "Passed".
        /// A control number whose rows have any other status yields null.
        /// </summary>
        public Payment GetPayment_APISuc(string tno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_table
                         where c.control_num == tno && c.status == "Passed"
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Application_No = c.application_no,
                             Name_API = c.name,
                             Cell_Num = c.cell_num,
                             Pay_Email = c.email,
                             Status = c.status,
                             BOT = (decimal)c.bot,
                             Payment_Trans_No = c.pay_trans_no,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Card = c.card,
                             Amount = (long)c.amount,
                             Payment_Date = (DateTime)c.payment_date,
                             Control_Num = c.control_num,
                             Pay_Channel = c.pay_channel,
                             Pay_Name = c.pay_name,
                             Pay_Opt = c.pay_opt,
                             Pay_RefID = c.pay_refid,
                             SP_Code = c.sp_code,

                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Fetches only the response code, response, receipt and transaction number for one
        /// payment_sno; every other property on the result keeps its default. The int argument is
        /// compared with the stored payment_sno.
        /// </summary>
        public Payment GetPaymentDetails(int pno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_table
                         where c.payment_sno == pno
                         select new Payment
                         {
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Payment_Trans_No = c.pay_trans_no
                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns one payment row for the application regardless of status. There is no ordering,
        /// so the database decides which attempt comes back when there are several;
        /// GetPAppDetails_Approve is the variant restricted to "Passed" rows.
        /// </summary>
        public Payment GetPAppDetails(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_table
                         where c.application_no == appno
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Payment_Trans_No = c.pay_trans_no,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Application_No = c.application_no,
                             Payment_Type = c.payment_type,
                             Amount = (long)c.amount,
                             Payment_Date = (DateTime)c.payment_date,
                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Only rows with a non-null bot are considered. The value is cast to decimal
        /// before being stored in the decimal BOT.
        /// </summary>
        public Payment GetDC(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                // Applies no ordering, so when several rows for the application carry a bot value,
                // the database decides which one is read. Returns null when none do.
                var v = (from c in db.payment_table
                         where c.bot != null
                         && c.application_no == appno
                         select new Payment
                         {
                             BOT = (decimal)c.bot
                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Only "Passed" rows are matched. The bot value is cast to decimal, so a null bot throws
        /// during materialization.
        /// </summary>
        public Payment GetPAppDetails_Approve(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                // Returns null when the application has no "Passed" row. Among several such rows,
                // the database decides which one is returned.
                var v = (from c in db.payment_table
                         where c.application_no == appno
                         && c.status == "Passed"
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Payment_Trans_No = c.pay_trans_no,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Application_No = c.application_no,
                             Payment_Type = c.payment_type,
                             Amount = (long)c.amount,
                             Payment_Date = (DateTime)c.payment_date,
                             BOT = (decimal)c.bot,
                         }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns every payment row for one application, unsorted, and an empty list when there
        /// are none.
        /// </summary>
        public List<Payment> GetPaymentAppDetails(string appno)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_table
                         where c.application_no == appno
                         select new Payment
                         {
                             Payment_SNO = c.payment_sno,
                             Payment_Trans_No = c.pay_trans_no,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Application_No = c.application_no,
                             Amount = (long)c.amount,
                             Payment_Date = (DateTime)c.payment_date,
                         }).ToList();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Reads every "Passed" row of payment_table_audit with no date bound. AuditDone is filled
        /// from application_no, the same value placed in Application_No.
        /// </summary>
        public List<Payment> GetPaymentDetails_Audit()
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from c in db.payment_table_audit
                         where c.status == "Passed"
                         select new Payment
                         {
                             AuditID = c.auditid,
                             AuditAction = c.auditaction,
                             Payment_SNO = c.payment_sno,
                             Application_No = c.application_no,
                             Payment_Type = c.payment_type,
                             Amount = (long)c.amount,
                             Message = c.message,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Payment_Trans_No = c.pay_trans_no,
                             Audit_Date = (DateTime)c.auditdate,
                             AuditDone = c.application_no,
                         }).ToList();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Uses the same projection as GetPaymentDetails_Audit, limited to "Passed" audit rows
        /// stamped between frm and one day after to.
        /// </summary>
        public List<Payment> GetPaymentDetails_Audit_Date(DateTime frm, DateTime to)
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                // Moves the upper bound forward by one day so that a midnight to covers that whole
                // day. For example, to at the start of day 5 gives add at the start of day 6;
                // because the test is <=, a row stamped exactly at that second midnight is also
                // included. If to already carries a time of day, the window reaches that same time
                // on the next day.
                DateTime add = to.AddDays(1);
                var v = (from c in db.payment_table_audit
                         where c.auditdate >= frm && c.auditdate <= add && c.status == "Passed"
                         select new Payment
                         {
                             AuditID = c.auditid,
                             AuditAction = c.auditaction,
                             Payment_SNO = c.payment_sno,
                             Application_No = c.application_no,
                             Payment_Type = c.payment_type,
                             Amount = (long)c.amount,
                             Message = c.message,
                             Response_Code = c.response_code,
                             Response = c.response,
                             Receipt_No = c.receipt_no,
                             Payment_Trans_No = c.pay_trans_no,
                             Audit_Date = (DateTime)c.auditdate,
                             AuditDone = c.application_no
                         }).ToList();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns the highest payment_sno in payment_table by sorting descending and taking the
        /// first row. First throws InvalidOperationException when the table is empty.
        /// </summary>
        public long GetLastInsertedId()
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var query = db.payment_table.Select(x => x);
                return query.OrderByDescending(x => x.payment_sno).First().payment_sno;
            }
        }
        /// <summary>
        /// Same as GetLastInsertedId, but for payment_cc; it likewise throws when that table has no
        /// rows.
        /// </summary>
        public long GetLastInsertedId1()
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var query = db.payment_cc.Select(x => x);
                return query.OrderByDescending(x => x.payment_sno).First().payment_sno;
            }
        }
        /// <summary>
        /// Same as GetLastInsertedId, but for payment_check, whose rows come from
        /// AddPayment_Service_Check; it throws when the table is empty.
        /// </summary>
        public long GetLastInsertedId2()
        {
            using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
            {
                var query = db.payment_check.Select(x => x);
                return query.OrderByDescending(x => x.payment_sno).First().payment_sno;
            }
        }
    }
}
