/*
 * Fetches staff birthdays and anniversaries for a branch and staff id with one call to the
 * GetStaffBirthday stored procedure, which must return two result tables. GetStaffBirthday maps
 * the first table into StaffBirthdayList items and the second into StaffAnniversary items. It
 * stores both lists on the shared instance and returns them together inside one StaffBirthdayBO.
 * RecordCount is the sum of both tables' rows, and any exception yields code "0" with the
 * exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class StaffBirthday
    {
        private static StaffBirthday staffBirthday;
        /// <summary>
        /// Lazily created and reused, so both list properties are shared by every caller of this
        /// instance.
        /// </summary>
        public static StaffBirthday _getInstance
        {
            get
            {
                if(staffBirthday == null)
                {
                    staffBirthday = new StaffBirthday();
                }
                return staffBirthday;
            }
        }
        public List<StaffBirthdayList> objStaffBirthdayList { get; set; }
        public List<StaffAnniversary> objStaffAnniversaryList { get; set; }
        public ResponseStaffBirthdayBO GetStaffBirthday(StaffBirthdayBO objStaffBirthday)
        {
            ResponseStaffBirthdayBO response = new ResponseStaffBirthdayBO();
            try
            {
                System.Collections.Hashtable hst = new System.Collections.Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                // One name per result table: birthdays first, anniversaries second, matching the
                // Tables[0] and Tables[1] reads below.
                string[] TableName = { "StaffBirthdayList", "StaffAnniversaryList" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objStaffBirthday.Action, ParameterDirection.Input);
                // All three inputs are sent whatever the Action; this method has no
                // action-specific branching.
                parameters.Add("@BranchId", DbType.Int32, objStaffBirthday.BranchId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32, objStaffBirthday.StaffId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffBirthday", dataSet, TableName, parameters);
                // Output values are read after ExecuteDataSet returns. A code of 1 becomes the
                // string "1".
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StaffBirthdayList> objStaffBirthdayList = new List<StaffBirthdayList>();
                // Both shared properties are replaced by fresh lists before mapping, so after a
                // successful call they hold only that call's rows.
                this.objStaffBirthdayList = objStaffBirthdayList;
                List<StaffAnniversary> objStaffAnniversaryList = new List<StaffAnniversary>();
                this.objStaffAnniversaryList = objStaffAnniversaryList;
                if (dataSet != null)
                {
                    // The procedure has to return both tables. With exactly one table, indexing
                    // Tables[1] below throws and the catch returns code "0". With none, the count
                    // at the end throws the same way.
                    if (dataSet.Tables.Count > 0)
                    {
                        if (dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dataSet.Tables[0].Rows)
                            {
                                // The DesignationName column feeds Designation, and DOB is kept as
                                // text. A null StaffId throws in Convert.ToInt32 and fails the
                                // whole call.
                                objStaffBirthdayList.Add(new StaffBirthdayList()
                                {
                                    StaffId = Convert.ToInt32(dr["StaffId"]),
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    Designation = Convert.ToString(dr["DesignationName"]),
                                    Gender = Convert.ToString(dr["Gender"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"])
                                });
                            }
                        }
                        if (dataSet.Tables[1] != null && dataSet.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dataSet.Tables[1].Rows)
                            {
                                // AnniversaryDate is copied into Anniversary as text, and the
                                // other fields map as in the birthday list.
                                objStaffAnniversaryList.Add(new StaffAnniversary()
                                {
                                    StaffId = Convert.ToInt32(dr["StaffId"]),
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    Designation = Convert.ToString(dr["DesignationName"]),
                                    Gender = Convert.ToString(dr["Gender"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    Anniversary = Convert.ToString(dr["AnniversaryDate"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"])
                                });
                            }
                        }
                        
                        
                    }
                    var r = new List<StaffBirthdayBO>();
                    // Both lists travel in one StaffBirthdayBO, so responseObject holds a single
                    // element even when both lists are empty.
                    r.Add(new StaffBirthdayBO()
                    {
                        StaffBirthdayList = objStaffBirthdayList,
                        StaffAnniversary = objStaffAnniversaryList
                    });
                    response.responseObject = r;
                    response.responseCode = responseCode;
                    // Rows from both tables are added together, e.g. 3 birthday rows and 2
                    // anniversary rows give RecordCount 5.
                    response.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count;
                    response.responseMessage = responseMessage;
                }
                else
                {
                    response.responseMessage = "Record not exist in database";
                    response.RecordCount = 0;
                    response.responseCode = "0";
                }
            }
            catch (Exception exp)
            {
                StackTrace st = new StackTrace();
                // The caller gets code "0", the exception message and RecordCount 0; nothing is
                // rethrown.
                response.responseCode = "0";
                response.responseMessage = exp.Message;
                response.RecordCount = 0;
            }
            return response;
        }
    }
}
