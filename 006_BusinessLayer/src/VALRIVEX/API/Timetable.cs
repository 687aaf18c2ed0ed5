/*
 * Reads and changes staff timetable data through three SQL Server stored procedures and wraps each
 * result in the project's response types. GetStaffTimetableAPI lists a branch's staff filtered by
 * the active flag and category. GetStaffPeriodDayAPI lists one staff member's class, subject,
 * section, period and day rows. UnAssignTimeTableForStaffINS sends a timetable id and a staff id
 * to sp_UnAssignTimeTableForStaffINS. Each call opens a CommandExecutor from the application
 * "Setting" hashtable of the current HTTP request and reads @Rcode and @Rmessage after execution.
 * Exceptions are turned into responseCode "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class Timetable
    {
        static Timetable objectTimetable;
        public static Timetable _getInstance
        {
            get
            {
                if (objectTimetable == null)
                    objectTimetable = new Timetable();
                return objectTimetable;
            }
        }

        /// <summary>
        /// Held on the shared instance; the methods build their own lists instead.
        /// </summary>
        public List<TimetableBOList> objTimetableBOList { get; set; }

        /// <summary>
        /// Returns one TimetableBO whose objectTimetableBO holds every staff row, rather than a
        /// flat list, so callers read the rows from the first element of responseObject.
        /// </summary>
        public ResponseTimetableBO GetStaffTimetableAPI(TimetableBO objTimetableBO)
        {
            ResponseTimetableBO objresponse = new ResponseTimetableBO();


            try
            {
                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsInfo = new DataSet();
                string[] tableNames = { "StaffMaster" };
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                pCollection.Add("@IsActive", DbType.Int32,objTimetableBO.IsActive, ParameterDirection.Input);
                pCollection.Add("@categoryId", DbType.Int32, objTimetableBO.StaffCategoryId, ParameterDirection.Input);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "spGetStaffTimetable", dsInfo, tableNames, pCollection);
                string Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));
                List<TimetableBOList> objTimetableBOList = new List<TimetableBOList>();

                if (dsInfo != null)
                {
                    // Tables[0] is read without checking the table count. If the procedure returns
                    // no result set, the resulting exception is caught and becomes code "0" with
                    // its message.
                    if (dsInfo.Tables[0].Rows.Count > 0)
                    {
                        // Every listed column must be present, or an ArgumentException is thrown.
                        // A DBNull in any Int32 field throws InvalidCastException. Both end in the
                        // catch response.
                        foreach (DataRow dt in dsInfo.Tables[0].Rows)
                        {
                            objTimetableBOList.Add(new TimetableBOList
                            {
                                StaffId=Convert.ToInt32(dt["StaffId"]),
                                StaffName=Convert.ToString(dt["StaffName"]),

                                BranchId=Convert.ToInt32(dt["BranchId"]),
                                StaffType = Convert.ToString(dt["StaffType"]),

                                DesignationName = Convert.ToString(dt["DesignationName"]),
                                StaffCategoryId = Convert.ToInt32(dt["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dt["StaffCategory"]),
                            });
                        }
                        List<BO.TimetableBO> objbo = new List<TimetableBO>();
                        objbo.Add(new TimetableBO
                        {
                            objectTimetableBO = objTimetableBOList
                        });
                        // RecordCount equals the staff row count: 12 rows give RecordCount 12 and
                        // a 12-item inner list.
                        objresponse.RecordCount = dsInfo.Tables[0].Rows.Count;
                        objresponse.responseCode = Rcode;
                        objresponse.responseMessage = Rmessage;
                        objresponse.responseObject = objbo;
                    }
                    else
                    {
                        // When there are no rows, the procedure's Rcode and Rmessage are replaced
                        // by code "0" and a fixed message, and responseObject is not assigned.
                        objresponse.responseMessage = "Record not exist in database";
                        objresponse.RecordCount = 0;
                        objresponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objresponse.responseCode ="0";
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;
        }

        public List<StaffPeriodDayList> objStaffPeriodDayList { get; set; }

        /// <summary>
        /// Same flow and wrapping as GetStaffTimetableAPI, but filtered by StaffId and BranchId and
        /// mapped to StaffPeriodDayList rows. Each row pairs an id with its display name for class,
        /// subject, section, period and day.
        /// </summary>
        public ResponseTimetableBO GetStaffPeriodDayAPI(TimetableBO objTimetableBO)
        {
            ResponseTimetableBO objresponse = new ResponseTimetableBO();

            try
            {
                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsInfo = new DataSet();
                string[] tableNames = { "TeacherTimeTable" };
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.Add("@StaffId", DbType.Int32, objTimetableBO.StaffId, ParameterDirection.Input);
                pCollection.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "spGetTimetableDetail", dsInfo, tableNames, pCollection);
                string Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));
                List<BO.StaffPeriodDayList> objStaffPeriodDayList = new List<BO.StaffPeriodDayList>();

                if (dsInfo != null)
                {
                    if (dsInfo.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in dsInfo.Tables[0].Rows)
                        {
                            // Thirteen columns are read per row. A DBNull among the seven Int32
                            // fields fails the whole call through the catch, while DBNull names
                            // become empty strings.
                            objStaffPeriodDayList.Add(new BO.StaffPeriodDayList
                            {
                                TeacherTimeTableId=Convert.ToInt32(dt["TeacherTimeTableId"]),

                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),

                                ClassId = Convert.ToInt32(dt["ClassId"]),
                                ClassName = Convert.ToString(dt["ClassName"]),

                                SubjectId = Convert.ToInt32(dt["SubjectId"]),
                                SubjectName = Convert.ToString(dt["SubjectName"]),

                                SectionId = Convert.ToInt32(dt["SectionId"]),
                                SectionName = Convert.ToString(dt["SectionName"]),

                                PeriodId = Convert.ToInt32(dt["PeriodId"]),
                                PeriodName = Convert.ToString(dt["PeriodName"]),

                                DayCode = Convert.ToInt32(dt["DayCode"]),
                                DayName = Convert.ToString(dt["DayName"]),
                            });
                        }
                        List<BO.TimetableBO> objbo = new List<BO.TimetableBO>();
                        objbo.Add(new BO.TimetableBO
                        {
                            objectStaffPeriodDayList = objStaffPeriodDayList
                        });
                        objresponse.RecordCount = dsInfo.Tables[0].Rows.Count;
                        objresponse.responseCode = Rcode;
                        objresponse.responseMessage = Rmessage;
                        objresponse.responseObject = objbo;
                    }
                    else
                    {
                        // As in GetStaffTimetableAPI, an empty first table overrides the
                        // procedure's output with code "0" and a fixed message.
                        objresponse.responseMessage = "Record not exist in database";
                        objresponse.RecordCount = 0;
                        objresponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;
        }

        /// <summary>
        /// Returns no data, only a code and a message that tell whether the procedure reported
        /// success.
        /// </summary>
        public BusinessLayer.CommonClass.ResponseClass<string> UnAssignTimeTableForStaffINS(UnAssignTimeTableBO obj)
        {
            BusinessLayer.CommonClass.ResponseClass<string> objNew = new BusinessLayer.CommonClass.ResponseClass<string>();
            try
            {
                string TeacherPeriodDayId = string.Empty;

                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.Add("@TeacherTimeTableId", DbType.Int32, obj.TeacherTimeTableId, ParameterDirection.Input);
                pCollection.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_UnAssignTimeTableForStaffINS", pCollection);

                string Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));

                // Any other code, such as "0" or "2", is reported as "0" with the fixed text
                // "Failed". The procedure's own Rmessage therefore reaches the caller only on
                // success.
                if (Rcode == "1")  // 1== Success 
                {
                    objNew = new BusinessLayer.CommonClass.ResponseClass<string>();
                    objNew.responseCode = Rcode;
                    objNew.responseMessage = Rmessage;
                    objNew.responseObject = null;
                }
                else
                {
                    objNew = new BusinessLayer.CommonClass.ResponseClass<string>();
                    objNew.responseCode = "0";
                    objNew.responseMessage = "Failed";
                    objNew.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Only this branch sets recordCount; the success and failure branches leave it
                // unassigned.
                objNew = new BusinessLayer.CommonClass.ResponseClass<string>();
                objNew.responseCode = "0";
                objNew.recordCount = 0;
                objNew.responseMessage = ex.Message;
            }

            return objNew;
        }
    }
}
