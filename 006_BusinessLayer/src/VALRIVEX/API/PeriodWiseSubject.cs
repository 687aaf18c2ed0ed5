/*
 * Fetches the subject list for one class, section and period by calling a single stored procedure
 * and turning its rows into subject objects inside a ResponsePeriodWiseSubject. Callers reach the
 * one shared instance through _getInstance and then call GetTimeTableandPeriodWiseSubjectList with
 * a filled request object. The connection string is read from the application-wide "Setting" table
 * on every call, and the date is reshaped before it is sent. The procedure's own code and message
 * come back inside the response object, and so does any thrown exception, which is never rethrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using dal;
using System.Globalization;
using System.Diagnostics;
using BusinessLayer.VALRIVEX.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public class PeriodWiseSubject
    {
        private static PeriodWiseSubject periodwisesubject;
        /// <summary>
        /// Creates the instance on first read and returns that same object afterwards, so every
        /// caller shares it.
        /// </summary>
        public static PeriodWiseSubject _getInstance
        {
            get
            {
                if (periodwisesubject == null)
                {
                    periodwisesubject = new PeriodWiseSubject();
                }
                return periodwisesubject;
            }
        }
        List<BusinessLayer.VALRIVEX.BO.PeriodWiseSubject> objPeriodWiseSubjectList
        {
            get;
            set;
        }
        public ResponsePeriodWiseSubject GetTimeTableandPeriodWiseSubjectList(BusinessLayer.VALRIVEX.BO.PeriodWiseSubject objPeriodWiseSubject)
        {
            try
            {
                Hashtable info = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objComm = new CommandExecutor((string)info["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "AppAccess" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@ClassId", DbType.Int32, objPeriodWiseSubject.ClassId, ParameterDirection.Input);
                objParam.Add("@SectionId", DbType.Int32, objPeriodWiseSubject.SectionId, ParameterDirection.Input);
                objParam.Add("@PeriodId", DbType.Int32, objPeriodWiseSubject.PeriodId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objPeriodWiseSubject.BranchId, ParameterDirection.Input);
                objParam.Add("@AppAccessId", DbType.Int32, objPeriodWiseSubject.AppAccessId, ParameterDirection.Input);
                objParam.Add("@InsertedUserID", DbType.Int32, objPeriodWiseSubject.InsertedUserID, ParameterDirection.Input);
                // An empty or missing date goes to the procedure as a database null. Any other
                // value must be exactly two-digit day, two-digit month and four-digit year
                // separated by hyphens, or ParseExact throws and the catch block answers.
                if (string.IsNullOrEmpty(objPeriodWiseSubject.Date))
                    objParam.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                else
                {
                    DateTime dt = DateTime.ParseExact(objPeriodWiseSubject.Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The date is re-sent as year-month-day text, so the three parts of a
                    // dd-MM-yyyy input reach the procedure in reverse order.
                    objParam.Add("@Date", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[TimetableandPeriodWiseSubject]", ds, TableName, objParam);
                // Convert.ToString yields an empty string if an output parameter comes back null,
                // so callers get text rather than null here.
                String responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.PeriodWiseSubject> objPeriodWiseSubjectList = new List<BusinessLayer.VALRIVEX.BO.PeriodWiseSubject>();
                if (ds != null)
                {
                    // Rows are mapped only when the procedure returns exactly one table; with any
                    // other count the list stays empty.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objPeriodWiseSubjectList.Add(new BusinessLayer.VALRIVEX.BO.PeriodWiseSubject
                            {
                                ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectCode = Convert.ToString(dr["SubjectCode"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                IsMandatory = Convert.ToInt32(dr["IsMandatory"]),
                                IsReportCard = Convert.ToInt32(dr["IsReportCard"]),
                            });
                        }

                    }
                }


                // RecordCount reads the first table directly, so a result with no tables throws
                // here and is reported through the catch block.
                return new ResponsePeriodWiseSubject() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objPeriodWiseSubjectList, RecordCount = ds.Tables[0].Rows.Count };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponsePeriodWiseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
