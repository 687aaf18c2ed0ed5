/*
 * Sends a shift-master request to the Transport.SaveUpdateGetShiftMaster stored procedure and
 * turns its first result table into a response object. A single instance, created on first use, is
 * handed out through _getInstance. SaveUpdateGetShiftMaster chooses its parameter set from the
 * request's Action text (get, update, save or changestatus, in any letter case) and takes the
 * field values from the request's shiftMasterList. The returned rows are mapped into
 * ShiftMasterList items, stored on objShiftMasterList and wrapped in one ShiftMasterBO inside the
 * response, along with the procedure's @Rcode and @Rmessage outputs. Any exception becomes a
 * response with code "0" and the exception's message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class ShiftMaster
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read and then
        /// holds the one instance it returns.
        /// </summary>
        private static ShiftMaster objectShiftMaster;
        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards, so
        /// objShiftMasterList is shared by every caller that goes through it.
        /// </summary>
        public static ShiftMaster _getInstance
        {
            get
            {
                if (objectShiftMaster == null)
                    objectShiftMaster = new ShiftMaster();
                return objectShiftMaster;
            }
        }
        public List<ShiftMasterList> objShiftMasterList { get; set; }
        public ResponseShiftMasterBO SaveUpdateGetShiftMaster(ShiftMasterBO objShiftMasterBO)
        {
            ResponseShiftMasterBO objResponce = new ResponseShiftMasterBO();
            try
            {
                DataSet objData = new DataSet();
                Hashtable objHashTable = new Hashtable();
                // The connection string comes from the "Setting" hashtable in ASP.NET application
                // state, so a current HTTP request is needed; outside one, HttpContext.Current is
                // null and the exception ends in the catch block.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableNames = new String[] { "Transport Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // These defaults are sent when shiftMasterList is empty: the loops never run, so
                // the ids go as 0 and the name as "", and the empty IsActive text maps to 0.
                string strShiftName = "";
                string strIsActive = "";
                int ShiftMasterId = 0;
                int BranchId = 0;



                objSpParameters.Add("@Action", DbType.String, objShiftMasterBO.Action, ParameterDirection.Input);

                // Action is lower-cased before each comparison, so "Get" and "GET" both match; a
                // null Action throws here and the catch block returns its message.
                if (objShiftMasterBO.Action.ToLower() == "get")
                {
                    // Each loop overwrites the same locals, so only the last list entry's values
                    // are sent; for example, entries with BranchId 3 and 7 send 7.
                    foreach (ShiftMasterList obj in objShiftMasterBO.shiftMasterList)
                    {
                        BranchId = obj.BranchId;
                    }

                    objSpParameters.Add("@ShiftMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ShiftName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objShiftMasterBO.Action.ToLower() == "update")
                {
                    foreach (ShiftMasterList obj in objShiftMasterBO.shiftMasterList)
                    {
                        ShiftMasterId = obj.ShiftMasterId;
                        BranchId = obj.BranchId;
                        strShiftName = obj.ShiftName;
                        strIsActive = obj.IsActive;
                    }

                    objSpParameters.Add("@ShiftMasterId", DbType.Int32, ShiftMasterId, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ShiftName", DbType.String, strShiftName, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objShiftMasterBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Only the text "active", in any letter case, yields 1; "Inactive", "" or any
                    // other text yields 0, and a null IsActive throws on ToLower and ends in the
                    // catch block.
                    if (strIsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                }
                else if (objShiftMasterBO.Action.ToLower() == "save")
                {
                    foreach (ShiftMasterList obj in objShiftMasterBO.shiftMasterList)
                    {
                        BranchId = obj.BranchId;
                        strShiftName = obj.ShiftName;
                        strIsActive = obj.IsActive;
                    }

                    // Save passes DBNull.Value for ShiftMasterId and reads no id from the list,
                    // whereas update and changestatus send the id taken from the last entry.
                    objSpParameters.Add("@ShiftMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ShiftName", DbType.String, strShiftName, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objShiftMasterBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    if (strIsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                }
                else if (objShiftMasterBO.Action.ToLower() == "changestatus")
                {
                    foreach (ShiftMasterList obj in objShiftMasterBO.shiftMasterList)
                    {
                        ShiftMasterId = obj.ShiftMasterId;
                        BranchId = obj.BranchId;
                        strIsActive = obj.IsActive;
                    }

                    objSpParameters.Add("@ShiftMasterId", DbType.Int32, ShiftMasterId, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    // Changestatus sends no shift name; only the id, branch, creator, IP address
                    // and active flag carry values.
                    objSpParameters.Add("@ShiftName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objShiftMasterBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    if (strIsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                }
                // These outputs are read back after the call through GetOutputParamValue, and
                // Convert.ToString turns a null value into an empty string.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveUpdateGetShiftMaster",
                objData, TableNames, objSpParameters);

                List<ShiftMasterList> lstShiftMaster = new List<ShiftMasterList>();
                // The property is set before any rows are added, but it refers to this same list
                // object, so it ends up holding every mapped row.
                objShiftMasterList = lstShiftMaster;
                String strResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String strResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (objData != null)
                {
                    // If the data set holds no table, Tables[0] throws into the catch block. An
                    // empty table instead gives the "No Record exist" reply, which replaces the
                    // procedure's own code and message.
                    if (objData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objData.Tables[0].Rows)
                        {
                            // A NULL in ShiftMasterId or BranchId makes Convert.ToInt32 throw,
                            // which sends the whole call to the catch block; NULLs in the text
                            // columns become empty strings.
                            lstShiftMaster.Add(new ShiftMasterList
                            {
                                ShiftMasterId = Convert.ToInt32(dr["ShiftMasterId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),

                            });
                        }
                        // The rows are returned inside a single ShiftMasterBO whose
                        // shiftMasterList is the mapped list, and RecordCount is the table's row
                        // count; for example, 4 rows give 4.
                        List<ShiftMasterBO> objShiftMasterBOList = new List<ShiftMasterBO>();
                        objShiftMasterBOList.Add(new ShiftMasterBO()
                        {
                            shiftMasterList = lstShiftMaster,
                        }); ;
                        objResponce.responseCode = strResponseCode;
                        objResponce.RecordCount = objData.Tables[0].Rows.Count;
                        objResponce.responseObject = objShiftMasterBOList;
                        objResponce.responseMessage = strResponseMessage;
                    }
                    else
                    {
                        objResponce.responseMessage = "No Record exist";
                        objResponce.RecordCount = 0;
                        objResponce.responseCode = "0";
                    }
                }


                return objResponce;

            }
            catch (Exception ex)
            {
                objResponce.responseCode = "0";
                objResponce.RecordCount = 0;
                objResponce.responseMessage = ex.Message;
            }
            return objResponce;
        }
    }
}
