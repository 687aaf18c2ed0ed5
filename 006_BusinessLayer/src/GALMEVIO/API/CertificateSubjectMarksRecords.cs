/*
 * Saves or reads subject-mark certificate records through the stored procedure
 * dbo.SaveGetCertificatesSubjectsMarksRecords and returns them in a
 * ResponseCertificateSubjectMarksRecordsBO. A call follows the same path as
 * CertificateRecords.SaveGetCertificateRecords: connection string from application state, inputs
 * bound from the request object, two output parameters, execution, then mapping of the first
 * result table. The request carries Term and Session plus six fixed slots, each a serial number,
 * subject and mark, all sent and read back as strings. The object from _getInstance is shared, so
 * its objCertificateSubjectMarksRecordsList reflects the latest call made through it. Failures of
 * any step become a response with code "0" and the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;

namespace BusinessLayer.GALMEVIO.API {
    public class CertificateSubjectMarksRecords {
        static CertificateSubjectMarksRecords certificateSubjectMarksRecords;
        /// <summary>
        /// Created on the first read and reused on every later read, so all callers share one
        /// object and its list property.
        /// </summary>
        public static CertificateSubjectMarksRecords _getInstance {
            get { if (certificateSubjectMarksRecords == null) { certificateSubjectMarksRecords = new CertificateSubjectMarksRecords(); } return certificateSubjectMarksRecords; }
        }

        /// <summary>
        /// Points at the list being filled by the current call, so after a successful call it holds
        /// exactly the rows mapped there.
        /// </summary>
        public List<CertificateSubjectMarksRecordsList> objCertificateSubjectMarksRecordsList { get; set; }

        /// <summary>
        /// The same method serves both saving and reading; which one happens depends on the Action
        /// value and the procedure, and this code handles every result the same way.
        /// </summary>
        public ResponseCertificateSubjectMarksRecordsBO SaveGetCertificateSubjectMarksRecords(CertificateSubjectMarksRecordsBO objCertificateSubjectMarksRecordsBO) {
            ResponseCertificateSubjectMarksRecordsBO res = new ResponseCertificateSubjectMarksRecordsBO();
            try {
                DataSet objDataSet = new DataSet();
                DataTable dtbl = new DataTable();
                Hashtable hshRptTbl = new Hashtable();
                // A missing "Setting" entry or the lack of a current HTTP request makes this
                // lookup throw, which ends in the catch with code "0".
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCmdExec = new CommandExecutor(connectionstring, true);
                objDataSet = new DataSet();
                string[] strTableNames = new string[1];
                // The result table gets this name, but it is read below by position only.
                strTableNames[0] = "BranchMaster";

                SpParameters pList = new SpParameters(RdbmsType.SqlServer);
                pList.Add("@Action", DbType.String, objCertificateSubjectMarksRecordsBO.Action, ParameterDirection.Input);
                pList.Add("@BranchId", DbType.Int32, objCertificateSubjectMarksRecordsBO.BranchId, ParameterDirection.Input);
                pList.Add("@ClassId", DbType.Int32, objCertificateSubjectMarksRecordsBO.ClassId, ParameterDirection.Input);
                pList.Add("@SectionId", DbType.Int32, objCertificateSubjectMarksRecordsBO.SectionId, ParameterDirection.Input);
                pList.Add("@StudentId", DbType.Int32, objCertificateSubjectMarksRecordsBO.StudentId, ParameterDirection.Input);
                pList.Add("@RefNo", DbType.String, objCertificateSubjectMarksRecordsBO.RefNo, ParameterDirection.Input);
                // Term, Session and every subject slot go in as DbType.String, so marks are stored
                // and returned as text with no numeric check here.
                pList.Add("@Term", DbType.String, objCertificateSubjectMarksRecordsBO.Term, ParameterDirection.Input);
                pList.Add("@Session", DbType.String, objCertificateSubjectMarksRecordsBO.Session, ParameterDirection.Input);
                // The six slots are fixed parameters; a certificate with fewer subjects passes
                // whatever the unused slot properties hold, and one with more than six cannot be
                // expressed by this call.
                pList.Add("@SrNo1", DbType.String, objCertificateSubjectMarksRecordsBO.SrNo1, ParameterDirection.Input);
                pList.Add("@Subject1", DbType.String, objCertificateSubjectMarksRecordsBO.Subject1, ParameterDirection.Input);
                pList.Add("@Marks1", DbType.String, objCertificateSubjectMarksRecordsBO.Marks1, ParameterDirection.Input);
                pList.Add("@SrNo2", DbType.String, objCertificateSubjectMarksRecordsBO.SrNo2, ParameterDirection.Input);
                pList.Add("@Subject2", DbType.String, objCertificateSubjectMarksRecordsBO.Subject2, ParameterDirection.Input);
                pList.Add("@Marks2", DbType.String, objCertificateSubjectMarksRecordsBO.Marks2, ParameterDirection.Input);
                pList.Add("@SrNo3", DbType.String, objCertificateSubjectMarksRecordsBO.SrNo3, ParameterDirection.Input);
                pList.Add("@Subject3", DbType.String, objCertificateSubjectMarksRecordsBO.Subject3, ParameterDirection.Input);
                pList.Add("@Marks3", DbType.String, objCertificateSubjectMarksRecordsBO.Marks3, ParameterDirection.Input);
                pList.Add("@SrNo4", DbType.String, objCertificateSubjectMarksRecordsBO.SrNo4, ParameterDirection.Input);
                pList.Add("@Subject4", DbType.String, objCertificateSubjectMarksRecordsBO.Subject4, ParameterDirection.Input);
                pList.Add("@Marks4", DbType.String, objCertificateSubjectMarksRecordsBO.Marks4, ParameterDirection.Input);
                pList.Add("@SrNo5", DbType.String, objCertificateSubjectMarksRecordsBO.SrNo5, ParameterDirection.Input);
                pList.Add("@Subject5", DbType.String, objCertificateSubjectMarksRecordsBO.Subject5, ParameterDirection.Input);
                pList.Add("@Marks5", DbType.String, objCertificateSubjectMarksRecordsBO.Marks5, ParameterDirection.Input);
                pList.Add("@SrNo6", DbType.String, objCertificateSubjectMarksRecordsBO.SrNo6, ParameterDirection.Input);
                pList.Add("@Subject6", DbType.String, objCertificateSubjectMarksRecordsBO.Subject6, ParameterDirection.Input);
                pList.Add("@Marks6", DbType.String, objCertificateSubjectMarksRecordsBO.Marks6, ParameterDirection.Input);
                // Both the certificate type and the issue date are passed as strings; any date
                // format rules are left to the procedure.
                pList.Add("@CertificateType", DbType.String, objCertificateSubjectMarksRecordsBO.CertificateType, ParameterDirection.Input);
                pList.Add("@DateofIssue", DbType.String, objCertificateSubjectMarksRecordsBO.DateofIssue, ParameterDirection.Input);
                pList.Add("@CreatedBy", DbType.Int32, objCertificateSubjectMarksRecordsBO.CreatedBy, ParameterDirection.Input);
                // The IP address is supplied by CommonMethods.GetIPAddress(), so any value on the
                // request object is not used for it.
                pList.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters; their values after execution become the response code and
                // message when rows come back.
                pList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(System.Data.CommandType.StoredProcedure,
                                           "dbo.SaveGetCertificatesSubjectsMarksRecords", objDataSet, strTableNames, pList);
                // Convert.ToString turns a null or DBNull output into an empty string.
                string rcode = Convert.ToString(pList.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(pList.GetOutputParamValue("@Rmessage"));
                List<CertificateSubjectMarksRecordsList> objCertificateSubjectMarksRecordsList = new List<CertificateSubjectMarksRecordsList>();
                // The property and the local variable refer to one list, so the rows added in the
                // loop below show up through the property too.
                this.objCertificateSubjectMarksRecordsList = objCertificateSubjectMarksRecordsList;
                if (objDataSet != null) {
                    // If no result set is returned, Tables[0] throws and control moves to the
                    // catch.
                    if (objDataSet.Tables[0].Rows.Count > 0) {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows) {
                            // Every listed column must exist in the result table, or the indexer
                            // throws; a DBNull in Id, BranchId, ClassId, SectionId, StudentId or
                            // CreatedBy makes Convert.ToInt32 throw, while DBNull in a string
                            // column becomes "".
                            objCertificateSubjectMarksRecordsList.Add(new CertificateSubjectMarksRecordsList() {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                RefNo = Convert.ToString(dr["RefNo"]),
                                Term = Convert.ToString(dr["Term"]),
                                Session = Convert.ToString(dr["Session"]),
                                SrNo1 = Convert.ToString(dr["SrNo1"]),
                                Subject1 = Convert.ToString(dr["Subject1"]),
                                Marks1 = Convert.ToString(dr["Marks1"]),
                                SrNo2 = Convert.ToString(dr["SrNo2"]),
                                Subject2 = Convert.ToString(dr["Subject2"]),
                                Marks2 = Convert.ToString(dr["Marks2"]),
                                SrNo3 = Convert.ToString(dr["SrNo3"]),
                                Subject3 = Convert.ToString(dr["Subject3"]),
                                Marks3 = Convert.ToString(dr["Marks3"]),
                                SrNo4 = Convert.ToString(dr["SrNo4"]),
                                Subject4 = Convert.ToString(dr["Subject4"]),
                                Marks4 = Convert.ToString(dr["Marks4"]),
                                SrNo5 = Convert.ToString(dr["SrNo5"]),
                                Subject5 = Convert.ToString(dr["Subject5"]),
                                Marks5 = Convert.ToString(dr["Marks5"]),
                                SrNo6 = Convert.ToString(dr["SrNo6"]),
                                Subject6 = Convert.ToString(dr["Subject6"]),
                                Marks6 = Convert.ToString(dr["Marks6"]),
                                CertificateType = Convert.ToString(dr["CertificateType"]),
                                DateofIssue = Convert.ToString(dr["DateofIssue"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),

                            });
                        }
                        // The rows are nested in a single BO carrying the request's BranchId; for
                        // example, 2 returned rows give RecordCount 2 and one responseObject entry
                        // whose list has 2 items.
                        List<CertificateSubjectMarksRecordsBO> objCertificateSubjectMarksRecordsBOList = new List<CertificateSubjectMarksRecordsBO>();
                        objCertificateSubjectMarksRecordsBOList.Add(new CertificateSubjectMarksRecordsBO() {
                            BranchId = objCertificateSubjectMarksRecordsBO.BranchId,
                            certificateSubjectMarksRecordsList = objCertificateSubjectMarksRecordsList
                        });
                        // These values come from the procedure, so responseCode is whatever @Rcode
                        // held, rendered as text.
                        res.responseCode = rcode;
                        res.responseMessage = rmessage;
                        res.RecordCount = objDataSet.Tables[0].Rows.Count;
                        res.responseObject = objCertificateSubjectMarksRecordsBOList;
                    } else {
                        // When no rows come back, the procedure's @Rcode and @Rmessage are
                        // replaced by a fixed message and code "0", and responseObject is left
                        // unassigned.
                        res.responseMessage = "Record not exist in database";
                        res.RecordCount = 0;
                        res.responseCode = "0";
                    }
                }
            } catch (Exception ex) {
                StackTrace exTrace = new StackTrace();
                // Code "0" is used both for errors and for empty results, so callers tell them
                // apart only by the message.
                res.responseCode = "0";
                res.responseMessage = ex.Message;
            }
            return res;
        }
    }
}
