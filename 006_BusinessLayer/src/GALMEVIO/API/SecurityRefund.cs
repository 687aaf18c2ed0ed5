/*
 * Saves, updates, changes the status of, or lists security refund records through the
 * SaveUpdateGetSecurityRefund stored procedure. The request's Action chooses which of twelve fixed
 * inputs get real values, and the rest are sent as NULL. Input values always come from the first
 * entry of the request's ObjectSecurityRefundList. When the procedure returns exactly one table,
 * each row is mapped into a BO.SecurityRefund, and the procedure's @Rcode and @Rmessage are passed
 * through. The class is reached through a lazily created shared instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
 
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Collections;
using System.Web;
using System.Net;
using dal;
namespace BusinessLayer.GALMEVIO.API
{
    public class SecurityRefund
    {
        /// <summary>
        /// Holds the shared instance; it is created on first read of _getInstance and reused
        /// afterwards.
        /// </summary>
        private static SecurityRefund objectSecurityRefund;
        public static SecurityRefund _getInstance
        {
            get
            {
                if (objectSecurityRefund == null)
                {
                    objectSecurityRefund = new SecurityRefund();
                }
                return objectSecurityRefund;
            }
        }

        /// <summary>
        /// This public list lives on the shared instance, so every caller sees the same object; the
        /// method below fills a local list of its own instead.
        /// </summary>
        public List<BO.SecurityRefund> objSecurityRefundList = new List<BO.SecurityRefund>();

        /// <summary>
        /// ObjectSecurityRefundList must hold at least one entry and Action must not be null.
        /// Otherwise indexing [0] or calling ToLower throws, and the caller gets code "0" with the
        /// exception message.
        /// </summary>
        public ResponseSecurityRefundBO SaveUpdateGetSecurityRefund(SecurityRefundBO objSecurityRefundBO)
        {
             
            ResponseSecurityRefundBO objResponseSecurityRefundBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
             
                string[] tbNames = new string[] { "SecurityRefund" };
                        dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Every branch below adds the same twelve parameters in the same order, so the
                // procedure always receives the full set, with NULL where an action does not use a
                // value.
                spParameters.Add("@Action", System.Data.DbType.String, objSecurityRefundBO.Action, System.Data.ParameterDirection.Input);
                if (objSecurityRefundBO.Action.ToLower() == "save")
                {
                    // A save sends a NULL SecurityRefundId. It is the only action that sends the
                    // client IP address and the DeactiveStudent flag.
                    spParameters.Add("@SecurityRefundId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Status", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].Status, System.Data.ParameterDirection.Input);
                    spParameters.Add("@SecurityStatus", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].SecurityStatus, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].Amount, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].Remarks, System.Data.ParameterDirection.Input);
                    spParameters.Add("@DeactiveStudent", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].DeactiveStudent, System.Data.ParameterDirection.Input);
                    spParameters.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@InsertedUserID", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].InsertedUserID, System.Data.ParameterDirection.Input);
                    spParameters.Add("@IPAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                }
                else if (objSecurityRefundBO.Action.ToLower() == "update")
                {
                    // An update sends the existing SecurityRefundId with branch, student, status,
                    // amount and remarks, but sends NULL for SecurityStatus, DeactiveStudent and
                    // the IP.
                    spParameters.Add("@SecurityRefundId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].SecurityRefundId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Status", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].Status, System.Data.ParameterDirection.Input);
                    spParameters.Add("@SecurityStatus", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].Amount, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].Remarks, System.Data.ParameterDirection.Input);
                    spParameters.Add("@DeactiveStudent", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@InsertedUserID", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].InsertedUserID, System.Data.ParameterDirection.Input);
                    spParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objSecurityRefundBO.Action.ToLower() == "statusupdate")
                {
                    // A status update sends only the refund id, the student, the new
                    // SecurityStatus and the acting user; branch, status, amount and remarks go as
                    // NULL.
                    spParameters.Add("@SecurityRefundId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].SecurityRefundId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Status", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@SecurityStatus", System.Data.DbType.String, objSecurityRefundBO.ObjectSecurityRefundList[0].SecurityStatus, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@DeactiveStudent", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@InsertedUserID", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].InsertedUserID, System.Data.ParameterDirection.Input);
                    spParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else
                {
                    // Every other Action value, including any misspelling of the three above, is
                    // treated as a date-range query for one branch.
                    spParameters.Add("@SecurityRefundId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objSecurityRefundBO.ObjectSecurityRefundList[0].BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Status", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@SecurityStatus", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@DeactiveStudent", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    // ParseExact accepts only the exact dd-MM-yyyy pattern. A missing, null or
                    // differently formatted FromDate or ToDate throws, and the catch returns code
                    // "0".
                    DateTime fromDate = DateTime.ParseExact(objSecurityRefundBO.ObjectSecurityRefundList[0].FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objSecurityRefundBO.ObjectSecurityRefundList[0].ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // Then convert to SQL-friendly format
                    spParameters.Add("@FromDate", System.Data.DbType.String, fromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    spParameters.Add("@ToDate", System.Data.DbType.String, toDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    spParameters.Add("@InsertedUserID", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // Output parameters are declared after the inputs and read only after the
                // procedure has run.
                spParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                spParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetSecurityRefund", ds, tbNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Filled per call, so concurrent requests on the shared instance do not mix rows.
                var objSecurityRefundList = new List<BO.SecurityRefund>();
                if (ds!=null)
                    {
                        // Rows are mapped only when exactly one table comes back. Zero rows still
                        // produce a response with an empty list and RecordCount 0, while any other
                        // table count produces a null responseObject.
                        if(ds.Tables.Count==1)
                        {
                            // SecurityRefundId, BranchId and StudentId go through Convert.ToInt32,
                            // so a DBNull in any of them throws and fails the whole call. Text
                            // columns that hold DBNull become empty strings.
                            foreach (DataRow refundRow in ds.Tables[0].Rows)
                            {
                                objSecurityRefundList.Add(new BO.SecurityRefund
                                {
                                    SecurityRefundId = Convert.ToInt32(refundRow["SecurityRefundId"]),
                                    BranchId = Convert.ToInt32(refundRow["BranchId"]),
                                    BranchName = Convert.ToString(refundRow["BranchName"]),
                                    StudentId = Convert.ToInt32(refundRow["StudentId"]),
                                    AdmissionNumber = Convert.ToString(refundRow["AdmissionNumber"]),
                                    StudentName = Convert.ToString(refundRow["StudentName"]),
                                    FatherName = Convert.ToString(refundRow["FatherName"]),
                                    MotherName = Convert.ToString(refundRow["MotherName"]),
                                    ClassName = Convert.ToString(refundRow["ClassName"]),
                                    SectionName = Convert.ToString(refundRow["SectionName"]),
                                    RollNo = Convert.ToString(refundRow["RollNo"]),
                                    Status = Convert.ToString(refundRow["Status"]),
                                    Amount = Convert.ToString(refundRow["Amount"]),
                                    Remarks = Convert.ToString(refundRow["Remarks"]),
                                    DeactiveStudent = Convert.ToString(refundRow["DeactiveStudent"]),
                                    CreatedOn = Convert.ToString(refundRow["CreatedOn"]),
                                    SecurityStatus = Convert.ToString(refundRow["SecurityStatus"]),
                                    HostelNo = Convert.ToString(refundRow["HostelNo"]),
                                    HostelNoOldSecurity = Convert.ToString(refundRow["HostelNoOldSecurity"])
                                });
                            }
                        objResponseSecurityRefundBO = new ResponseSecurityRefundBO();
                        var objresponseobject = new List<SecurityRefundBO>();
                        // All mapped rows are wrapped in one SecurityRefundBO. For example, four
                        // rows give responseObject with one element holding four refunds, and
                        // RecordCount is 4.
                        objresponseobject.Add(new SecurityRefundBO { ObjectSecurityRefundList = objSecurityRefundList });
                        objResponseSecurityRefundBO.responseCode = Rcode;
                        objResponseSecurityRefundBO.responseMessage = rmessage;
                        objResponseSecurityRefundBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseSecurityRefundBO.responseObject = objresponseobject;
                    }
                        else
                        {
                            // With no table, or with more than one table, the procedure's code and
                            // message are still passed through, but no data is returned.
                            objResponseSecurityRefundBO = new ResponseSecurityRefundBO();
                            objResponseSecurityRefundBO.responseCode = Rcode;
                            objResponseSecurityRefundBO.responseMessage = rmessage;
                            objResponseSecurityRefundBO.RecordCount = 0;
                            objResponseSecurityRefundBO.responseObject = null;
                        }
                    }
            // The response is built inside the branches above, so it is only non-null when ds is
            // present, which is always the case here because ds is created at the start of the
            // method.
            return objResponseSecurityRefundBO;
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, database access or row mapping all end here and come
                // back as a response with code "0", the exception's message and no data.
                objResponseSecurityRefundBO = new ResponseSecurityRefundBO();
                objResponseSecurityRefundBO.responseCode = "0";
                objResponseSecurityRefundBO.responseMessage = ex.Message;
                objResponseSecurityRefundBO.responseObject = null;
                return objResponseSecurityRefundBO;
            }
        }
    }
}
