/*
 * Adds, deletes, updates or reads floor records through one stored procedure selected by the
 * Action string. The request fields are sent as parameters along with the client IP, and the
 * procedure's @Rcode and @Rmessage outputs are read afterwards. The first result table is turned
 * into a JSON string and returned as the only element of the response list. Any exception becomes
 * code "0" with its message, and no error leaves the method. The class is reached through
 * _getInstance.
 */
using BusinessLayer.SittingPlanner.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace BusinessLayer.SittingPlanner.API
{
    public class FloorMaster
    {
        private static FloorMaster floorMaster;
        /// <summary>
        /// Creates the instance on the first read and hands back that same object afterwards.
        /// </summary>
        public static FloorMaster _getInstance
        {
            get
            {
                if (floorMaster == null)
                {
                    floorMaster = new FloorMaster();
                }
                return floorMaster;
            }
        }
        public List<FloorMasterBO> objBuildingData { get; set; }
        /// <summary>
        /// Every floor field is sent whatever the Action is, including BuildingMasterId, which
        /// links the floor to its building.
        /// </summary>
        public ResponseFloorMasterBO AddDeleteUpdateGetFloor(FloorMasterBO objFloorMaster)
        {
            var floorJSONData = string.Empty;
            ResponseFloorMasterBO objResponse = new ResponseFloorMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                System.Collections.Hashtable hshOut = new System.Collections.Hashtable();
                // The connection string is read from the application-state "Setting" Hashtable on
                // each call. A missing HTTP context throws here and ends in the catch.
                CommandExecutor ObjCmd = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The code reads only table 0, by position.
                string[] tablenames = { "Floors" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objFloorMaster.Action, ParameterDirection.Input);
                objSpParameters.Add("@FloorMasterId", DbType.Int32, objFloorMaster.FloorMasterId, ParameterDirection.Input);
                objSpParameters.Add("@BuildingMasterId", DbType.Int32, objFloorMaster.BuildingMasterId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objFloorMaster.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Quantity", DbType.Int32, objFloorMaster.Quantity, ParameterDirection.Input);
                objSpParameters.Add("@FloorName", DbType.String, objFloorMaster.FloorName, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objFloorMaster.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@UpdatedBy", DbType.Int32, objFloorMaster.UpdatedBy, ParameterDirection.Input);
                // The client address comes from GetIPAddress, not from the IpAddress property of
                // the request.
                objSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ObjCmd.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[AddDeleteUpdateGetFloor]", dataSet, tablenames, objSpParameters);
                // Convert.ToString maps a null output value to an empty string.
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables.Count > 0)
                    {
                        // Only the first table is serialized. For example, a result of two tables
                        // still yields JSON for table 0 alone.
                        floorJSONData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    // With zero tables the record count is 0.
                    objResponse.RecordCount = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objResponse.RecordCount = 0;
                }
                // The single element is added even when no table came back; FloorJSONData is then
                // an empty string and the record count is 0.
                List<FloorMasterBO> ret = new List<FloorMasterBO>();

                ret.Add(new FloorMasterBO()
                {
                    FloorJSONData = floorJSONData
                });
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = ret;
                return objResponse;
            }
            catch (Exception ex)
            {
                // On failure responseObject is left null, and the caller gets code "0", a record
                // count of 0 and the exception message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
