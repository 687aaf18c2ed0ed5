/*
 * Sends a batch of per-student final report entries for one class and section to
 * examptc.sp_FinalReport as a table-valued parameter and returns the rows the procedure sends
 * back. The request list is copied row by row into an in-memory table, which travels with Action,
 * BranchId, ClassId, SectionId and CreatedBy. The result rows also carry student, father, class
 * and section names that the request lacks, and they are mapped into the same list type.
 * Exceptions become a code "0" response with the exception text.
 */
using dal;
using BusinessLayer.GALMEVIO.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class FinalReport2
    {

        private static FinalReport2 objectFinalReport2;
        /// <summary>
        /// Created on first read and reused; per-call data lives in locals.
        /// </summary>
        public static FinalReport2 _getInstance
        {
            get
            {
                if (objectFinalReport2 == null)
                {
                    objectFinalReport2 = new FinalReport2();
                }
                return objectFinalReport2;
            }
        }

        /// <summary>
        /// Held on the shared instance; AddFinalReport builds its own list per call instead.
        /// </summary>
        private List<AddFinalReportList> objFinalReport { get; set; }

        public ResponseFinalReport2BO AddFinalReport(FinalReport2BO objFinalReport2BO)
        {

            ResponseFinalReport2BO objResponseAddFinalReport2 = new ResponseFinalReport2BO();
            string json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable managers = new Hashtable();
                string conStr = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);
                // Columns are added without a type, so each is a string column and every value is
                // stored as text. A table-valued parameter is matched to the server's table type
                // by column position, so this column order must stay the same as that type's and
                // as the Rows.Add call below.
                DataTable objtable = new DataTable();
                objtable.Columns.Add("BranchId");
                objtable.Columns.Add("StudentId");
                objtable.Columns.Add("Ptm1");
                objtable.Columns.Add("Ptm2");
                objtable.Columns.Add("Ptm3");
                objtable.Columns.Add("FeeProblem");
                objtable.Columns.Add("Transport");
                objtable.Columns.Add("Descriptions");
                objtable.Columns.Add("Academic");
                objtable.Columns.Add("Attendance");
                objtable.Columns.Add("Remarks");
                // A null AddFinalReportList throws here and ends in the catch; an empty list sends
                // a table with no rows.
                foreach (var objlst in objFinalReport2BO.AddFinalReportList)
                {

                    // Values are placed by position, so they must follow the column order declared
                    // above.
                    objtable.Rows.Add(objlst.BranchId, objlst.StudentId, objlst.Ptm1, objlst.Ptm2, objlst.Ptm3, objlst.FeeProblem, objlst.Transport, objlst.Descriptions, objlst.Academic, objlst.Attendance, objlst.Remarks);

                }
                CommandExecutor obj = new CommandExecutor(conStr, true);
                string[] tableNames = new string[] { "FinalReport2" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used instead of Add because Structured exists only in SqlDbType and
                // has no DbType counterpart.
                objParams.AddSQL("@FinalReport", SqlDbType.Structured, objtable , ParameterDirection.Input);
                objParams.Add("@Action", DbType.String, objFinalReport2BO.Action, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objFinalReport2BO.BranchId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objFinalReport2BO.ClassId, ParameterDirection.Input);
                objParams.Add("@SectionId", DbType.Int32, objFinalReport2BO.SectionId, ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, objFinalReport2BO.CreatedBy, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                obj.ExecuteDataSet(CommandType.StoredProcedure, "examptc.sp_FinalReport", ds, tableNames, objParams);
                string Code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                List<AddFinalReportList> objFinalReport = new List<AddFinalReportList>();

                if (ds != null)
                {
                    // Every row of the first table is mapped; BranchId is not read back from the
                    // result.
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objFinalReport.Add(new AddFinalReportList
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Ptm1 = Convert.ToString(dr["Ptm1"]),
                                Ptm2 = Convert.ToString(dr["Ptm2"]),
                                Ptm3 = Convert.ToString(dr["Ptm3"]),
                                FeeProblem = Convert.ToString(dr["FeeProblem"]),
                                Transport = Convert.ToString(dr["Transport"]),
                                Descriptions = Convert.ToString(dr["Descriptions"]),
                                Academic = Convert.ToString(dr["Academic"]),
                                Attendance = Convert.ToString(dr["Attendance"]),
                                Remarks = Convert.ToString(dr["Remarks"])

                            });
                        }
                    }
                    // RecordCount is the row count of the first table, which matches the number of
                    // mapped items.
                    objResponseAddFinalReport2.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseAddFinalReport2.RecordCount = 0;
                }

                // On success the response holds one wrapper whose list may be empty. Because of
                // the return inside the try, the final return is reached only from the catch.
                List<FinalReport2BO> objListResponseAddFinalReport2 = new List<FinalReport2BO>();
                objListResponseAddFinalReport2.Add(new FinalReport2BO { AddFinalReportList = objFinalReport });
                objResponseAddFinalReport2.responseCode = Code;
                objResponseAddFinalReport2.responseMessage = Message;
                objResponseAddFinalReport2.responseObject = objListResponseAddFinalReport2;

                return objResponseAddFinalReport2;
            }
            catch(Exception ex)
            {
                // responseObject stays unset on failure, so callers must check the code before
                // reading it.
                objResponseAddFinalReport2.responseCode = "0";
                objResponseAddFinalReport2.RecordCount = 0;
                objResponseAddFinalReport2.responseMessage = ex.Message;
            }
            return objResponseAddFinalReport2;

        }



    }
}
