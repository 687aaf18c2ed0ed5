/*
 * Runs a stored procedure for one branch, student and month range, and turns the two result sets
 * it returns into one response. GetFeeCertificateLandeTia binds the request fields as input
 * parameters and executes the procedure. It then maps the first result set to header rows and the
 * second to fee lines, and wraps both lists in a single business object inside the response. The
 * procedure's @Rcode and @Rmessage outputs become the response code and message. The shared
 * instance's two list properties are replaced on every call, so they always reflect the most
 * recent call.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using static BusinessLayer.GALMEVIO.BO.FeeCertificateSouthBO;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Builds one fee certificate for the procedure Fee.FeeCertificateLandeTia. Its header also
    /// carries Session. It reports failure through the response object and never throws.
    /// </summary>
    public class FeeCertificateSouth
    {
        private static FeeCertificateSouth objectFeeCertificateSouth;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards, so every
        /// caller of _getInstance shares the two list properties below.
        /// </summary>
        public static FeeCertificateSouth _getInstance
        {
            get
            {
                if (objectFeeCertificateSouth == null)
                {
                    objectFeeCertificateSouth = new FeeCertificateSouth();
                }
                return objectFeeCertificateSouth;
            }
        }

        /// <summary>
        /// Assigned the fee-line list of the current call before any row is mapped, so if mapping
        /// fails part-way it holds only the rows added so far.
        /// </summary>
        public List<FeeCertificateSouthDetailsList> objFeeCertificateSouthDetailsList { get; set; }

        /// <summary>
        /// Assigned the header list of the current call before mapping, in the same way as the
        /// fee-line property.
        /// </summary>
        public List<FeeCertificateSouthList> objFeeCertificateSouthList { get; set; }

        /// <summary>
        /// Works in one pass: execute, read the outputs, map table 0 and then table 1, and only
        /// then fill the response. Any exception along the way, such as a missing table or column,
        /// ends in the catch instead.
        /// </summary>
        public ResponseFeeCertificateSouthBO GetFeeCertificateLandeTia(FeeCertificateSouthBO objFeeCertificateSouthBO)
        {
            // Created before the try so the catch block can still fill it and the method can
            // return it.
            ResponseFeeCertificateSouthBO objResponseSendingFeeCertificateAPIBO = new ResponseFeeCertificateSouthBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable objHashtable = new Hashtable();
                // Reads the connection string from the application-level Setting hashtable under
                // ConnectionString; outside a web request HttpContext.Current is null, and the
                // resulting exception is handled by the catch.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dt = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // Names for the returned result sets, in order. The mapping below reads tables by
                // index, so only the order in which the procedure returns its result sets matters
                // to it.
                string[] evaluateStoredProcedureName = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objFeeCertificateSouthBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objFeeCertificateSouthBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objFeeCertificateSouthBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@FromMonthValue", DbType.Int32, objFeeCertificateSouthBO.FromMonthValue, ParameterDirection.Input);
                objSpParameters.Add("@ToMonthValue", DbType.Int32, objFeeCertificateSouthBO.ToMonthValue, ParameterDirection.Input);
                // The procedure fills these two output parameters, and they are read back only
                // after ExecuteDataSet returns.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificateLandeTia", ds, evaluateStoredProcedureName, objSpParameters);
                List<FeeCertificateSouthList> lstFeeCertificateSouth = new List<FeeCertificateSouthList>();
                List<FeeCertificateSouthDetailsList> lstFeeCertificateSouthDetails = new List<FeeCertificateSouthDetailsList>();
                objFeeCertificateSouthList = lstFeeCertificateSouth;
                objFeeCertificateSouthDetailsList = lstFeeCertificateSouthDetails;
                // Convert.ToString turns the integer code into text, so a procedure code of 1
                // arrives as "1", and a null value becomes an empty string.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Table 0 holds the branch and student header. With zero rows the header list
                    // stays empty, but the response is still built. A DBNull text column becomes
                    // an empty string, while a DBNull BranchId or StudentId makes Convert.ToInt32
                    // throw.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            lstFeeCertificateSouth.Add(new FeeCertificateSouthList()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(row["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(row["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(row["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(row["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(row["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(row["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(row["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(row["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(row["ClassMasterName"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                AffiliationNo = Convert.ToString(row["AffiliationNo"]),
                                SchoolCode = Convert.ToString(row["SchoolCode"]),
                                Gender = Convert.ToString(row["Gender"]),
                                Date = Convert.ToString(row["Date"]),
                                Session = Convert.ToString(row["Session"]),

                            });

                        }
                    }

                    // Indexing Tables[1] throws when the procedure returns a single result set.
                    // The five id columns map DBNull to null. GrossPayable, Paid and
                    // PerMonthIncome have no such guard, and if they hold decimals Convert.ToInt32
                    // rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[1].Rows)
                        {
                            lstFeeCertificateSouthDetails.Add(new FeeCertificateSouthDetailsList
                            {
                                BranchId = row["BranchId"] != DBNull.Value && row["BranchId"] != null ? Convert.ToInt32(row["BranchId"]) : (int?)null,
                                Receiptno = row["Receiptno"] != DBNull.Value && row["Receiptno"] != null ? Convert.ToInt32(row["Receiptno"]) : (int?)null,
                                StudentId = row["StudentId"] != DBNull.Value && row["StudentId"] != null ? Convert.ToInt32(row["StudentId"]) : (int?)null,
                                MonthId = row["MonthId"] != DBNull.Value && row["MonthId"] != null ? Convert.ToInt32(row["MonthId"]) : (int?)null,
                                FeeId = row["FeeId"] != DBNull.Value && row["FeeId"] != null ? Convert.ToInt32(row["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(row["FeeName"]),
                                GrossPayable = Convert.ToInt32(row["GrossPayable"]),
                                Paid = Convert.ToInt32(row["Paid"]),
                                PaidInWords = Convert.ToString(row["PaidInWords"]),
                                PerMonthIncome = Convert.ToInt32(row["PerMonthIncome"]),

                            });
                        }
                    }

                    // The response carries a list with exactly one business object holding both
                    // lists, even when both lists are empty.
                    var objResponseObjectData = new List<FeeCertificateSouthBO>();


                    objResponseObjectData.Add(new FeeCertificateSouthBO()
                    {
                        feeCertificateSouthList = lstFeeCertificateSouth,
                        feeDetailsSouthList = lstFeeCertificateSouthDetails,



                    });
                    objResponseSendingFeeCertificateAPIBO.responseCode = responseCode;
                    // Adds header rows and fee rows together: one header row and four fee lines
                    // give a RecordCount of 5.
                    objResponseSendingFeeCertificateAPIBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseSendingFeeCertificateAPIBO.responseObject = objResponseObjectData;
                    objResponseSendingFeeCertificateAPIBO.responseMessage = responsemessage;
                }
            }
            catch (Exception lException)
            {
                // On failure the code is "0" and RecordCount is 0, and responseObject is not
                // assigned here. The instance list properties may already point at partly filled
                // lists from this call.
                objResponseSendingFeeCertificateAPIBO.responseCode = "0";
                objResponseSendingFeeCertificateAPIBO.RecordCount = 0;
                objResponseSendingFeeCertificateAPIBO.responseMessage = lException.Message;

            }
            return objResponseSendingFeeCertificateAPIBO;
        }
    }

}
