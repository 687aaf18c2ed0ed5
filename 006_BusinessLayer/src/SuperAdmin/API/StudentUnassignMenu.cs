/*
 * Lists, removes and saves unassigned menu records per student or per staff member for a branch,
 * each through its own stored procedure. The two Get methods send an Action of get or delete and
 * map table 0 into typed rows. The two Save methods pack (StudentId, MenuId) pairs into a
 * table-valued parameter and treat only an output code of 1 as success. Every method reads the
 * connection string from application state, builds its parameters locally and returns any
 * exception as code 0 with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Web;
using System.Collections;
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System.Data;


namespace BusinessLayer.SuperAdmin.API
{
    public class StudentUnassignMenu
    {
        #region Create Singleton instance variable
        static StudentUnassignMenu instance = null;
        #endregion
        #region Set the instance for the BO
        /// <summary>
        /// Creates the instance on the first read; every later read returns the same object.
        /// </summary>
        public static StudentUnassignMenu _getInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StudentUnassignMenu();
                }
                return instance;
            }
        }
        #endregion
        /// <summary>
        /// Instance field on the shared singleton; GetUnassignMenuStudentwise builds its list in a
        /// local variable and only stores it here, so concurrent requests do not share that list.
        /// </summary>
        List<StudentUnassignMenuBO> objStuMenu = new List<StudentUnassignMenuBO>();

        public ResponseClass<StudentUnassignMenuBO> GetUnassignMenuStudentwise(StudentUnassignMenuBO objStuMenuBO)
        {
            ResponseClass<StudentUnassignMenuBO> objNotAllMenu = new ResponseClass<StudentUnassignMenuBO>();
            try
            {
                Hashtable SpNames = new Hashtable();
                // Needs a current HTTP request whose application state holds the Setting table;
                // without one, the call fails into the catch.
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // This is the name for the returned table, but rows are read by index 0.
                string[] taleNames = { "Unassigned Menu Master" };
                var spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", System.Data.DbType.String, objStuMenuBO.Action, ParameterDirection.Input);
                if (objStuMenuBO.Action.ToLower() == "get")
                {
                    spParams.Add("@Id", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", System.Data.DbType.String, objStuMenuBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStuMenuBO.Action.ToLower() == "delete")
                {
                    spParams.Add("@Id", System.Data.DbType.Int32, objStuMenuBO.Id, ParameterDirection.Input);
                    spParams.Add("@BranchId", System.Data.DbType.String, objStuMenuBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", System.Data.DbType.Int32, objStuMenuBO.CreatedBy, ParameterDirection.Input);
                }
                // The starting values are only placeholders; the procedure's values are read after
                // ExecuteDataSet returns.
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[GetNotAssignedMenuStudentWise]", ds, taleNames, spParams);

                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // Set before the table checks, so the code and message are kept even when no table
                // comes back; recordCount and responseObject then keep their defaults.
                objNotAllMenu.responseMessage = responseMessage;
                objNotAllMenu.responseCode = responseCode;
                // This local hides the field. After the next line both refer to the same list, so
                // rows added below can also be seen through the field.
                List<StudentUnassignMenuBO> objStuMenu = new List<StudentUnassignMenuBO>();
                this.objStuMenu = objStuMenu;
                // Tables[0] is read only when at least one table exists, so an empty DataSet skips
                // the mapping instead of throwing.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow DR in ds.Tables[0].Rows)
                        {
                            // Column names come from the procedure: CurrentClassId fills ClassId,
                            // ClassMasterName fills Class and SectionName fills Section. A null in
                            // any Int32 column makes Convert.ToInt32 throw, and the call ends in
                            // the catch.
                            objStuMenu.Add(new StudentUnassignMenuBO()
                            {
                                Id = Convert.ToInt32(DR["Id"]),
                                StudentId = Convert.ToInt32(DR["StudentId"]),
                                StudentName = Convert.ToString(DR["StudentName"]),
                                ClassId = Convert.ToInt32(DR["CurrentClassId"]),
                                Class = Convert.ToString(DR["ClassMasterName"]),
                                SectionId = Convert.ToInt32(DR["SectionId"]),
                                Section = Convert.ToString(DR["SectionName"]),
                                MenuId = Convert.ToInt32(DR["MenuId"]),
                                Menu = Convert.ToString(DR["MenuName"])
                            });
                        }
                        objNotAllMenu.responseCode = responseCode;
                        objNotAllMenu.recordCount = ds.Tables[0].Rows.Count;
                        objNotAllMenu.responseObject = objStuMenu;
                        objNotAllMenu.responseMessage = responseMessage;
                    }
                    else
                    {
                        // An empty table gives a null responseObject rather than an empty list,
                        // together with the procedure's code and message.
                        objNotAllMenu.responseObject = null;
                        objNotAllMenu.responseCode = responseCode;
                        objNotAllMenu.recordCount = 0;
                        objNotAllMenu.responseMessage = responseMessage;
                    }
                }
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace();
                objNotAllMenu.responseCode = "0";
                objNotAllMenu.responseMessage = Ex.Message;
            }
            return objNotAllMenu;
        }

        /// <summary>
        /// Staff counterpart of the student Get, with the same Action rules and parameters. It
        /// calls GetNotAssignedMenuStaffWise and keeps its list local without touching the
        /// objStuMenu field.
        /// </summary>
        public ResponseClass<StaffUnassignMenuBO> GetUnassignMenuStaffwise(StaffUnassignMenuBO objStuMenuBO)
        {
            ResponseClass<StaffUnassignMenuBO> objNotAllMenu = new ResponseClass<StaffUnassignMenuBO>();
            try
            {
                Hashtable SpNames = new Hashtable();
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] taleNames = { "Unassigned Menu Master" };
                var spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", System.Data.DbType.String, objStuMenuBO.Action, ParameterDirection.Input);
                // Lower-case comparison, so "Get" and "GET" take this branch as well.
                if (objStuMenuBO.Action.ToLower() == "get")
                {
                    spParams.Add("@Id", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", System.Data.DbType.String, objStuMenuBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStuMenuBO.Action.ToLower() == "delete")
                {
                    spParams.Add("@Id", System.Data.DbType.Int32, objStuMenuBO.Id, ParameterDirection.Input);
                    spParams.Add("@BranchId", System.Data.DbType.String, objStuMenuBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", System.Data.DbType.Int32, objStuMenuBO.CreatedBy, ParameterDirection.Input);
                }
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[GetNotAssignedMenuStaffWise]", ds, taleNames, spParams);

                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                objNotAllMenu.responseMessage = responseMessage;
                objNotAllMenu.responseCode = responseCode;
                List<StaffUnassignMenuBO> objStaMenu = new List<StaffUnassignMenuBO>();
                // As in the student Get, a DataSet with no table leaves only the code and message
                // set above.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow DR in ds.Tables[0].Rows)
                        {
                            // DesignationName fills Designation and CommonMasterValueName fills
                            // Gender. Null Int32 columns throw here, just as in the student
                            // mapping.
                            objStaMenu.Add(new StaffUnassignMenuBO()
                            {
                                Id = Convert.ToInt32(DR["Id"]),
                                StaffId = Convert.ToInt32(DR["StaffId"]),
                                StaffName = Convert.ToString(DR["StaffName"]),
                                DesignationId = Convert.ToInt32(DR["DesignationId"]),
                                Designation = Convert.ToString(DR["DesignationName"]),
                                Gender = Convert.ToString(DR["CommonMasterValueName"]),
                                MenuId = Convert.ToInt32(DR["MenuId"]),
                                Menu = Convert.ToString(DR["MenuName"])
                            });
                        }
                        objNotAllMenu.responseCode = responseCode;
                        objNotAllMenu.recordCount = ds.Tables[0].Rows.Count;
                        objNotAllMenu.responseObject = objStaMenu;
                        objNotAllMenu.responseMessage = responseMessage;
                    }
                    else
                    {
                        // No rows gives a null responseObject with count 0, passing the
                        // procedure's code and message through unchanged.
                        objNotAllMenu.responseObject = null;
                        objNotAllMenu.responseCode = responseCode;
                        objNotAllMenu.recordCount = 0;
                        objNotAllMenu.responseMessage = responseMessage;
                    }
                }
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace();
                objNotAllMenu.responseCode = "0";
                objNotAllMenu.responseMessage = Ex.Message;
            }
            return objNotAllMenu;
        }
        public ResponseClass<StudentUnassignMenuBO> SaveUnassignMenuStudentwise(StudentUnassignMenuBO objStuMenuBO)
        {
            ResponseClass<StudentUnassignMenuBO> objResponse = new ResponseClass<StudentUnassignMenuBO>();
            try
            {
                // SQL Server matches a structured parameter's columns to its table type by
                // position, so StudentId must stay first and MenuId second.
                DataTable tbl = new DataTable();
                tbl.Columns.Add("StudentId", typeof(int));
                tbl.Columns.Add("MenuId", typeof(int));

                Hashtable SpNames = new Hashtable();
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var spParams = new SpParameters(RdbmsType.SqlServer);
                // An empty MenuIdslist still sends an empty table; a null list throws here and is
                // returned as code 0.
                foreach (MenuIdsList objList in objStuMenuBO.MenuIdslist)
                {
                    tbl.Rows.Add(new object[] { objList.StudentId, objList.MenuId });
                }
                spParams.Add("@BranchId", System.Data.DbType.String, objStuMenuBO.BranchId, ParameterDirection.Input);
                // AddSQL is needed here because Structured exists only in SqlDbType and has no
                // DbType equivalent.
                spParams.AddSQL("@StuMenuList", System.Data.SqlDbType.Structured, tbl, ParameterDirection.Input);
                spParams.Add("@CreatedBy", System.Data.DbType.Int32, objStuMenuBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // No DataSet is passed, so only the two output parameters come back to this
                // method.
                cmdExecutor.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "[dbo].[SaveNotAssignedMenuStudentWise]", spParams);
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = responseMessage;
                objResponse.responseCode = responseCode;
                // Any code other than "1" is reported as "0" with a fixed message that replaces
                // the procedure's own. This includes the empty string produced by a null output.
                if (responseCode == "1")
                {
                    objResponse.responseObject = null;
                    objResponse.responseCode = responseCode;
                    objResponse.recordCount = 1;
                    objResponse.responseMessage = responseMessage;
                }
                else
                {
                    objResponse.responseObject = null;
                    objResponse.responseCode = "0";
                    objResponse.recordCount = 0;
                    objResponse.responseMessage = "Data Not Save Due Error...";
                }
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
            }
            return objResponse;
        }

        public ResponseClass<StudentUnassignMenuBO> SaveUnassignMenuStaffwise(StudentUnassignMenuBO objStuMenuBO)
        {
            ResponseClass<StudentUnassignMenuBO> objResponse = new ResponseClass<StudentUnassignMenuBO>();
            try
            {
                DataTable tbl = new DataTable();
                tbl.Columns.Add("StudentId", typeof(int));
                tbl.Columns.Add("MenuId", typeof(int));

                Hashtable SpNames = new Hashtable();
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var spParams = new SpParameters(RdbmsType.SqlServer);
                // An empty list sends an empty table, and a null list throws and is returned as
                // code 0.
                foreach (MenuIdsList objList in objStuMenuBO.MenuIdslist)
                {
                    tbl.Rows.Add(new object[] { objList.StudentId, objList.MenuId });
                }
                spParams.Add("@BranchId", System.Data.DbType.String, objStuMenuBO.BranchId, ParameterDirection.Input);
                spParams.AddSQL("@StuMenuList", System.Data.SqlDbType.Structured, tbl, ParameterDirection.Input);
                spParams.Add("@CreatedBy", System.Data.DbType.Int32, objStuMenuBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "[dbo].[SaveNotAssignedMenuStaffWise]", spParams);
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = responseMessage;
                objResponse.responseCode = responseCode;
                // Success again depends only on the text "1", and recordCount is 1 however many
                // pairs were sent.
                if (responseCode == "1")
                {
                    objResponse.responseObject = null;
                    objResponse.responseCode = responseCode;
                    objResponse.recordCount = 1;
                    objResponse.responseMessage = responseMessage;
                }
                else
                {
                    // The procedure's message is dropped on failure in favour of this fixed text.
                    objResponse.responseObject = null;
                    objResponse.responseCode = "0";
                    objResponse.recordCount = 0;
                    objResponse.responseMessage = "Data Not Save Due To Some Error...";
                }
            }
            catch (Exception Ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
            }
            return objResponse;
        }
    }
}
