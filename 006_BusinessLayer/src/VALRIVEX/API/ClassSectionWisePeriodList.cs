/*
 * Fetches timetable periods for a class, section and branch from SQL Server and returns them as a
 * ResponseClassSectionWisePeriodList. Both methods build the same input parameters, run a stored
 * procedure into a DataSet and read the @Rcode and @Rmessage outputs. They then map the rows of
 * the single expected result table to BO.ClassSectionWisePeriodList objects carrying staff, class,
 * section, period and start and end times. The back-date variant adds a @Date input and calls
 * TimetableWisePeriodNew instead of TimetableWisePeriod. Failures are caught and reported as code
 * "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class ClassSectionWisePeriodList
    {
        #region Singleton
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and reused by all callers
        /// afterwards.
        /// </summary>
        private static ClassSectionWisePeriodList classsectionwiseperiodlist;

        public static ClassSectionWisePeriodList _getInstance
        {
            get
            {
                if (classsectionwiseperiodlist == null)
                {
                    classsectionwiseperiodlist = new ClassSectionWisePeriodList();
                }
                return classsectionwiseperiodlist;
            }
        }
        #endregion Singleton
        /// <summary>
        /// This list sits on the shared instance, so the listing methods do not use it; each call
        /// fills and returns its own local list.
        /// </summary>
        private List<BO.ClassSectionWisePeriodList> objClassSectionWisePeriodListList { get; set; }

        /// <summary>
        /// Calls TimetableWisePeriod with ClassId, SectionId, BranchId, AppAccessId and
        /// InsertedUserId, and returns one list item per row of the single result table.
        /// </summary>
        public ResponseClassSectionWisePeriodList GetTimeTableandClassSectionWisePeriodListList(BO.ClassSectionWisePeriodList objClassSectionWisePeriodList)
        {
            try
            {
                Hashtable htProcedureParams = new Hashtable();
                // The connection string is read through HttpContext.Current from the
                // application-state "Setting" Hashtable; without a request context the exception
                // goes to the catch.
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The table name given to the DataSet here is "AppAccess 1", but rows are later
                // read by index 0, not by this name.
                string[] tablenames = { "AppAccess 1" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@ClassId", DbType.Int32, objClassSectionWisePeriodList.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objClassSectionWisePeriodList.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objClassSectionWisePeriodList.BranchId, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.Int32, objClassSectionWisePeriodList.AppAccessId, ParameterDirection.Input);
                // A null InsertedUserId is sent as 0, not NULL.
                sp.Add("@InsertedUserId", DbType.Int32, objClassSectionWisePeriodList.InsertedUserId == null ? 0 : objClassSectionWisePeriodList.InsertedUserId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[TimetableWisePeriod]", ds, tablenames, sp);
                string _IResult = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _IResultMSG = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.ClassSectionWisePeriodList> objClassSectionWisePeriodListList = new List<BO.ClassSectionWisePeriodList>();
                // Rows are mapped only when exactly one result table comes back; with two or more
                // tables the list stays empty.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // StaffId, ClassId, SectionId and PeriodId go through Convert.ToInt32,
                        // which throws on DBNull. The text fields, StartTime and EndTime included,
                        // become empty strings for DBNull, because Convert.ToString returns "" for
                        // it.
                        objClassSectionWisePeriodListList.Add(new BO.ClassSectionWisePeriodList()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            PeriodId = Convert.ToInt32(dr["PeriodId"]),
                            PeriodName = Convert.ToString(dr["PeriodName"]),
                            StartTime = Convert.ToString(dr["StartTime"]),
                            EndTime = Convert.ToString(dr["EndTime"]),
                        }); ;
                    }
                }

                // RecordCount reads the first table whatever the table count, so a result with no
                // tables throws here and the catch answers with code "0".
                return new ResponseClassSectionWisePeriodList()
                {
                    responseCode = _IResult,
                    responseMessage = _IResultMSG,
                    responseObject = objClassSectionWisePeriodListList,
                    RecordCount = ds.Tables[0].Rows.Count
                };
            }
            catch (Exception ex)
            {
                // On any exception the response carries code "0", the message and a null
                // responseObject, with RecordCount left unset.
                System.Diagnostics.StackTrace t = new System.Diagnostics.StackTrace();
                return new ResponseClassSectionWisePeriodList()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        public ResponseClassSectionWisePeriodList GetBackDateClassSectionWisePeriodList(BO.ClassSectionWisePeriodList objClassSectionWisePeriodList)
        {
            try
            {
                Hashtable htProcedureParams = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { "AppAccess 1" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@ClassId", DbType.Int32, objClassSectionWisePeriodList.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objClassSectionWisePeriodList.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objClassSectionWisePeriodList.BranchId, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.Int32, objClassSectionWisePeriodList.AppAccessId, ParameterDirection.Input);
                // A null or empty Date sends NULL; whitespace-only text is not empty and so
                // reaches ParseExact.
                if (string.IsNullOrEmpty(objClassSectionWisePeriodList.Date))
                {
                    sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // ParseExact demands dd-MM-yyyy and throws FormatException otherwise, which
                    // the catch turns into code "0" with the parse message. A valid value is
                    // re-sent as yyyy-MM-dd text.
                    DateTime parsedDate = DateTime.ParseExact(objClassSectionWisePeriodList.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@Date", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // As in the method above, a null InsertedUserId is sent as 0.
                sp.Add("@InsertedUserId", DbType.Int32, objClassSectionWisePeriodList.InsertedUserId == null ? 0 : objClassSectionWisePeriodList.InsertedUserId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[TimetableWisePeriodNew]", ds, tablenames, sp);
                string _IResult = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _IResultMSG = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.ClassSectionWisePeriodList> objClassSectionWisePeriodListList = new List<BO.ClassSectionWisePeriodList>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objClassSectionWisePeriodListList.Add(new BO.ClassSectionWisePeriodList()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            PeriodId = Convert.ToInt32(dr["PeriodId"]),
                            PeriodName = Convert.ToString(dr["PeriodName"]),
                            StartTime = Convert.ToString(dr["StartTime"]),
                            EndTime = Convert.ToString(dr["EndTime"]),
                        }); ;
                    }
                }

                return new ResponseClassSectionWisePeriodList()
                {
                    responseCode = _IResult,
                    responseMessage = _IResultMSG,
                    responseObject = objClassSectionWisePeriodListList,
                    RecordCount = ds.Tables[0].Rows.Count
                };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace t = new System.Diagnostics.StackTrace();
                return new ResponseClassSectionWisePeriodList()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
