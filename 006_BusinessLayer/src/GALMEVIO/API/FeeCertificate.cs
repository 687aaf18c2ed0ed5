/*
 * Turns rows returned by SQL Server stored procedures into certificate responses: fee, hostel-fee,
 * game-event, annexure, subject-change and participation certificates. Each public method reads
 * the connection string from the web application's "Setting" table and fills an SpParameters set.
 * It runs one procedure through CommandExecutor into a DataSet, then reads the @Rcode and
 * @Rmessage outputs. Result sets are read by position: fee methods turn the first set into typed
 * student and branch header rows and the second into fee lines, while other methods serialise
 * whole tables to JSON strings. Results go back in a ResponseFeeCertificateBO whose responseObject
 * wraps one FeeCertificateBO, or null in ParticipateCertificateLandscape when no rows come back.
 * Every public method catches all exceptions and reports them as response code "0" with the
 * exception text.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Apart from three list properties, the class keeps no state between calls: every method
    /// builds its own DataSet, parameter set and executor. Callers normally reach it through
    /// _getInstance, although no constructor is declared, so the implicit public one also lets code
    /// create separate instances whose properties are not shared.
    /// </summary>
    public class FeeCertificate
    {
        /// <summary>
        /// Backing field for _getInstance. It stays null until the getter is first read and then
        /// holds the one shared instance for as long as the static field lives in the AppDomain.
        /// </summary>
        private static FeeCertificate objectFeeCertificate;
        /// <summary>
        /// Lazily creates the shared instance on the first read and returns that same object on
        /// every later read. As a result, the list properties below are seen by every caller that
        /// goes through this accessor.
        /// </summary>
        public static FeeCertificate _getInstance
        {
            get
            {
                // Only the first read finds the field null; every later read skips the constructor
                // and returns the stored object.
                if (objectFeeCertificate == null)
                {
                    objectFeeCertificate = new FeeCertificate();
                }

                return objectFeeCertificate;
            }
        }

        /// <summary>
        /// Each fee method fills lists of its own, and the response points at those list objects,
        /// so a later call through the shared instance does not change a response already built.
        /// </summary>
        public List<FeeCertificateDetailsList> objFeeCertificateDetailsList { get; set; }
        /// <summary>
        /// GetFeeCertificate points this header list at a fresh list on each call, and
        /// GetAnnexureCertificateSOLROTIA, GetSaveShiftSubjectandStream and
        /// ParticipateCertificateLandscape replace it with an empty one. Several other methods
        /// declare locals with this same name, which hide the property, so they leave it as it was.
        /// </summary>
        public List<FeeCertificateList> objFeeCertificateList { get; set; }
        /// <summary>
        /// Builds a fee certificate for one student in one branch from Fee.FeeCertificate, sending
        /// Action and the From and To month values. The first result set becomes FeeCertificateList
        /// header rows and the second becomes FeeCertificateDetailsList fee lines. Both lists are
        /// wrapped together in a single FeeCertificateBO.
        /// </summary>
        public ResponseFeeCertificateBO GetFeeCertificate(FeeCertificateBO objFeeCertificateBO)
        {
            // Created before the try block so that the catch block can still fill this object and
            // return it when anything below throws.
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                // Needs a live HTTP request. If HttpContext.Current is null, or the Application
                // entry "Setting" is missing, a NullReferenceException is thrown. If that entry is
                // not a Hashtable, the cast throws. Either way the catch turns the failure into
                // code "0".
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                // These names are handed to the executor, but the code below reads tables only by
                // index. What matters is the order in which the procedure returns its result sets:
                // header rows first, fee lines second.
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@Action", DbType.String, objFeeCertificateBO.Action, ParameterDirection.Input);
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                // No range check is made here: the month values are passed as given, so what an
                // empty or reversed From/To range returns is settled entirely by the procedure.
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                // Output parameters are registered with initial values only. Their real values can
                // be read only after ExecuteDataSet has run, which is why Rcode and Rmessage are
                // read after that call.
                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Fills ds in place. Everything the method returns comes from ds and from the two
                // output parameters read just below.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificate", ds, myTables, pra);
                List<FeeCertificateList> certificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> certificateDetailsList = new List<FeeCertificateDetailsList>();
                // The lists are stored on the shared properties before any row is read. If a row
                // fails to convert partway through, the properties keep the partly filled lists
                // while the response carries only the error.
                objFeeCertificateList = certificateList;
                objFeeCertificateDetailsList = certificateDetailsList;
                // Convert.ToString turns a null or DBNull output into an empty string, so Rcode is
                // "" rather than null when the procedure leaves it unset. An integer code such as
                // 1 arrives as the text "1".
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Reading Tables[0] here and Tables[1] below assumes the procedure returned at
                    // least two result sets. With only one, the second index throws
                    // IndexOutOfRangeException and the whole call ends in the catch with code "0",
                    // even though the header rows were fine.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Maps each header row column by column; a column absent from the
                            // result set makes the DataRow indexer throw ArgumentException. Text
                            // columns use Convert.ToString, so DBNull becomes an empty string.
                            // BranchId, StudentId and LetterNo use Convert.ToInt32, which throws
                            // on DBNull, so one null there fails the whole certificate.
                            certificateList.Add(new FeeCertificateList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo= Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo= Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode= Convert.ToString(dr["SchoolCode"]),
                                Gender= Convert.ToString(dr["Gender"]),
                                Date= Convert.ToString(dr["Date"]),
                                CityName= Convert.ToString(dr["CityName"]),
                                Session= Convert.ToString(dr["Session"]),
                                LetterNo = Convert.ToInt32(dr["LetterNo"]),
                            });
                        }
                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // The five id columns are nullable: DBNull in BranchId, Receiptno,
                            // StudentId, MonthId or FeeId becomes null instead of throwing.
                            // GrossPayable and Paid have no such guard and must be non-null
                            // numbers. A fractional amount is rounded to the nearest integer, with
                            // halves going to the even neighbour: 12.5 gives 12 and 13.5 gives 14.
                            certificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? (int?)Convert.ToInt32(dr["BranchId"]) : null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? (int?)Convert.ToInt32(dr["Receiptno"]) : null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? (int?)Convert.ToInt32(dr["StudentId"]) : null,
                                MonthId = dr["MonthId"] != DBNull.Value && dr["MonthId"] != null ? (int?)Convert.ToInt32(dr["MonthId"]) : null,
                                FeeId = dr["FeeId"] != DBNull.Value && dr["FeeId"] != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null,                                
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                            });
                        }
                    }



                    // Both lists go into one FeeCertificateBO inside a one-element list, so the
                    // caller finds header rows and fee lines together at responseObject[0], even
                    // when either list is empty.
                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = certificateList,
                        feeDetailsList = certificateDetailsList,

                    });

                    // Rcode and Rmessage are passed on exactly as the procedure set them. A
                    // condition the procedure reports only through these outputs still comes back
                    // as a normal response, possibly with empty lists.
                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Counts rows across both result sets, so it is not a certificate count: one
                    // header row with six fee lines gives 1 + 6 = 7.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Error path: code "0" marks the failure and the message carries ex.Message.
                // responseObject is not assigned here, so it keeps whatever a new
                // ResponseFeeCertificateBO starts with.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            // Always returns an object, never throws: the outcome is told by responseCode and
            // responseMessage.
            return objresponseFeeCertificateBO;
        }



        /// <summary>
        /// Same flow as GetFeeCertificate, with Action and the month range, but against
        /// Fee.FeeCertificate_Payable. Header rows do not read LetterNo, so the first result set
        /// need not carry that column.
        /// </summary>
        public ResponseFeeCertificateBO GetFeeCertificatePayable(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@Action", DbType.String, objFeeCertificateBO.Action, ParameterDirection.Input);
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // As before, ds is filled in place and the output parameters become readable only
                // after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificate_Payable", ds, myTables, pra);
                // These locals have the same names as the class properties and hide them. This
                // method therefore leaves the shared properties unchanged; only the response holds
                // the lists.
                List<FeeCertificateList> objFeeCertificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Both Tables[0] and Tables[1] must exist, or the indexer throws and the call
                    // ends in the catch with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Same header mapping as GetFeeCertificate, without LetterNo. BranchId
                            // and StudentId still go through Convert.ToInt32 and throw on DBNull,
                            // while DBNull text columns become empty strings.
                            objFeeCertificateList.Add(new FeeCertificateList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Date = Convert.ToString(dr["Date"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                Session = Convert.ToString(dr["Session"]),
                                 
                            });  
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Same fee-line mapping: the nullable ids tolerate DBNull, while
                            // GrossPayable and Paid must be present and non-null, and fractions
                            // are rounded half to even.
                            objFeeCertificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                BranchId       = dr["BranchId"]       != DBNull.Value && dr["BranchId"]       != null ? (int?)Convert.ToInt32(dr["BranchId"]) : null,
                                Receiptno      = dr["Receiptno"]      != DBNull.Value && dr["Receiptno"]      != null ? (int?)Convert.ToInt32(dr["Receiptno"]) : null,
                                StudentId      = dr["StudentId"]      != DBNull.Value && dr["StudentId"]      != null ? (int?)Convert.ToInt32(dr["StudentId"]) : null,
                                MonthId        = dr["MonthId"]        != DBNull.Value && dr["MonthId"]        != null ? (int?)Convert.ToInt32(dr["MonthId"]) : null,
                                FeeId          = dr["FeeId"]          != DBNull.Value && dr["FeeId"]          != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null, 
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                            });
                        }
                    }



                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = objFeeCertificateList,
                        feeDetailsList = objFeeCertificateDetailsList,

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Row total of both result sets, for example 1 header row plus 4 fee lines
                    // gives 5.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting matches the other methods: code "0", RecordCount 0 and the
                // exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        

        public ResponseFeeCertificateBO GetHostelFeeCertificate(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

               
                // Inputs are branch, student and the month range, passed through as received,
                // followed by the two outputs.
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place, and the two output parameters are read after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HostelFeeCertificate", ds, myTables, pra);
                // Locals that hide the class properties of the same name, so the shared properties
                // are left untouched by this method.
                List<FeeCertificateList> objFeeCertificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // A missing first or second result set makes the table index throw, and the
                    // call then ends in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // HostelNo is read with Convert.ToString, so a DBNull hostel number
                            // becomes an empty string, while a missing HostelNo column throws.
                            // BranchId and StudentId must be non-null integers.
                            objFeeCertificateList.Add(new FeeCertificateList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Date = Convert.ToString(dr["Date"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                Session = Convert.ToString(dr["Session"]),
                            
                            });
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Fee lines use the standard mapping: DBNull ids become null, while
                            // GrossPayable and Paid must be non-null and are rounded half to even.
                            objFeeCertificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? (int?)Convert.ToInt32(dr["BranchId"]) : null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? (int?)Convert.ToInt32(dr["Receiptno"]) : null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? (int?)Convert.ToInt32(dr["StudentId"]) : null,
                                MonthId = dr["MonthId"] != DBNull.Value && dr["MonthId"] != null ? (int?)Convert.ToInt32(dr["MonthId"]) : null,
                                FeeId = dr["FeeId"] != DBNull.Value && dr["FeeId"] != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null,  
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                            });
                        }
                    }



                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = objFeeCertificateList,
                        feeDetailsList = objFeeCertificateDetailsList,

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Header rows plus fee lines, as in the other fee methods.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception above, including a missing result set or a bad conversion, ends
                // here with code "0".
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        /// <summary>
        /// Only GetGameEventCertificate sets this property, pointing it at the list that method
        /// builds. GameEventsCertificateNew uses a local of the same name and leaves this property
        /// alone.
        /// </summary>
        public List<GameEventList> objGameEventList { get; set; }
        /// <summary>
        /// Fetches game-event certificate data for one admission number in one branch from
        /// valbefen.GameEventsCertificate. Only the first result set is read. Each row becomes a
        /// GameEventList, and the list is returned in FeeCertificateBO.GameEventList.
        /// </summary>
        public ResponseFeeCertificateBO GetGameEventCertificate(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                // Only one table name is given because only Tables[0] is read; any further result
                // sets are ignored.
                string[] myTables = new string[] { "GameEventList" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                // The student is picked by admission number, sent as a string, rather than by the
                // integer StudentId the fee methods use.
                pra.Add("@Admno", DbType.String, objFeeCertificateBO.Admno, ParameterDirection.Input);
                 

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place; Rcode and Rmessage are read after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GameEventsCertificate", ds, myTables, pra);
                List<GameEventList> gameEventList = new List<GameEventList>();
                // Stored on the shared property before rows are added, so the property and the
                // response refer to this same list object.
                objGameEventList = gameEventList;
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // If the procedure returns no result set at all, Tables[0] throws and the call
                    // ends in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every column is read as text except BranchId, LetterNo and
                            // FeeGroupId, which go through Convert.ToInt32 and so must be
                            // non-null. DBNull in a text column becomes an empty string. A
                            // datetime column such as DOB or AdmissionDate is turned into text by
                            // Convert.ToString in the current culture's format.
                            gameEventList.Add(new GameEventList
                            {

                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName    = Convert.ToString(dr["FatherName"]),
                                MotherName    = Convert.ToString(dr["MotherName"]),
                                AddressLine1  = Convert.ToString(dr["AddressLine1"]),
                                AdmissionDate = Convert.ToString(dr["AdmissionDate"]),
                                Year          = Convert.ToString(dr["Year"]),
                                Month         = Convert.ToString(dr["Month"]),
                                Days          = Convert.ToString(dr["Days"]),
                                DOB           = Convert.ToString(dr["DOB"]),
                                AadharNumber  = Convert.ToString(dr["AadharNumber"]),
                                SRNNo         = Convert.ToString(dr["SRNNo"]),
                                CurrentClassId = Convert.ToString(dr["CurrentClassId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1       = Convert.ToString(dr["MobileNo1"]),
                                BranchId        = Convert.ToInt32(dr["BranchId"]),
                                BranchName      = Convert.ToString(dr["BranchName"]),
                                BranchAddress   = Convert.ToString(dr["BranchAddress"]),
                                BranchMobile    = Convert.ToString(dr["BranchMobile"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                ClassName         = Convert.ToString(dr["ClassName"]),
                                SectionName       = Convert.ToString(dr["SectionName"]),
                                BranchPhoneNo     = Convert.ToString(dr["BranchPhoneNo"]),
                                date              = Convert.ToString(dr["date"]),
                                StudentImage      = Convert.ToString(dr["StudentImage"]),
                                BranchLogo        = Convert.ToString(dr["BranchLogo"]),
                                FatherJob         = Convert.ToString(dr["FatherJob"]),
                                FatherMaxQualification = Convert.ToString(dr["FatherMaxQualification"]),
                                MotherJob              = Convert.ToString(dr["MotherJob"]),
                                MotherMaxQualification = Convert.ToString(dr["MotherMaxQualification"]),
                                Gender                 = Convert.ToString(dr["Gender"]),
                                FatherAadharNo         = Convert.ToString(dr["FatherAadharNo"]),
                                MotherAadharNo         = Convert.ToString(dr["MotherAadharNo"]),
                                BloodGroup             = Convert.ToString(dr["BloodGroup"]),
                                CategoryName           = Convert.ToString(dr["CategoryName"]),
                                PermanentEducationNum  = Convert.ToString(dr["PermanentEducationNum"]),
                                LetterNo               = Convert.ToInt32(dr["LetterNo"]),
                                FeeGroupId             = Convert.ToInt32(dr["FeeGroupId"]),

                            });
                        }

                    }
                    

                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    // Only GameEventList is set on the wrapper; the fee lists on it stay at their
                    // defaults.
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        GameEventList = gameEventList,
                        

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // RecordCount here is just the row count of the single result set.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count ;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported as code "0" with the exception message, and RecordCount 0.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }



        /// <summary>
        /// This is the same as GetFeeCertificate apart from the Fee.FeeCertificateBradavex
        /// procedure. Its fee lines also need a non-null PerMonthIncome column, and LetterNo is not
        /// read.
        /// </summary>
        public ResponseFeeCertificateBO GetFeeCertificateBradavex(FeeCertificateBO objFeeCertificateBO)
        {
            // Built before the try so the catch can fill and return it.
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@Action", DbType.String, objFeeCertificateBO.Action, ParameterDirection.Input);
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place; the output parameters are read afterwards.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificateBradavex", ds, myTables, pra);
                // Locals that hide the class properties, so this method does not change the shared
                // lists.
                List<FeeCertificateList> objFeeCertificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Both result sets must be present; a missing one throws at the index and
                    // lands in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Header mapping without LetterNo; BranchId and StudentId must be
                            // non-null integers, and DBNull text becomes empty strings.
                            objFeeCertificateList.Add(new FeeCertificateList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Date = Convert.ToString(dr["Date"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                Session = Convert.ToString(dr["Session"]),

                            });
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // PerMonthIncome goes through the same Convert.ToInt32 rounding as
                            // GrossPayable and Paid, so 1500.5 becomes 1500 and 1501.5 becomes
                            // 1502.
                            objFeeCertificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                BranchId       = dr["BranchId"]       != DBNull.Value && dr["BranchId"]       != null ? (int?)Convert.ToInt32(dr["BranchId"]) : null,
                                Receiptno      = dr["Receiptno"]      != DBNull.Value && dr["Receiptno"]      != null ? (int?)Convert.ToInt32(dr["Receiptno"]) : null,
                                StudentId      = dr["StudentId"]      != DBNull.Value && dr["StudentId"]      != null ? (int?)Convert.ToInt32(dr["StudentId"]) : null,
                                MonthId        = dr["MonthId"]        != DBNull.Value && dr["MonthId"]        != null ? (int?)Convert.ToInt32(dr["MonthId"]) : null,
                                FeeId          = dr["FeeId"]          != DBNull.Value && dr["FeeId"]          != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null,
                                FeeName        = Convert.ToString(dr["FeeName"]),
                                GrossPayable   = Convert.ToInt32(dr["GrossPayable"]),
                                Paid           = Convert.ToInt32(dr["Paid"]),
                                PerMonthIncome = Convert.ToInt32(dr["PerMonthIncome"]),
                            });
                        }
                    }



                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = objFeeCertificateList,
                        feeDetailsList = objFeeCertificateDetailsList,

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Sum of header rows and fee lines.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        /// <summary>
        /// Looks up game-event certificate data for several admission numbers in one call, sending
        /// them to [valbefen].[GameEventsCertificateNew] as a table-valued parameter. Each returned
        /// row becomes a GameEventList. Compared with GetGameEventCertificate it adds ClassDate but
        /// does not read BranchAddress, BranchMobile, Gender, the parent qualification and AadharNo
        /// columns, BloodGroup, PermanentEducationNum, LetterNo or FeeGroupId.
        /// </summary>
        public ResponseFeeCertificateBO GameEventsCertificateNew(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];


                // One-column table whose layout must line up with the table type the procedure
                // declares for @Admno, since SQL Server matches structured parameter columns by
                // position. A column added without a type holds strings, so each admission number
                // is sent as text.
                var admTable = new DataTable();
                admTable.Columns.Add("Admno");

                // A null admissionNoList, or a null entry in it, throws here and ends in the catch
                // before the database is reached. An empty list sends an empty table, and a
                // repeated admission number is sent twice because nothing removes duplicates.
                foreach (var xyz in objFeeCertificateBO.admissionNoList)
                {
                    admTable.Rows.Add(xyz.Admno);
                }

               

                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "GameEventList" };

                SpParameters pra = new SpParameters(RdbmsType.SqlServer);
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is used because a table-valued parameter cannot
                // be described by a DbType value.
                pra.AddSQL("@Admno", SqlDbType.Structured, admTable, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);


                // ds is filled in place; the output parameters are read after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[GameEventsCertificateNew]", ds, myTables, pra);

                // A local that hides the objGameEventList property, so the shared property keeps
                // whatever GetGameEventCertificate last stored.
                List<GameEventList> objGameEventList = new List<GameEventList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // With no result set, Tables[0] throws and the call ends in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId is the only integer column read and must be non-null. Every
                            // other column becomes text, with DBNull giving an empty string.
                            objGameEventList.Add(new GameEventList
                            {

                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AdmissionDate = Convert.ToString(dr["AdmissionDate"]),
                                Year = Convert.ToString(dr["Year"]),
                                Month = Convert.ToString(dr["Month"]),
                                Days = Convert.ToString(dr["Days"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                CurrentClassId = Convert.ToString(dr["CurrentClassId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),

                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                                date = Convert.ToString(dr["date"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                MotherJob = Convert.ToString(dr["MotherJob"]),
                                FatherJob = Convert.ToString(dr["FatherJob"]),
                                ClassDate = Convert.ToString(dr["ClassDate"]),
                                CategoryName = Convert.ToString(dr["CategoryName"])

                            });
                        }

                    }


                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        GameEventList = objGameEventList,


                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Counts rows for all requested admission numbers together: if three admission
                    // numbers each yield one row, the count is 3.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        public ResponseFeeCertificateBO GetFeeCertificateCYTERIA2024(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place, and the output parameters are read afterwards.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificateCyteria2024", ds, myTables, pra);
                // Locals that hide the class properties, so the shared lists are not changed here.
                List<FeeCertificateList> objFeeCertificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Tables[0] and Tables[1] must both exist; otherwise the index throws and the
                    // catch returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // HostelNo and the other text columns turn DBNull into empty strings,
                            // while BranchId and StudentId must be non-null integers.
                            objFeeCertificateList.Add(new FeeCertificateList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Date = Convert.ToString(dr["Date"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                Session = Convert.ToString(dr["Session"]),

                            });
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Standard fee-line mapping: nullable ids accept DBNull, while
                            // GrossPayable and Paid must be non-null and are rounded half to even.
                            objFeeCertificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? (int?)Convert.ToInt32(dr["BranchId"]) : null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? (int?)Convert.ToInt32(dr["Receiptno"]) : null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? (int?)Convert.ToInt32(dr["StudentId"]) : null,
                                MonthId = dr["MonthId"] != DBNull.Value && dr["MonthId"] != null ? (int?)Convert.ToInt32(dr["MonthId"]) : null,
                                FeeId = dr["FeeId"] != DBNull.Value && dr["FeeId"] != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null, 
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                            });
                        }
                    }



                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = objFeeCertificateList,
                        feeDetailsList = objFeeCertificateDetailsList,

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Sum of header rows and fee lines.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        /// <summary>
        /// Returns annexure certificate data for one student from Fee.AnnexureCertificateSOLROTIA
        /// as a JSON string instead of typed objects. The single result set is serialised whole, so
        /// every column the procedure returns reaches the caller with no mapping here.
        /// </summary>
        public ResponseFeeCertificateBO GetAnnexureCertificateSOLROTIA(FeeCertificateBO objFeeCertificateBO)
        {

            ResponseFeeCertificateBO _objresponseFeeCertificateBO = new ResponseFeeCertificateBO();

            try
            {
                // Stays string.Empty unless the first table has rows.
                string json = string.Empty;

                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);
                // Only branch and student are sent, with no Action and no month range, followed by
                // the two outputs.
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AnnexureCertificateSOLROTIA", ds, myTables, pra);
                // Points the shared properties at new empty lists, so after this call they no
                // longer hold rows from an earlier GetFeeCertificate call. The response built
                // below does not carry them.
                objFeeCertificateList = new List<FeeCertificateList>();
                objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // With zero rows, json stays string.Empty rather than "[]", so a caller must
                    // treat an empty string as no data.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name, and DBNull values come out as JSON null.
                        json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }


                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    // The JSON goes into dtasstring of a single wrapper; the typed lists on that
                    // wrapper are left unset.
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        dtasstring = json,

                    });
                    _objresponseFeeCertificateBO.responseCode = Rcode;
                    // RecordCount is the row count of the first table, even though the rows travel
                    // as text.
                    _objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count;
                    _objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    _objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                _objresponseFeeCertificateBO.responseCode = "0";
                _objresponseFeeCertificateBO.RecordCount = 0;
                _objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return _objresponseFeeCertificateBO;
        }
        /// <summary>
        /// Runs [dbo].[GetSaveShiftSubjectandStream] for the actions save, getall, update and
        /// delete, with a fallback for any other value. Action decides which inputs carry values.
        /// Every branch adds the same eleven input names and sends the unused ones as DBNull, so
        /// the procedure always receives a full set. The first result set comes back as JSON in
        /// BranchDetails and the second in dtasstring.
        /// </summary>
        public ResponseFeeCertificateBO GetSaveShiftSubjectandStream(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                string json1 = string.Empty;
                string json2 = string.Empty;
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                // Two result sets are required: Tables[1] is read below without a count check, so
                // a procedure that returns only one makes the call fail into the catch.
                string[] myTables = new string[] { "FeeCertificate", "ShiftStreamandSubject" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                // Action is sent exactly as received, while the branch choice below compares a
                // lower-cased copy. "Save" and "SAVE" therefore both take the save branch, and the
                // procedure sees the caller's casing.
                pra.Add("@Action", DbType.String, objFeeCertificateBO.Action, ParameterDirection.Input);

                // A null Action throws NullReferenceException at ToLower, before anything reaches
                // the database, and the caller gets code "0".
                if (objFeeCertificateBO.Action.ToLower() == "save")
                {
                    // Save sends every field except Id, which is DBNull. ClassId, SectionId and
                    // CreatedBy carry values only in this branch.
                    pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                    pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                    pra.Add("@ClassId", DbType.Int32, objFeeCertificateBO.ClassId, ParameterDirection.Input);
                    pra.Add("@SectionId", DbType.Int32, objFeeCertificateBO.SectionId, ParameterDirection.Input);
                    pra.Add("@SubjectToChange", DbType.String, objFeeCertificateBO.SubjectToChange, ParameterDirection.Input);
                    pra.Add("@ChangedSubject", DbType.String, objFeeCertificateBO.ChangedSubject, ParameterDirection.Input);
                    // ChallanAmount and Value are sent as strings, so any numeric reading of them
                    // happens in the procedure.
                    pra.Add("@ChallanAmount", DbType.String, objFeeCertificateBO.ChallanAmount, ParameterDirection.Input);
                    pra.Add("@Value", DbType.String, objFeeCertificateBO.Value, ParameterDirection.Input);
                    pra.Add("@CreatedBy", DbType.String, objFeeCertificateBO.CreatedBy, ParameterDirection.Input);
                    pra.Add("@UpdatedBy", DbType.String, objFeeCertificateBO.UpdatedBy, ParameterDirection.Input);
                    pra.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFeeCertificateBO.Action.ToLower() == "getall")
                {
                    // getall filters by branch alone: StudentId and all other inputs are DBNull.
                    pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                    pra.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SubjectToChange", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ChangedSubject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ChallanAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@Value", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFeeCertificateBO.Action.ToLower() == "update")
                {
                    // update sends Id to pick the record, along with BranchId, StudentId, the two
                    // subject fields, ChallanAmount, Value and UpdatedBy. ClassId, SectionId and
                    // CreatedBy are DBNull.
                    pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                    pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                    pra.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SubjectToChange", DbType.String, objFeeCertificateBO.SubjectToChange, ParameterDirection.Input);
                    pra.Add("@ChangedSubject", DbType.String, objFeeCertificateBO.ChangedSubject, ParameterDirection.Input);
                    pra.Add("@ChallanAmount", DbType.String, objFeeCertificateBO.ChallanAmount, ParameterDirection.Input);
                    pra.Add("@Value", DbType.String, objFeeCertificateBO.Value, ParameterDirection.Input);
                    pra.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@UpdatedBy", DbType.String, objFeeCertificateBO.UpdatedBy, ParameterDirection.Input);
                    pra.Add("@Id", DbType.String, objFeeCertificateBO.Id, ParameterDirection.Input);
                }
                else if (objFeeCertificateBO.Action.ToLower() == "delete")
                {
                    // delete sends only BranchId, StudentId and Id; every other input is DBNull.
                    pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                    pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                    pra.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SubjectToChange", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ChangedSubject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ChallanAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@Value", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@Id", DbType.String, objFeeCertificateBO.Id, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value, including an empty string, falls through to here and
                    // sends only BranchId and StudentId, with everything else DBNull.
                    pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                    pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                    pra.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@SubjectToChange", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ChangedSubject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@ChallanAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@Value", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pra.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // ds is filled in place; the output parameters are read after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSaveShiftSubjectandStream]", ds, myTables, pra);
                // Replaces the shared properties with new empty lists, as
                // GetAnnexureCertificateSOLROTIA does. The JSON response below does not use them.
                objFeeCertificateList = new List<FeeCertificateList>();
                objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Each table is serialised only when it has rows, so an empty set leaves its
                    // string empty. For example, a call whose first set is empty gives
                    // BranchDetails == "" while dtasstring may still hold the second set.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        json1 = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        json2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }

                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        BranchDetails = json1,
                        dtasstring = json2,

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Counts only the first table's rows, even though the second table's rows are
                    // returned as well.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        /// <summary>
        /// Fee certificate from Fee.FeeCertificateGalnebex. Header rows are mapped as in
        /// GetFeeCertificate, LetterNo included. Fee lines carry only FeeId, Paid and FeeName, so
        /// the other FeeCertificateDetailsList members stay at their defaults.
        /// </summary>
        public ResponseFeeCertificateBO GetFeeCertificateGalnebex(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                // No @Action is sent to Fee.FeeCertificateGalnebex.
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place; the output parameters are read afterwards.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificateGalnebex", ds, myTables, pra);
                // Locals that hide the class properties, so the shared lists are left unchanged.
                List<FeeCertificateList> objFeeCertificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Both result sets must exist; a missing one throws at the index and the catch
                    // returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // LetterNo is read and must be a non-null integer, like BranchId and
                            // StudentId. DBNull text columns become empty strings.
                            objFeeCertificateList.Add(new FeeCertificateList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Date = Convert.ToString(dr["Date"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                Session = Convert.ToString(dr["Session"]),
                                LetterNo = Convert.ToInt32(dr["LetterNo"]),
                            });
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Only FeeId accepts DBNull, becoming null. Paid must be a non-null
                            // number, rounded half to even, and FeeName turns DBNull into "".
                            // GrossPayable is not read, so callers see its default.
                            objFeeCertificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                FeeId = dr["FeeId"] != DBNull.Value && dr["FeeId"] != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null,
                                Paid = Convert.ToInt32(dr["Paid"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                            });
                        }
                    }



                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = objFeeCertificateList,
                        feeDetailsList = objFeeCertificateDetailsList,

                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Sum of header rows and fee lines, for example 1 + 3 = 4.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        public ResponseFeeCertificateBO GetFeeCertificateRalvevia(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                string[] myTables = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@Action", DbType.String, objFeeCertificateBO.Action, ParameterDirection.Input);
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                pra.Add("@StudentId", DbType.Int32, objFeeCertificateBO.StudentId, ParameterDirection.Input);
                pra.Add("@FromMonthValue", DbType.Int32, objFeeCertificateBO.FromMonthValue, ParameterDirection.Input);
                pra.Add("@ToMonthValue", DbType.Int32, objFeeCertificateBO.ToMonthValue, ParameterDirection.Input);

                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place; the output parameters are read after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificateRalvevia", ds, myTables, pra);
                // Locals that hide the class properties, so this method does not touch the shared
                // lists.
                List<FeeCertificateList> objFeeCertificateList = new List<FeeCertificateList>();
                List<FeeCertificateDetailsList> objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();
                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Tables[0] and Tables[1] must both exist, or the call ends in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId, StudentId and LetterNo must be non-null integers; any
                            // other DBNull column becomes an empty string.
                            objFeeCertificateList.Add(new FeeCertificateList
                            {
                                BranchId           = Convert.ToInt32(dr["BranchId"]),
                                BranchName         = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1      = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2      = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy     = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName    = Convert.ToString(dr["ClassMasterName"]),
                                SectionName        = Convert.ToString(dr["SectionName"]),
                                StudentName        = Convert.ToString(dr["StudentName"]),
                                FatherName         = Convert.ToString(dr["FatherName"]),
                                MotherName         = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber    = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo       = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1          = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1       = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2       = Convert.ToString(dr["AddressLine2"]),
                                StudentId          = Convert.ToInt32(dr["StudentId"]),
                                BranchLogo         = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo      = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode         = Convert.ToString(dr["SchoolCode"]),
                                Gender             = Convert.ToString(dr["Gender"]),
                                Date               = Convert.ToString(dr["Date"]),
                                CityName           = Convert.ToString(dr["CityName"]),
                                Session            = Convert.ToString(dr["Session"]),
                                LetterNo           = Convert.ToInt32(dr["LetterNo"]),
                            });
                        }
                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // NetFees goes through Convert.ToInt32 and must be non-null, with
                            // fractions rounded half to even. BranchId, StudentId, MonthId and
                            // FeeId become null on DBNull.
                            objFeeCertificateDetailsList.Add(new FeeCertificateDetailsList
                            {
                                BranchId     = dr["BranchId"]     != DBNull.Value && dr["BranchId"]     != null ? (int?)Convert.ToInt32(dr["BranchId"]) : null,
                                StudentId    = dr["StudentId"]     != DBNull.Value && dr["StudentId"]    != null ? (int?)Convert.ToInt32(dr["StudentId"]) : null,
                                MonthId      = dr["MonthId"]       != DBNull.Value && dr["MonthId"]      != null ? (int?)Convert.ToInt32(dr["MonthId"]) : null,
                                FeeId        = dr["FeeId"]         != DBNull.Value && dr["FeeId"]        != null ? (int?)Convert.ToInt32(dr["FeeId"]) : null,
                                FeeName      = Convert.ToString(dr["FeeName"]),
                                NetFees      = Convert.ToInt32(dr["NetFees"]),
                            });
                        }
                    }

                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO
                    {
                        feeCertificateList = objFeeCertificateList,
                        feeDetailsList = objFeeCertificateDetailsList,
                    });

                    objresponseFeeCertificateBO.responseCode = Rcode;
                    // Sum of header rows and fee lines.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                    objresponseFeeCertificateBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }
            return objresponseFeeCertificateBO;
        }

        /// <summary>
        /// Turns a date string in inputFormat into date text for a string parameter, or DBNull when
        /// the input is blank or fails an exact parse. It returns object so that either result can
        /// be passed straight to SpParameters.Add. Exact matching rejects unpadded parts,
        /// surrounding spaces, a trailing time and impossible values such as month 13, and each of
        /// these yields DBNull rather than an error.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Blank or whitespace-only input becomes DBNull before any parse is tried.
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            // Try to parse the string into a DateTime using the specified input format
            if (DateTime.TryParseExact(
                    dateStr,
                    inputFormat,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out DateTime parsedDate))
            {
                // Return as "yyyy-MM-dd" — a format SQL Server always understands
                return parsedDate.ToString("yyyy-MM-dd");
            }

            // If the format is wrong or the value is invalid, return NULL
            return DBNull.Value;
        }

        /// <summary>
        /// Maps null, empty or whitespace-only text to DBNull and returns any other value
        /// unchanged, surrounding spaces included. The cast to object lets both arms of the
        /// conditional share one type.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Uses defaultValue (0 unless the caller passes another) when the value is null and boxes
        /// the result. A missing value therefore goes to the database as 0, not DBNull.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Sends a participation certificate request for a list of staff to
        /// [dbo].[ParticipateCertificate] and returns the first result set as JSON in
        /// BranchDetails. It checks that a table exists before reading it, so when no result set or
        /// no rows come back it gives RecordCount 0 and a null responseObject without throwing. It
        /// sets Rcode and Rmessage on both paths.
        /// </summary>
        public ResponseFeeCertificateBO ParticipateCertificateLandscape(FeeCertificateBO objFeeCertificateBO)
        {
            ResponseFeeCertificateBO objresponseFeeCertificateBO = new ResponseFeeCertificateBO();

            try
            {
                string json = string.Empty;

                // One-column table passed as a structured parameter. SQL Server matches its column
                // to the procedure's table type by position, and because no type is given the
                // column is typed as string.
                var dtStaff = new DataTable();
                dtStaff.Columns.Add("StaffId");

                // A null StaffList throws here and ends in the catch before any database work. An
                // empty list sends an empty table, and duplicates are sent as given.
                foreach (var staffId in objFeeCertificateBO.StaffList)
                    dtStaff.Rows.Add(staffId);

                DataSet ds = new DataSet();
                Hashtable hstable = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable resultTable = new DataTable();
                CommandExecutor cmdExec = new CommandExecutor(strConnectionString, true);
                // Two table names are given but only Tables[0] is read; a second result set, if
                // any, is ignored.
                string[] myTables = new string[] { "FeeCertificate", "ShiftStreamandSubject" };
                SpParameters pra = new SpParameters(RdbmsType.SqlServer);

                pra.Add("@Action", DbType.String, objFeeCertificateBO.Action, ParameterDirection.Input);
                pra.Add("@BranchId", DbType.Int32, objFeeCertificateBO.BranchId, ParameterDirection.Input);
                // CreatedBy takes the CreatedFrom value as an integer, and 0 is sent when
                // CreatedFrom is null.
                pra.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objFeeCertificateBO.CreatedFrom), ParameterDirection.Input);
                // Blank Hours and Topic go to the procedure as DBNull rather than as empty
                // strings.
                pra.Add("@Hours", DbType.String, GetStringOrDbNull(objFeeCertificateBO.Hours), ParameterDirection.Input);
                // IssuedDate must arrive as dd-MM-yyyy; any other shape, including one with a time
                // part, reaches the procedure as DBNull with no error raised here.
                pra.Add("@IssuedDate", DbType.String, GetSqlDateOrDbNull(objFeeCertificateBO.IssuedDate, "dd-MM-yyyy"), ParameterDirection.Input);
                pra.Add("@Topic", DbType.String, GetStringOrDbNull(objFeeCertificateBO.Topic), ParameterDirection.Input);
                // @StaffId carries the whole staff table in a single parameter.
                pra.AddSQL("@StaffId", SqlDbType.Structured, dtStaff, ParameterDirection.Input);
                pra.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pra.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // ds is filled in place; the output parameters are read after this call.
                var r = cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ParticipateCertificate]", ds, myTables, pra);

                // Replaces the shared properties with new empty lists; the JSON response below
                // does not use them.
                objFeeCertificateList = new List<FeeCertificateList>();
                objFeeCertificateDetailsList = new List<FeeCertificateDetailsList>();

                string Rcode = Convert.ToString(pra.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pra.GetOutputParamValue("@Rmessage"));

                // The three tests run left to right and stop at the first false one, so Tables[0]
                // is touched only when at least one table exists, and an empty first table takes
                // the else path.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Json.NET writes one object per row keyed by column name, with DBNull written
                    // as null.
                    json = JsonConvert.SerializeObject(ds.Tables[0]);

                    List<FeeCertificateBO> obFeeCertificateBOList = new List<FeeCertificateBO>();
                    obFeeCertificateBOList.Add(new FeeCertificateBO { BranchDetails = json });

                    // Row count of the first table, for example 4 when four staff rows come back.
                    objresponseFeeCertificateBO.RecordCount = ds.Tables[0].Rows.Count;
                    objresponseFeeCertificateBO.responseObject = obFeeCertificateBOList;
                }
                else
                {
                    objresponseFeeCertificateBO.RecordCount = 0;
                    // No rows: responseObject is set to null, so callers must check it before
                    // indexing into it.
                    objresponseFeeCertificateBO.responseObject = null;
                }

                // Set on both paths, so the procedure's code and message reach the caller even
                // when no rows come back.
                objresponseFeeCertificateBO.responseCode = Rcode;
                objresponseFeeCertificateBO.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                // Failure reporting: code "0", RecordCount 0 and the exception message.
                objresponseFeeCertificateBO.responseCode = "0";
                objresponseFeeCertificateBO.RecordCount = 0;
                objresponseFeeCertificateBO.responseMessage = ex.Message;
            }

            return objresponseFeeCertificateBO;
        }
        

        
    }


}
