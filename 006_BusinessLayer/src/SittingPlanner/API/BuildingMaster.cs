/*
 * Adds, deletes, updates or reads building records through a single stored procedure chosen by the
 * Action string. The request fields become procedure parameters, and the output code and message
 * are read back. The first result table is serialized to JSON and returned inside a one-element
 * list in ResponseBuildingMasterBO. Exceptions are caught and turned into code "0" with the
 * exception message. Callers reach the class through _getInstance.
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
    public class BuildingMaster
    {
        private static BuildingMaster buildingMaster;
        /// <summary>
        /// Builds the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static BuildingMaster _getInstance
        {
            get {
                if (buildingMaster == null) {
                    buildingMaster = new BuildingMaster();
                }
                return buildingMaster;
            }
        }
        /// <summary>
        /// Sends every building field for every Action value; no field is checked or dropped in C#
        /// before the call.
        /// </summary>
        public ResponseBuildingMasterBO AddDeleteUpdateGetBuilding(BuildingMasterBO objBuildingMaster)
        {
            var buildingJSONData = string.Empty;
            ResponseBuildingMasterBO objResponse = new ResponseBuildingMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                System.Collections.Hashtable hshOut = new System.Collections.Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // Without a current HTTP request this throws, and the catch handles it.
                CommandExecutor ObjCmd = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Results are read by position, so only table 0 matters to this method.
                string[] tablenames = { "Buildings" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objBuildingMaster.Action, ParameterDirection.Input);
                objSpParameters.Add("@BuildingMasterId", DbType.Int32, objBuildingMaster.BuildingMasterId, ParameterDirection.Input);
                objSpParameters.Add("@Quantity", DbType.Int32, objBuildingMaster.Quantity, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objBuildingMaster.BranchId, ParameterDirection.Input);
                // The parameter name is passed exactly as written, so it must match the name the
                // procedure declares.
                objSpParameters.Add("@BulidingName", DbType.String, objBuildingMaster.BulidingName, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objBuildingMaster.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@UpdatedBy", DbType.Int32, objBuildingMaster.UpdatedBy, ParameterDirection.Input);
                // The address comes from GetIPAddress; the IpAddress property of the request is
                // not sent.
                objSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ObjCmd.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[AddDeleteUpdateGetBuilding]", dataSet, tablenames, objSpParameters);
                // A null output value becomes an empty string through Convert.ToString.
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables.Count > 0)
                    {
                        // Only table 0 is serialized; any further result tables are ignored.
                        buildingJSONData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    // Reads table 0 only when the data set has one, so an empty data set
                    // gives a record count of zero.
                    objResponse.RecordCount = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objResponse.RecordCount = 0;
                }
                // Even with no result table the list gets one element, whose BuildingJSONData is
                // an empty string. So after success responseObject always holds exactly one item.
                List<BuildingMasterBO> ret = new List<BuildingMasterBO>();
                
                ret.Add(new BuildingMasterBO()
                {
                    BuildingJSONData = buildingJSONData
                });
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = ret;
                return objResponse;
            }
            catch (Exception ex)
            {
                // On an exception responseObject stays null, and the caller sees code "0", a count
                // of 0 and the exception message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
