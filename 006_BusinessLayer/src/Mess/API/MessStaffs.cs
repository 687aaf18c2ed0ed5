/*
 * Assigns staff members to a mess, changes their status or removes them, and lists the staff
 * assigned to a mess, through the stored procedures Mess.AssignMessToStaff and Mess.GetMessStaffs.
 * SaveMessStaffs sends the chosen staff ids as one table-valued parameter together with branch,
 * mess and audit data, and reports success only when the procedure returns code "1". GetMessStaffs
 * passes the filters, maps each returned row to a StaffsList entry and wraps the whole list in a
 * single MessStaffsBO. Both read the connection string from the ASP.NET application's Setting
 * hashtable and turn any exception into code "0" with its message.
 */
namespace BusinessLayer.Mess.API
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Configuration;
    using System.Web;
    using dal;
    using BusinessLayer;
    using BusinessLayer.CommonClass;
    using BusinessLayer.Mess.BO;

    public class MessStaffs
    {

        /// <summary>
        /// Shared instance created on the first read of _getInstance.
        /// </summary>
        static MessStaffs objectMessStaffs;

        public static MessStaffs _getInstance
        {
            get
            {
                if (objectMessStaffs == null)
                {
                    objectMessStaffs = new MessStaffs();
                }
                return objectMessStaffs;
            }
        }

        /// <summary>
        /// Each SaveMessStaffs call replaces this with a new empty list, and since the instance is
        /// shared every caller sees that reset; GetMessStaffs builds a local list of the same name
        /// instead.
        /// </summary>
        public List<StaffsList> objStaffsList { get; set; }
        public ResponseMessStaffsBO SaveMessStaffs(MessStaffsBO objSaveMessStaffsBO)
        {
            DataSet ds = new DataSet();
            string ReturnCode = "";
            string ReturnMsg = "";
            // Single-column table that becomes the @ItemList table-valued parameter, one row per
            // selected staff id; ids 4 and 9 give two rows.
            DataTable dtStaffsList = new DataTable();
            dtStaffsList.Columns.Add("StaffId");
            ResponseMessStaffsBO objOutPut = new ResponseMessStaffsBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(setting["ConnectionString"] as string, true);
                string[] TableNames = new string[1]; TableNames[0] = "MessStaffs";
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                if (objSaveMessStaffsBO.Action.ToLower() == "save")
                {
                    foreach (var p in objSaveMessStaffsBO.StaffsList)
                    {
                        dtStaffsList.Rows.Add(p.StaffId);
                    }
                    // The comparison ignores case, so "Active" and "active" both give 1 and every
                    // other value gives 0; a null IsActive throws and is reported through the
                    // catch block.
                    if (objSaveMessStaffsBO.IsActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                }
                if (objSaveMessStaffsBO.Action.ToLower() == "changestatus")
                {
                    foreach (var p in objSaveMessStaffsBO.StaffsList)
                    {
                        dtStaffsList.Rows.Add(p.StaffId);
                    }
                    if (objSaveMessStaffsBO.IsActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32,  1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }                  

                }
                if (objSaveMessStaffsBO.Action.ToLower() == "delete")
                {
                    foreach (var p in objSaveMessStaffsBO.StaffsList)
                    {
                        dtStaffsList.Rows.Add(p.StaffId);
                    }                    
                    // delete sends 1 for @IsActive whatever the request holds.
                    spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                }                              
                // The shared parameters come after the branches so that every action sends the
                // same set, with @ItemList possibly holding no rows.
                spParameters.AddSQL("@ItemList", SqlDbType.Structured, dtStaffsList, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objSaveMessStaffsBO.Action, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32,  objSaveMessStaffsBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objSaveMessStaffsBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@MessId", DbType.Int32, objSaveMessStaffsBO.MessId, ParameterDirection.Input);                
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AssignMessToStaff", ds, TableNames, spParameters);
                objStaffsList = new List<StaffsList>();
                ReturnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                ReturnMsg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Only exactly "1" counts as success; any other code, including "" from a NULL
                // output, is replaced by a fixed message and code "0".
                if (ReturnCode == "1")
                {
                    objOutPut.responseCode = ReturnCode;
                    objOutPut.responseMessage = ReturnMsg;
                }
                else
                {
                    objOutPut.responseMessage = "Record not exist in database";
                    objOutPut.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                objOutPut.responseCode = "0";
                objOutPut.responseMessage = ex.Message;
                objOutPut.RecordCount = 0;
            }
            return objOutPut;
        }

        public ResponseMessStaffsBO GetMessStaffs(MessStaffsBO objGetMessStaffsBO)
        {
            DataSet ds = new DataSet();
            string ReturnCode = "";
            string ReturnMsg = "";

            ResponseMessStaffsBO objOutPut = new ResponseMessStaffsBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(setting["ConnectionString"] as string, true);
                string[] TableNames = new string[1]; TableNames[0] = "MessStaffsList";
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                if (objGetMessStaffsBO.Action.ToLower() == "get" || objGetMessStaffsBO.Action.ToLower() == "getdeactive")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objGetMessStaffsBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@MessId", DbType.Int32, objGetMessStaffsBO.MessId, ParameterDirection.Input);

                }
                spParameters.Add("@Action", DbType.String, objGetMessStaffsBO.Action, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetMessStaffs", ds, TableNames, spParameters);
                List<StaffsList> objStaffsList = new List<StaffsList>();
                ReturnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                ReturnMsg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // A code other than "0" leads to reading the rows; "0" gives the fixed not-found
                // response without looking at the data set.
                if (ReturnCode != "0")
                {
                    if (ds != null)
                    {
                        // ds.Tables[0] needs at least one result set from the procedure; with
                        // none, the index throws and the catch block reports it.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // GenderId is read from the Gender column and JoiningDate from
                                // IssueDate; a NULL in any integer column makes Convert.ToInt32
                                // throw, which fails the whole call, while NULL text becomes an
                                // empty string.
                                objStaffsList.Add(new StaffsList()
                                {
                                    StaffMessId = Convert.ToInt32(dr["StaffMessId"]),                                   
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    StaffId = Convert.ToInt32(dr["StaffId"]),
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    GenderId = Convert.ToInt32(dr["Gender"]),
                                    GenderName = Convert.ToString(dr["GenderName"]),
                                    MessId = Convert.ToInt32(dr["MessId"]),
                                    MessName = Convert.ToString(dr["MessName"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),                                    
                                    IsActive = Convert.ToString(dr["IsActive"]),
                                    JoiningDate = Convert.ToString(dr["IssueDate"]),

                                });

                            }
                            // The list is wrapped in a single MessStaffsBO, so responseObject
                            // holds one element whose StaffsList carries all rows; five staff rows
                            // give one element and a RecordCount of 5.
                            List<MessStaffsBO> objMessStaffs = new List<MessStaffsBO>();
                            objMessStaffs.Add(new MessStaffsBO() { StaffsList = objStaffsList });
                            objOutPut.responseCode = ReturnCode;
                            objOutPut.RecordCount = ds.Tables[0].Rows.Count;
                            objOutPut.responseObject = objMessStaffs;
                            objOutPut.responseMessage = ReturnMsg;
                        }
                        else
                        {
                            // With no rows the procedure's code and message pass through, and
                            // responseObject and RecordCount are not set here.
                            objOutPut.responseCode = ReturnCode;
                            objOutPut.responseMessage = ReturnMsg;
                        }
                    }
                }
                else
                {
                    objOutPut.responseMessage = "Record not exist in database";
                    objOutPut.RecordCount = 0;
                    objOutPut.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                objOutPut.responseCode = "0";
                objOutPut.responseMessage = ex.Message;
                objOutPut.RecordCount = 0;
            }
            return objOutPut;
        }
    }
}
