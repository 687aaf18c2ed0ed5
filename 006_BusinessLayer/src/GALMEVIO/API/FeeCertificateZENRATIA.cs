/*
 * Calls a stored procedure for one branch, student and month range and converts its two result
 * sets into one response. GetFeeCertificateZENRATIA binds the request fields as inputs and
 * executes the procedure. It maps the first result set to header rows and the second to fee lines,
 * then places both lists in one business object inside the response. The procedure's @Rcode and
 * @Rmessage outputs become the response code and message. Each call replaces the two list
 * properties on the shared instance.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using static BusinessLayer.GALMEVIO.BO.FeeCertificateGDGBO;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Builds one fee certificate for the procedure Fee.FeeCertificateZENRATIA: a school and student
    /// header plus the fee lines paid. It reports failure through the response object and never
    /// throws.
    /// </summary>
    public class FeeCertificateZENRATIA
    {
        private static FeeCertificateZENRATIA objectFeeCertificateZENRATIA;
        /// <summary>
        /// Builds the instance on the first read and returns that same object on every later read,
        /// so all callers share the list properties below.
        /// </summary>
        public static FeeCertificateZENRATIA _getInstance
        {
            get
            {
                if (objectFeeCertificateZENRATIA == null)
                {
                    objectFeeCertificateZENRATIA = new FeeCertificateZENRATIA();
                }
                return objectFeeCertificateZENRATIA;
            }
        }

        /// <summary>
        /// Assigned this call's fee-line list before mapping starts, so after a failure part-way
        /// through it keeps only the rows added before the exception.
        /// </summary>
        public List<FeeCertificateZENRATIADetailsList> objFeeCertificateZENRATIADetailsList { get; set; }

        /// <summary>
        /// Assigned this call's header list before mapping, like the fee-line property.
        /// </summary>
        public List<FeeCertificateZENRATIAList> objFeeCertificateZENRATIAList { get; set; }

        /// <summary>
        /// Steps run in a fixed order: execute, read the outputs, map table 0, map table 1, then
        /// fill the response. An exception at any step skips the remaining steps and goes to the
        /// catch.
        /// </summary>
        public ResponseFeeCertificateGDGBO GetFeeCertificateZENRATIA(FeeCertificateGDGBO objFeeCertificateGDGBO)
        {
            // Declared outside the try so the catch can set its failure fields and the same object
            // is returned.
            ResponseFeeCertificateGDGBO objResponseSendingFeeCertificateGDGAPIBO = new ResponseFeeCertificateGDGBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable objHashtable = new Hashtable();
                // The connection string comes from the Setting hashtable kept in application
                // state. A missing request context or a missing entry raises an exception that the
                // catch turns into a failure response.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dt = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // Names applied to the result sets in order. Mapping reads tables by position, so
                // the header must be the procedure's first result set and the fee lines its
                // second.
                string[] evaluateStoredProcedureName = new string[] { "FeeDetails", "FeeCertificate" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objFeeCertificateGDGBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objFeeCertificateGDGBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objFeeCertificateGDGBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@FromMonthValue", DbType.Int32, objFeeCertificateGDGBO.FromMonthValue, ParameterDirection.Input);
                objSpParameters.Add("@ToMonthValue", DbType.Int32, objFeeCertificateGDGBO.ToMonthValue, ParameterDirection.Input);
                // These output parameters are read only after ExecuteDataSet has returned.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCertificateZENRATIA", ds, evaluateStoredProcedureName, objSpParameters);
                List<FeeCertificateZENRATIAList> headerList = new List<FeeCertificateZENRATIAList>();
                List<FeeCertificateZENRATIADetailsList> detailsList = new List<FeeCertificateZENRATIADetailsList>();
                objFeeCertificateZENRATIAList = headerList;
                objFeeCertificateZENRATIADetailsList = detailsList;
                // The integer code is turned into text, so a code of 1 appears as "1", and a null
                // value becomes an empty string.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Table 0 supplies the branch and student header. An empty table just leaves
                    // the header list empty. Text columns that are DBNull become empty strings,
                    // but a DBNull BranchId or StudentId makes Convert.ToInt32 throw.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            headerList.Add(new FeeCertificateZENRATIAList()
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
                            });

                        }
                    }


                    // When the procedure returns only one result set, Tables[1] throws. The five
                    // id columns become null on DBNull. GrossPayable, Paid and PerMonthIncome are
                    // converted without that guard, and decimal values round halves to even, so
                    // 12.5 becomes 12 and 13.5 becomes 14.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[1].Rows)
                        {
                            detailsList.Add(new FeeCertificateZENRATIADetailsList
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

                    // Exactly one business object goes into this list, carrying both lists even
                    // when they are empty.
                    var objResponseObjectData = new List<FeeCertificateGDGBO>();


                    objResponseObjectData.Add(new FeeCertificateGDGBO()
                    {
                        feeCertificateZENRATIAList = headerList,
                        feeDetailsZENRATIAList = detailsList,


                    });
                    objResponseSendingFeeCertificateGDGAPIBO.responseCode = responseCode;
                    // Sums both tables' rows: two header rows and three fee lines give a
                    // RecordCount of 5.
                    objResponseSendingFeeCertificateGDGAPIBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseSendingFeeCertificateGDGAPIBO.responseObject = objResponseObjectData;
                    objResponseSendingFeeCertificateGDGAPIBO.responseMessage = responsemessage;
                }
            }
            catch (Exception lException)
            {
                // The failure path sets code "0", zero records and the exception text, and leaves
                // responseObject unassigned. The instance lists may still point at partly filled
                // lists from this call.
                objResponseSendingFeeCertificateGDGAPIBO.responseCode = "0";
                objResponseSendingFeeCertificateGDGAPIBO.RecordCount = 0;
                objResponseSendingFeeCertificateGDGAPIBO.responseMessage = lException.Message;

            }
            return objResponseSendingFeeCertificateGDGAPIBO;
        }
    }

}
