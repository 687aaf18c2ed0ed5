/*
 * Runs the stored procedure SaveUpdateGetFloorMaster for one floor request and maps its first
 * result table into FloorMasterBO objects. Each of these carries block and building names beside
 * the floor's own fields. AddUpdateGetFloorMaster on the instance from _getInstance passes school,
 * branch, block and building ids for every action, and adds the floor fields or nulls according to
 * Action. It returns the procedure's code and message with the rows. Each call also replaces
 * objFloorMasterBOList, and an exception becomes code "0" with its message.
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.Hostel.API
{
    public class FloorMaster
    {
        /// <summary>
        /// Static field filled on the first _getInstance read and reused by every later caller.
        /// </summary>
        private static FloorMaster floorMaster;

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

        /// <summary>
        /// Reassigned to the new list on every call that gets past the procedure, then filled row
        /// by row.
        /// </summary>
        public List<FloorMasterBO> objFloorMasterBOList { get; set; }

        public ResponseFloorMasterBO AddUpdateGetFloorMaster(FloorMasterBO objFloorMasterBO)
        {
            ResponseFloorMasterBO response = new ResponseFloorMasterBO();
            try
            {
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsEmployeeDetails = new DataSet();
                string[] tableNames = { "Floor Master" };
                dal.SpParameters spParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // School, branch, block and building ids are sent for every action, not only for
                // save and update.
                spParam.Add("@SchoolId", System.Data.DbType.Int32, objFloorMasterBO.SchoolId, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int32, objFloorMasterBO.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@BlockId", System.Data.DbType.Int32, objFloorMasterBO.BlockId, System.Data.ParameterDirection.Input);
                spParam.Add("@BuildingId", System.Data.DbType.Int32, objFloorMasterBO.BuildingId, System.Data.ParameterDirection.Input);
                spParam.Add("@Action", System.Data.DbType.String, objFloorMasterBO.Action, System.Data.ParameterDirection.Input);
                // The match is case-insensitive; a null Action throws here and is reported through
                // the catch.
                if (objFloorMasterBO.Action.ToLower() == "save" || objFloorMasterBO.Action.ToLower() == "update")
                {
                    if (objFloorMasterBO.Action.ToLower() == "save")
                    {
                        // Save sends FloorId as a database null and update sends the caller's
                        // FloorId; for example "update" with FloorId 4 sends 4.
                        spParam.Add("@FloorId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParam.Add("@FloorId", System.Data.DbType.Int32, objFloorMasterBO.FloorId, System.Data.ParameterDirection.Input);
                    }

                    spParam.Add("@FloorName", DbType.String, objFloorMasterBO.FloorName, System.Data.ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, objFloorMasterBO.CreatedBy, System.Data.ParameterDirection.Input);
                }
                else
                {
                    // For any other action the floor fields and CreatedBy go as nulls, so only the
                    // ids and Action added above come from the caller.
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@FloorId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@FloorName", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    
                }
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdateGetFloorMaster", dsEmployeeDetails, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<FloorMasterBO> floorList = new List<FloorMasterBO>();
                objFloorMasterBOList = floorList;
                if (dsEmployeeDetails != null)
                {
                    // Tables[0] throws if no table was loaded, and the exception is reported
                    // through the catch.
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEmployeeDetails.Tables[0].Rows)
                        {
                            // Each row must carry the block and building columns as well as the
                            // floor's own; a missing column or a DBNull in an Int32 column throws,
                            // while DBNull in a text column such as CreatedDate becomes an empty
                            // string.
                            floorList.Add(new FloorMasterBO
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                FloorId = Convert.ToInt32(dr["FloorId"]),
                                BlockId = Convert.ToInt32(dr["BlockId"]),
                                BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedDate = Convert.ToString(dr["CreatedDate"])
                            });
                        }
                        response.responseObject = floorList;
                        response.responseCode = responseCode;
                        // RecordCount is the first table's row count, the same as floorList's
                        // length.
                        response.RecordCount = dsEmployeeDetails.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Zero rows still passes on the procedure's code.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failure sets the string code "0" and a zero count, and the message is the
                // exception text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
