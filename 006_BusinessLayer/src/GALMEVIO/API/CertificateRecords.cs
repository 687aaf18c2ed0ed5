/*
 * Sends the fields of a CertificateRecordsBO, plus the caller's IP address, to the stored
 * procedure dbo.SaveGetCertificatesRecords and turns the first result table into a
 * ResponseCertificateRecordsBO. _getInstance creates one instance on first access and returns that
 * same instance afterwards, so objCertificateRecordsList is shared by every caller and holds the
 * list from the latest call. A call runs in one pass: read the connection string from application
 * state, bind the inputs and two output parameters, execute, read @Rcode and @Rmessage, map the
 * rows, then fill the response. Any exception along the way yields a response with code "0" and
 * the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class CertificateRecords
    {
        static CertificateRecords certificateRecords;
        /// <summary>
        /// The instance is created on the first read; every later read returns that same object.
        /// </summary>
        public static CertificateRecords _getInstance
        {
            get { if (certificateRecords == null) { certificateRecords = new CertificateRecords(); } return certificateRecords; }
        }

        /// <summary>
        /// Assigned before any row is mapped, but to the same list object the rows are then added
        /// to, so after a successful call it holds that call's rows; a call that throws before this
        /// point leaves the previous call's list in place.
        /// </summary>
        public List<CertificateRecordsList> objCertificateRecordsList { get; set; }

        /// <summary>
        /// responseCode and responseMessage come from the procedure's output parameters only when
        /// rows are returned; RecordCount and responseObject come from the first result table.
        /// </summary>
        public ResponseCertificateRecordsBO SaveGetCertificateRecords(CertificateRecordsBO objCertificateRecordsBO)
        {
            ResponseCertificateRecordsBO res = new ResponseCertificateRecordsBO();
            try
            {
                DataSet objDataSet = new DataSet();
                DataTable dtbl = new DataTable();
                Hashtable hshRptTbl = new Hashtable();
                // Needs a current HTTP request and an application entry "Setting" holding a
                // Hashtable; if either is absent the lookup throws and the catch returns code "0".
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCmdExec = new CommandExecutor(connectionstring, true);
                objDataSet = new DataSet();
                string[] strTableNames = new string[1];
                // This name is given to the single result table, but the code below reads the
                // table by position (Tables[0]), not by name.
                strTableNames[0] = "BranchMaster";

                SpParameters pList = new SpParameters(RdbmsType.SqlServer);
                pList.Add("@Action", DbType.String, objCertificateRecordsBO.Action, ParameterDirection.Input);
                pList.Add("@BranchId", DbType.Int32, objCertificateRecordsBO.BranchId, ParameterDirection.Input);
                pList.Add("@ClassId", DbType.Int32, objCertificateRecordsBO.ClassId, ParameterDirection.Input);
                pList.Add("@SectionId", DbType.Int32, objCertificateRecordsBO.SectionId, ParameterDirection.Input);
                pList.Add("@StudentId", DbType.Int32, objCertificateRecordsBO.StudentId, ParameterDirection.Input);
                pList.Add("@RefNo", DbType.String, objCertificateRecordsBO.RefNo, ParameterDirection.Input);
                pList.Add("@CertificateType", DbType.String, objCertificateRecordsBO.CertificateType, ParameterDirection.Input);
                pList.Add("@DateofIssue", DbType.String, objCertificateRecordsBO.DateofIssue, ParameterDirection.Input);
                pList.Add("@CreatedBy", DbType.Int32, objCertificateRecordsBO.CreatedBy, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress(), not from the request
                // object.
                pList.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The 0 and "" given to the two output parameters are only the values sent in; the
                // procedure's values are read back after execution.
                pList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(System.Data.CommandType.StoredProcedure,
                                           "dbo.SaveGetCertificatesRecords", objDataSet, strTableNames, pList);
                // Convert.ToString returns an empty string for null or DBNull, so rcode and
                // rmessage are never null.
                string rcode = Convert.ToString(pList.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(pList.GetOutputParamValue("@Rmessage"));
                List<CertificateRecordsList> objCertificateRecordsList = new List<CertificateRecordsList>();
                this.objCertificateRecordsList = objCertificateRecordsList;
                if (objDataSet != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the call ends
                    // in the catch.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on DBNull, so a NULL in any int column makes
                            // the whole call return code "0"; string columns turn DBNull into "".
                            objCertificateRecordsList.Add(new CertificateRecordsList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                RefNo = Convert.ToString(dr["RefNo"]),
                                CertificateType = Convert.ToString(dr["CertificateType"]),
                                DateofIssue = Convert.ToString(dr["DateofIssue"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),

                            });
                        }
                        // The rows are wrapped in a one-element list whose BO carries the
                        // request's BranchId; for example, 3 rows give RecordCount 3 and a
                        // responseObject holding one entry with a 3-item list.
                        List<CertificateRecordsBO> objCertificateRecordsBOList = new List<CertificateRecordsBO>();
                        objCertificateRecordsBOList.Add(new CertificateRecordsBO()
                        {
                            BranchId = objCertificateRecordsBO.BranchId,
                            certificateRecordsList = objCertificateRecordsList
                        });
                        res.responseCode = rcode;
                        res.responseMessage = rmessage;
                        res.RecordCount = objDataSet.Tables[0].Rows.Count;
                        res.responseObject = objCertificateRecordsBOList;
                    }
                    else
                    {
                        // With no rows, the procedure's own @Rcode and @Rmessage are ignored and
                        // responseObject is not assigned.
                        res.responseMessage = "Record not exist in database";
                        res.RecordCount = 0;
                        res.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace exTrace = new StackTrace();
                // Only code and message are set here; RecordCount and responseObject keep the
                // values they had when the response was constructed.
                res.responseCode = "0";
                res.responseMessage = ex.Message;
            }
            return res;
        }
    }
}
