/*
 * Sends one building request to the stored procedure Hostel.AddBuildingMaster and turns its first
 * result table into a list of BuildingMasterBO. The caller gets the shared instance through
 * _getInstance and calls AddUpdateGetBuildingMaster. The Action value decides whether the building
 * fields come from the caller or are sent as database nulls. The procedure's @Rcode and @Rmessage
 * outputs, the row count and the list go into the response, and each call also replaces
 * objBuildingMasterBOList on the shared instance. Any exception is caught and reported as code "0"
 * with the exception text.
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.Hostel.API
{
    public class BuildingMaster
    {
        /// <summary>
        /// Kept in a static field, so every caller of _getInstance works on this one object and
        /// sees the same objBuildingMasterBOList.
        /// </summary>
        private static BuildingMaster buildingMaster;

        /// <summary>
        /// The instance is built on the first get, and every later get returns that same object.
        /// </summary>
        public static BuildingMaster _getInstance
        {
            get
            {
                if (buildingMaster == null)
                {
                    buildingMaster = new BuildingMaster();
                }
                return buildingMaster;
            }
        }

        /// <summary>
        /// Each call sets this to its new list before any row is added, so if a conversion fails
        /// partway it holds only the rows mapped so far.
        /// </summary>
        public List<BuildingMasterBO> objBuildingMasterBOList { get; set; }

        /// <summary>
        /// responseObject is set only when the first table has rows, and stays unset for an empty
        /// table or an exception.
        /// </summary>
        public ResponseBuildingMasterBO AddUpdateGetBuildingMaster(BuildingMasterBO objBuildingMasterBO)
        {
            ResponseBuildingMasterBO response = new ResponseBuildingMasterBO();
            try
            {
                // The connection string comes from the Hashtable stored under
                // Application["Setting"]; outside a web request HttpContext.Current is null and
                // the exception lands in the catch below.
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsEmployeeDetails = new DataSet();
                string[] tableNames = { "Student Master" };
                dal.SpParameters spParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParam.Add("@SchoolId", System.Data.DbType.Int32, objBuildingMasterBO.SchoolId, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int32, objBuildingMasterBO.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@Action", System.Data.DbType.String, objBuildingMasterBO.Action, System.Data.ParameterDirection.Input);
                // The match ignores case, so "Save", "SAVE" and "save" all take this branch; a
                // null Action throws here and is reported through the catch.
                if (objBuildingMasterBO.Action.ToLower() == "save" || objBuildingMasterBO.Action.ToLower() == "update")
                {
                    if (objBuildingMasterBO.Action.ToLower() == "save")
                    {
                        // A save sends the id as a database null while an update passes the
                        // caller's BuildingId; for example "Update" with BuildingId 7 sends 7, and
                        // "Save" with BuildingId 7 sends null.
                        spParam.Add("@BuildingId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParam.Add("@BuildingId", System.Data.DbType.Int32, objBuildingMasterBO.BuildingId, System.Data.ParameterDirection.Input);
                    }

                    spParam.Add("@BuildingName", DbType.String, objBuildingMasterBO.BuildingName, System.Data.ParameterDirection.Input);
                    // IsActive is sent with DbType.String but read back from rows with
                    // Convert.ToInt32, so the returned column must hold a whole number.
                    spParam.Add("@IsActive", DbType.String, objBuildingMasterBO.IsActive, System.Data.ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, objBuildingMasterBO.CreatedBy, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingCode", DbType.String, objBuildingMasterBO.BuildingCode, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingDescription", DbType.String, objBuildingMasterBO.BuildingDescription, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingLocation", DbType.String, objBuildingMasterBO.BuildingLocation, System.Data.ParameterDirection.Input);
                }
                else
                {
                    // Any other action still passes every building parameter, each as a database
                    // null, so only school, branch and action come from the caller.
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingName", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@IsActive", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingCode", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingDescription", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@BuildingLocation", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // The value of CommonClass.CommonMethods.GetIPAddress() is passed on every action,
                // whichever branch ran above.
                spParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Hostel.AddBuildingMaster", dsEmployeeDetails, tableNames, spParam);

                // Convert.ToString turns the Int16 code into text, for example 1 becomes "1"; a
                // null or DBNull output gives an empty string.
                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<BuildingMasterBO> buildingList = new List<BuildingMasterBO>();
                objBuildingMasterBOList = buildingList;
                if (dsEmployeeDetails != null)
                {
                    // Tables[0] throws if ExecuteDataSet added no table, and that exception is
                    // reported through the catch.
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEmployeeDetails.Tables[0].Rows)
                        {
                            // Columns are read by name, so a missing column throws; a DBNull in an
                            // Int32 column such as BuildingId makes Convert.ToInt32 throw, while
                            // DBNull in a text column becomes an empty string.
                            buildingList.Add(new BuildingMasterBO
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                BuildingCode = Convert.ToString(dr["BuildingCode"]),
                                BuildingDescription = Convert.ToString(dr["BuildingDescription"]),
                                BuildingLocation = Convert.ToString(dr["BuildingLocation"])
                            });
                        }
                        response.responseObject = buildingList;
                        response.responseCode = responseCode;
                        response.RecordCount = dsEmployeeDetails.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows the procedure's code is still passed on.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The string "0" marks the failure, and the message is the exception's own text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
