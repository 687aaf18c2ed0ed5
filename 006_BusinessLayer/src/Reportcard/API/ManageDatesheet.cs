/*
 * Saves, changes, deletes and lists exam datesheet entries for a branch through SQL Server stored
 * procedures. Each method reads the connection string from the application's "Setting" hashtable,
 * builds parameters, fills a DataSet with ExecuteDataSet and maps the first table into
 * ManageDatesheetBO objects. When rows come back, the response carries them along with the
 * procedure's @Rcode and @Rmessage and the row count; when none come back, only the message and a
 * zero count are set. Exceptions are caught and returned as code "0" with the exception text. The
 * shared instance keeps the last mapped list in objManageDatesheetBOList, which each method
 * replaces.
 */
using BusinessLayer.Reportcard.BO;
using BusinessLayer.CommonClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using dal;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// Used through _getInstance; its only per-call state is objManageDatesheetBOList.
    /// </summary>
    public class ManageDatesheet
    {
        private static ManageDatesheet manageDatesheet;
        /// <summary>
        /// The first read creates the instance and later reads return that same object to every
        /// caller.
        /// </summary>
        public static ManageDatesheet _getInstance
        {
            get
            {
                if (manageDatesheet == null)
                {
                    manageDatesheet = new ManageDatesheet();
                }
                return manageDatesheet;
            }
        }

        /// <summary>
        /// Every method below replaces this with the list it builds, so it reflects whichever call
        /// on the shared instance ran last.
        /// </summary>
        public List<ManageDatesheetBO> objManageDatesheetBOList
        {
            get;
            set;
        }

        /// <summary>
        /// Handles a single datesheet row through dbo.ManageDatesheetRecord. The parameter set
        /// depends on Action, compared in lower case: "save", "update", "delete", or any other
        /// value, which sends every field. Whatever rows the procedure returns are mapped back into
        /// the response.
        /// </summary>
        public ResponseManageDatesheetBO AddUpdateGetManageDatesheet(ManageDatesheetBO objManageDatesheetBO)
        {
            ResponseManageDatesheetBO objResponse = new ResponseManageDatesheetBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutorGradeGenerate = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "ManageDatesheet" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objManageDatesheetBO.Action, ParameterDirection.Input);
                // Action.ToLower() throws when Action is null, which the catch reports as code
                // "0". "Update" and "UPDATE" both take the update branch.
                if (objManageDatesheetBO.Action.ToLower() == "save" || objManageDatesheetBO.Action.ToLower() == "update")
                {
                    if (objManageDatesheetBO.Action.ToLower() == "save")
                    {
                        // For save, @Id is sent as a string, while update and delete send it as
                        // Int32. The same six fields go to the procedure in each case.
                        spParameters.Add("@Id", DbType.String, objManageDatesheetBO.Id, ParameterDirection.Input);
                        spParameters.Add("@Class", DbType.String, objManageDatesheetBO.Class, ParameterDirection.Input);
                        spParameters.Add("@ExamId", DbType.String, objManageDatesheetBO.ExamId, ParameterDirection.Input);
                        spParameters.Add("@BranchId", DbType.Int32, objManageDatesheetBO.BranchId, ParameterDirection.Input);
                        spParameters.Add("@Subject", DbType.String, objManageDatesheetBO.Subject, ParameterDirection.Input);
                        spParameters.Add("@Date", DbType.String, objManageDatesheetBO.Date, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@Id", DbType.Int32, objManageDatesheetBO.Id, ParameterDirection.Input);
                        spParameters.Add("@Class", DbType.String, objManageDatesheetBO.Class, ParameterDirection.Input);
                        spParameters.Add("@BranchId", DbType.Int32, objManageDatesheetBO.BranchId, ParameterDirection.Input);
                        spParameters.Add("@ExamId", DbType.String, objManageDatesheetBO.ExamId, ParameterDirection.Input);
                        spParameters.Add("@Subject", DbType.String, objManageDatesheetBO.Subject, ParameterDirection.Input);
                        spParameters.Add("@Date", DbType.String, objManageDatesheetBO.Date, ParameterDirection.Input);
                    }
                }
                else if (objManageDatesheetBO.Action.ToLower() == "delete")
                {
                    // Delete still sends Id, Class, BranchId and ExamId but passes DBNull for
                    // Subject and Date.
                    spParameters.Add("@Id", DbType.Int32, objManageDatesheetBO.Id, ParameterDirection.Input);
                    spParameters.Add("@Class", DbType.String, objManageDatesheetBO.Class, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objManageDatesheetBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@ExamId", DbType.String, objManageDatesheetBO.ExamId, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Date", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value takes this branch and sends every field as given,
                    // with @Id as a string.
                    spParameters.Add("@Id", DbType.String, objManageDatesheetBO.Id, ParameterDirection.Input);
                    spParameters.Add("@Class", DbType.String, objManageDatesheetBO.Class, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objManageDatesheetBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@ExamId", DbType.String, objManageDatesheetBO.ExamId, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, objManageDatesheetBO.Subject, ParameterDirection.Input);
                    spParameters.Add("@Date", DbType.String, objManageDatesheetBO.Date, ParameterDirection.Input); 
                }
                // The procedure sets these outputs, and they are read back after ExecuteDataSet.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutorGradeGenerate.ExecuteDataSet(CommandType.StoredProcedure, "dbo.ManageDatesheetRecord", ds, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The local list has the same name as the property, so the explicit this.
                // assignment publishes it before it is filled.
                var objManageDatesheetBOList = new List<ManageDatesheetBO>();
                this.objManageDatesheetBOList = objManageDatesheetBOList;
                if (ds != null)
                {
                    // When rows exist, responseObject, responseCode, RecordCount and
                    // responseMessage all come from this call; 3 rows give RecordCount 3 and the
                    // procedure's @Rcode.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId and Id go through Convert.ToInt32, so a DBNull in either
                            // fails the whole call. Text columns turn DBNull into empty strings.
                            objManageDatesheetBOList.Add(new ManageDatesheetBO
                            {
                                BranchId=Convert.ToInt32(dr["BranchId"]),
                                Id=Convert.ToInt32(dr["Id"]),
                                Class=Convert.ToString(dr["Class"]),
                                ExaminationName = Convert.ToString(dr["ExaminationName"]),
                                ExamTime = Convert.ToString(dr["ExamTime"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Date = Convert.ToString(dr["Date"])
                            });
                        }
                        objResponse.responseObject = objManageDatesheetBOList;
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no rows, responseCode and responseObject are not set here; only the
                        // message and a zero count are filled.
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from parameter building, the database or row mapping all end here with
                // code "0", a zero count and the exception message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseManageDatesheetBO AddUpdateGetSubjectWiseManageDatesheet(ManageDatesheetBO objManageDatesheetBO)
        {
            ResponseManageDatesheetBO objResponse = new ResponseManageDatesheetBO();
            try
            {
                // Columns are untyped, so they hold strings, and the loop below fills them by
                // position in the order BranchId, Class, SubjectId, StartTime, EndTime, Date,
                // ExamId. A structured parameter matches them to the server table type by
                // position, so this order must stay aligned.
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchId");
                dt.Columns.Add("Class");
                dt.Columns.Add("SubjectId ");
                dt.Columns.Add("StartTime ");
                dt.Columns.Add("EndTime ");
                dt.Columns.Add("Date");
                dt.Columns.Add("ExamId ");

                // Each list entry becomes one row. An empty list sends an empty table, a null list
                // throws into the catch, and unlike the grade tables no row number is added.
                foreach (var dr in objManageDatesheetBO.DatesheetExamLists)
                {
                    dt.Rows.Add(
                        dr.BranchId,
                        dr.Class,
                        dr.SubjectId,
                        dr.StartTime,
                        dr.EndTime,
                        dr.Date,
                        dr.ExamId
                         );

                }

                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "ManageDatesheet" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objManageDatesheetBO.BranchId, ParameterDirection.Input);
                // @ExamId is sent as Int32 here, while the other two methods send it as a string.
                spParameters.Add("@ExamId", DbType.Int32, objManageDatesheetBO.ExamId, ParameterDirection.Input);
                spParameters.AddSQL("@ExamData", System.Data.SqlDbType.Structured, dt, System.Data.ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveOrUpdateExamSchedule]", ds, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                var objManageDatesheetBOList = new List<ManageDatesheetBO>();
                this.objManageDatesheetBOList = objManageDatesheetBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // SubjectId and ExamId are also converted with Convert.ToInt32, so a
                            // returned row with a DBNull subject or exam id fails the whole call.
                            objManageDatesheetBOList.Add(new ManageDatesheetBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectCode=Convert.ToString(dr["SubjectCode"]),

                                Class= Convert.ToString(dr["Class"]),
                                ExamId= Convert.ToInt32(dr["ExamId"]),
                                Date= Convert.ToString(dr["Date"]),
                                StartTime= Convert.ToString(dr["StartTime"]),
                                EndTime= Convert.ToString(dr["EndTime"]),

                                ExaminationName = Convert.ToString(dr["ExaminationName"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"]),

                            });

                        }
                        // This uses the same row-count rule as AddUpdateGetManageDatesheet: rows
                        // set all four response fields, while an empty table sets only the message
                        // and a zero count.
                        objResponse.responseObject = objManageDatesheetBOList;
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = Rmessage;

                    }
                    else
                    {
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }



        /// <summary>
        /// Lists subjects for one branch, exam and class from [dbo].[SubjectListForDatesheet]. Each
        /// row is mapped into the same fields that AddUpdateGetSubjectWiseManageDatesheet returns,
        /// including Date, StartTime and EndTime.
        /// </summary>
        public ResponseManageDatesheetBO SubjectListFordateSheet(ManageDatesheetBO objManageDatesheetBO)
        {
            ResponseManageDatesheetBO objResponse = new ResponseManageDatesheetBO();

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "SubjectList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objManageDatesheetBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ExamId", DbType.String, objManageDatesheetBO.ExamId, ParameterDirection.Input);
                // The Class property is what gets passed as @ClassId.
                spParameters.Add("@ClassId", DbType.String, objManageDatesheetBO.Class, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SubjectListForDatesheet]", ds, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                var objManageDatesheetBOList = new List<ManageDatesheetBO>();
                this.objManageDatesheetBOList = objManageDatesheetBOList;
                if (ds != null)
                {
                    // Rows are mapped and counted as in the other methods. Id, BranchId, SubjectId
                    // and ExamId must be non-null, or Convert.ToInt32 throws.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objManageDatesheetBOList.Add(new ManageDatesheetBO

                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SubjectId= Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectCode = Convert.ToString(dr["SubjectCode"]),
                                Class = Convert.ToString(dr["Class"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                Date = Convert.ToString(dr["Date"]),
                                StartTime = Convert.ToString(dr["StartTime"]),
                                EndTime = Convert.ToString(dr["EndTime"]),
                                ExaminationName = Convert.ToString(dr["ExaminationName"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"])
                            });

                        }
                        objResponse.responseObject = objManageDatesheetBOList;
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = Rmessage;

                    }
                    else
                    {
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception becomes code "0", a zero count and the exception message, and
                // responseObject is left unset.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
