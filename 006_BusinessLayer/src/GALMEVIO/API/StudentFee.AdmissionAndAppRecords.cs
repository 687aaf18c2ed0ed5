/*
 * Reads student fee data through SQL Server stored procedures and packs it into a
 * ResponseStudentFeeBO for API callers. Each method builds a CommandExecutor from the connection
 * string held in the application-level "Setting" hashtable, fills an SpParameters list, runs
 * ExecuteDataSet, then copies the @Rcode and @Rmessage output values into responseCode and
 * responseMessage. Result rows are mapped into typed lists wrapped in one StudentFeeBO placed in
 * responseObject. Two methods share the same five-table mapping and differ in procedure and lookup
 * key, and one returns its table as a JSON string. Any exception becomes responseCode "0" with the
 * exception text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Microsoft.CSharp;
using BusinessLayer.GALMEVIO.BO;
namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {
        /// <summary>
        /// Runs [dbo].[GetPendingFeeRemarks] and returns the rows of its first table as
        /// PendingRemarks items inside one StudentFeeBO; the Action value picks what the procedure
        /// does, and a "Delete" call is mapped the same way, returning whatever first table the
        /// procedure sends back.
        /// </summary>
        public ResponseStudentFeeBO GetPendingFeeRemarks(StudentFeeBO objStudentFeeBO)
        {

            ResponseStudentFeeBO objResponseBO = new ResponseStudentFeeBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable Htin = new Hashtable();
                // The connection string is looked up on every call from Application["Setting"], so
                // that hashtable must be loaded before requests arrive; a missing Setting entry or
                // a null HttpContext.Current throws a NullReferenceException, which the catch
                // below reports as code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Names the single result set expected from the procedure; the code below reads it
                // by position, as Tables[0], not by this name.
                String[] TableName = { "RemarksPending" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Actions are compared with case-sensitive equality, so "get" or "delete" matches
                // neither branch and the procedure then receives only @Action and the two output
                // parameters.
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                if (objStudentFeeBO.Action =="Get")
                {
                    // For "Get", @AdmissionNo is sent as SQL NULL and only the school id carries a
                    // value.
                    sp.Add("@AdmissionNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Schoolid", DbType.Int32, objStudentFeeBO.Schoolid, ParameterDirection.Input);
                }
                if (objStudentFeeBO.Action == "Delete")
                {
                    // For "Delete", both the admission number and the school id come straight from
                    // the request object.
                    sp.Add("@AdmissionNo", DbType.String, objStudentFeeBO.AdmissionNo, ParameterDirection.Input);
                    sp.Add("@Schoolid", DbType.Int32, objStudentFeeBO.Schoolid, ParameterDirection.Input);
                }
                
                // These outputs are read back through GetOutputParamValue only after
                // ExecuteDataSet has returned.
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Filling the data set and setting the output values happen in this one call; a
                // SQL error thrown here skips all mapping and goes to the catch.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetPendingFeeRemarks]", dataSet, TableName, sp);
                List<PendingRemarks> pendingRemarksLst = new List<PendingRemarks>();


                // @Rcode is an Int16 output turned into text, so a returned 1 becomes "1"; the
                // string, not a number, goes into responseCode.
                string Message = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string MessageString = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // An empty first table gives responseCode "0", RecordCount 0 and the fixed "No
                // Record Found !" message, discarding the procedure's own @Rcode and @Rmessage and
                // not assigning responseObject.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {

                        // Convert.ToInt32 throws on a DBNull Schoolid, which aborts the whole
                        // mapping and sends the call to the catch, while Convert.ToString turns a
                        // DBNull name or remark into an empty string.
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {

                            pendingRemarksLst.Add(new PendingRemarks
                            {

                                Schoolid = Convert.ToInt32(dr["Schoolid"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Remarks = Convert.ToString(dr["Remarks"]),

                            });

                        }
                    }

                    List<StudentFeeBO> studentFeeList = new List<StudentFeeBO>();
                    // The remarks are nested in a one-element StudentFeeBO list, the same response
                    // shape the other methods here return.
                    studentFeeList.Add(new StudentFeeBO
                    {

                        PendingRemarks = pendingRemarksLst
                        

                    });
                    objResponseBO.responseCode = Message;
                    // RecordCount is the row count of the first table, so 7 pending remarks give
                    // 7.
                    objResponseBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseBO.responseObject = studentFeeList;
                    objResponseBO.responseMessage = MessageString;
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseMessage = "No Record Found !";
                }
            }
           
                
            
            catch (Exception ex)
            {
                // Every failure, from a missing setting to a procedure error or a bad cast, ends
                // here with code "0" and ex.Message as the caller-visible message; no exception
                // leaves the method.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }

        /// <summary>
        /// Runs Fee.AddUpdateGetStudentFeewithAdmission to load one student's record, ledger, fee
        /// months, assigned fees and payable summary, looked up by admission number or fee register
        /// page id, and maps each of five result tables into its own list;
        /// GetParticularStudentRecordForApp does the same work keyed by StudentId.
        /// </summary>
        public ResponseStudentFeeBO GetParticularStudentRecordWithAdmission(StudentFeeBO objStudentFeeBO)
        {
            
            ResponseStudentFeeBO objResponseBO = new ResponseStudentFeeBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable Htin = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The code below reads the tables by index 0 to 4 in this order, so the procedure
                // must return its result sets in the same order for each list to receive the right
                // rows.
                String[] TableName = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                // Action is lower-cased before comparing, so "Get Student Record" also matches; a
                // null Action throws here and is reported through the catch, and any other action
                // sends only @Action plus the outputs.
                if (objStudentFeeBO.Action.ToLower() == "get student record")
                {
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    sp.Add("@Admno", DbType.String, GetStringOrDbNull(objStudentFeeBO.Admno), ParameterDirection.Input);
                    sp.Add("@FeeRegPageId", DbType.String, GetStringOrDbNull(objStudentFeeBO.FeeRegPageId), ParameterDirection.Input);
                    // For this action @MonthOrderTo is always 0 and @CreatedBy and @IpAddress go
                    // as SQL NULL, whatever the request object holds.
                    sp.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeewithAdmission", dataSet, TableName, sp);
              
                // The lists are created before the row check, so a table with no rows maps to an
                // empty list, never a null one, in the response.
                List<ParticularStudentRecordList> particularStudentRecordList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> particularStudentLedgerList = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> studentFeeList = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();
                string Message = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string MessageString = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Only a non-empty first table, the student record, leads to reading the other
                // four; with no student row the ledger and fee tables are ignored and "No Record
                // Found !" is returned.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                     
                        // Each integer column read with Convert.ToInt32 throws
                        // InvalidCastException on DBNull, so a student row with no RouteId or
                        // SectionId value fails the whole request with that message instead of
                        // returning partial data.
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                           
                            particularStudentRecordList.Add(new ParticularStudentRecordList
                            {
                               
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName= Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName= Convert.ToString(dr["MotherName"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                EnrollmentNo= Convert.ToString(dr["EnrollmentNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName= Convert.ToString(dr["BranchName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName= Convert.ToString(dr["SectionName"]),
                                MobileNo1= Convert.ToString(dr["MobileNo1"]),
                                AddressLine1= Convert.ToString(dr["AddressLine1"]),
                                AddressLine2= Convert.ToString(dr["AddressLine2"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RouteName= Convert.ToString(dr["RouteName"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName= Convert.ToString(dr["ConcessionName"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                FeeGroup= Convert.ToString(dr["FeeGroup"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FeeRegisterPageId = GetString(dr, "FeeRegPageId")

                            });

                        }
                    }
                    // If the set holds fewer than five tables, indexing Tables[1] to Tables[4]
                    // throws IndexOutOfRangeException and the call is reported as an error even
                    // though the student row was found.
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            // If these amount columns hold decimals, Convert.ToInt32 rounds them
                            // to the nearest even integer on a tie, so 1250.50 becomes 1250 and
                            // 1251.50 becomes 1252.
                            particularStudentLedgerList.Add(new ParticularStudentLedgerList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balalnce = Convert.ToInt32(dr["Balalnce"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                            });
                        }
                    }

                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[2].Rows)
                        {

                            // MonthOrder is kept as text while MonthValue is an integer, so
                            // comparing two MonthOrder values as strings puts "10" before "2".
                            particularStudentFeeMonthsList.Add(new ParticularStudentFeeMonthsList
                            {
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                MonthOrder= Convert.ToString(dr["MonthOrder"])
                            });
                        }
                    }

                    if (dataSet.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[3].Rows)
                        {
                             // Each row is one fee for one month; Concession and NetPayable are
                             // copied as the procedure supplies them, not recomputed here from
                             // Percentage or FixAmount.
                             studentFeeList.Add(new StudentFeeList
                            {
                            AssignFeeId = Convert.ToInt32(dr["AssignFeeId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                            FeeId = Convert.ToInt32(dr["FeeId"]),
                            MonthValue = Convert.ToInt32(dr["MonthValue"]),
                            Months = Convert.ToString(dr["Months"]),
                            FeeName = Convert.ToString(dr["FeeName"]),
                            GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                            FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                            Cid = Convert.ToInt32(dr["Cid"]),
                            Percentage = Convert.ToInt32(dr["Percentage"]),
                            FixAmount= Convert.ToInt32(dr["FixAmount"]),
                            Concession = Convert.ToInt32(dr["Concession"]),
                            NetPayable = Convert.ToInt32(dr["NetPayable"])

                            });
                        }
                    }

                    if (dataSet.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[4].Rows)
                        {
                            // Unlike the other tables, the payable summary guards every column
                            // against DBNull, substituting "" for the month name and 0 for
                            // numbers, so a row of nulls maps to an empty name and zero amounts
                            // rather than throwing.
                            payableList.Add(new PayableList
                            {
 FirstMonthName = Convert.ToString(dr["FirstMonthName"] is DBNull ? "" : dr["FirstMonthName"]),
 FirstMonthOrder = Convert.ToInt32(dr["FirstMonthOrder"] is DBNull ? 0 : dr["FirstMonthOrder"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"] is DBNull ? 0 : dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"] is DBNull ? 0 : dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"] is DBNull ? 0 : dr["NetPayable"])
                            });
                        }
                    }
                    // All five lists go into a single StudentFeeBO, so callers read the student
                    // record, ledger and fees from the first element of responseObject.
                    List<StudentFeeBO> lstStudentFee = new List<StudentFeeBO>();
                    lstStudentFee.Add(new StudentFeeBO
                    {

                        particularStudentRecordList = particularStudentRecordList,
                        particularStudentLedgerList = particularStudentLedgerList,
                        particularStudentFeeMonthsList = particularStudentFeeMonthsList,
                        studentFeeList = studentFeeList,
                        payableList = payableList 

                    });
                    objResponseBO.responseCode = Message;
                    // RecordCount sums the rows of all five tables, so 1 student, 3 receipts, 12
                    // months, 20 fee lines and 1 payable row give 37; it is not a count of
                    // students.
                    objResponseBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count + dataSet.Tables[2].Rows.Count + dataSet.Tables[3].Rows.Count + dataSet.Tables[4].Rows.Count;
                    objResponseBO.responseObject = lstStudentFee;
                    objResponseBO.responseMessage = MessageString; 
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseMessage = "No Record Found !";
                }
            }
            catch (Exception ex)
            {
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }

        /// <summary>
        /// Runs [Fee].[GetPaidMonthStudentwise] for one student in one branch and returns the first
        /// result table serialized as a JSON string in dtasstring rather than as typed objects.
        /// </summary>
        public ResponseStudentFeeBO GetPaidMonthStudentwise(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponseBO = new ResponseStudentFeeBO();
            // Starts empty and is only replaced when the table has rows, so a student with no paid
            // months gets dtasstring "" rather than "[]".
            string feeLedgerList = string.Empty;
            string MessageString = string.Empty;
            try
            {
                Hashtable Htin = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                String[] TableName = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // No @Action is sent; every call passes the same parameters, keyed by BranchId and
                // StudentId.
                sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetPaidMonthStudentwise]", dataSet, TableName, sp);
                string Message = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                MessageString = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Replaces the instance member ObjFeeCancelReport with a new empty list, a change
                // that stays on this StudentFee object after the call returns.
                ObjFeeCancelReport = new List<FeeCanceDetail>();

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row
                        // keyed by column name, so the column names the procedure returns become
                        // the property names the caller reads.
                        feeLedgerList = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<StudentFeeBO> studentFeeList = new List<StudentFeeBO>();
                    studentFeeList.Add(new StudentFeeBO
                    {
                        dtasstring = feeLedgerList

                    });
                    // Unlike the other methods, an empty table still reports the procedure's
                    // @Rcode and @Rmessage, with RecordCount 0 and an empty dtasstring, instead of
                    // the "No Record Found !" fallback.
                    objResponseBO.responseCode = Message;
                    objResponseBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseBO.responseObject = studentFeeList;
                    objResponseBO.responseMessage = MessageString;
                }
            }
            catch (Exception ex)
            {
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }

        /// <summary>
        /// Runs Fee.AddUpdateGetStudentFeeForApp with the same five-table layout as
        /// GetParticularStudentRecordWithAdmission but looks the student up by StudentId, and its
        /// record mapping does not fill FeeRegisterPageId.
        /// </summary>
        public ResponseStudentFeeBO GetParticularStudentRecordForApp(StudentFeeBO objStudentFeeBO)
        {

            ResponseStudentFeeBO objResponseBO = new ResponseStudentFeeBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable Htin = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableName = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                if (objStudentFeeBO.Action.ToLower() == "get student record")
                {
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    // The student is identified by @StudentId alone, with no @Admno or
                    // @FeeRegPageId, so the two fee procedures are called with different parameter
                    // sets.
                    sp.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    sp.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeeForApp", dataSet, TableName, sp);

                List<ParticularStudentRecordList> particularStudentRecordList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> particularStudentLedgerList = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> studentFeeList = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();
                string Message = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string MessageString = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // As in the admission variant, without a student row the other four tables are not
                // read and the fixed "No Record Found !" reply is returned.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {

                            // This mapping matches the admission variant field for field apart
                            // from FeeRegisterPageId, so a change to the returned columns has to
                            // be made in both methods.
                            particularStudentRecordList.Add(new ParticularStudentRecordList
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"])

                            });

                        }
                    }
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            particularStudentLedgerList.Add(new ParticularStudentLedgerList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balalnce = Convert.ToInt32(dr["Balalnce"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                            });
                        }
                    }

                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[2].Rows)
                        {

                            particularStudentFeeMonthsList.Add(new ParticularStudentFeeMonthsList
                            {
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                MonthOrder = Convert.ToString(dr["MonthOrder"])
                            });
                        }
                    }

                    if (dataSet.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[3].Rows)
                        {
                            studentFeeList.Add(new StudentFeeList
                            {
                                AssignFeeId = Convert.ToInt32(dr["AssignFeeId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                Percentage = Convert.ToInt32(dr["Percentage"]),
                                FixAmount = Convert.ToInt32(dr["FixAmount"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"])

                            });
                        }
                    }

                    if (dataSet.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[4].Rows)
                        {
                            payableList.Add(new PayableList
                            {
FirstMonthName = Convert.ToString(dr["FirstMonthName"] is DBNull ? "" : dr["FirstMonthName"]),
FirstMonthOrder = Convert.ToInt32(dr["FirstMonthOrder"] is DBNull ? 0 : dr["FirstMonthOrder"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"] is DBNull ? 0 : dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"] is DBNull ? 0 : dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"] is DBNull ? 0 : dr["NetPayable"])
                            });
                        }
                    }
                    List<StudentFeeBO> lstStudentFee = new List<StudentFeeBO>();
                    lstStudentFee.Add(new StudentFeeBO
                    {

                        particularStudentRecordList = particularStudentRecordList,
                        particularStudentLedgerList = particularStudentLedgerList,
                        particularStudentFeeMonthsList = particularStudentFeeMonthsList,
                        studentFeeList = studentFeeList,
                        payableList = payableList

                    });
                    objResponseBO.responseCode = Message;
                    // As before, the count adds the rows of all five tables, so it grows with the
                    // ledger and fee lines of the single student.
                    objResponseBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count + dataSet.Tables[2].Rows.Count + dataSet.Tables[3].Rows.Count + dataSet.Tables[4].Rows.Count;
                    objResponseBO.responseObject = lstStudentFee;
                    objResponseBO.responseMessage = MessageString;
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseMessage = "No Record Found !";
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the caller; the exception type, stack trace and any
                // inner exception are not carried in the response.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }
    }
}
