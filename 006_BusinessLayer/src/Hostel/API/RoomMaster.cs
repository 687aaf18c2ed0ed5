/*
 * Wraps two stored procedures for hostel room data behind one lazily created shared instance.
 * SaveUpdateGetRoomMaster saves, updates or lists rooms depending on Action, and
 * dbo.GetAssignedHostelNames lists hostel names for a branch. Both methods read the connection
 * string from the application-level "Setting" hashtable and pass @Rcode and @Rmessage as output
 * parameters. They turn any exception into a response with code "0" and the exception message.
 * Each call that reaches result mapping replaces objRoomMasterBOList on the shared instance with
 * the list it builds.
 */
using BusinessLayer.Hostel.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Hostel.API
{
    public class RoomMaster
    {
        private static RoomMaster roomMaster;
        /// <summary>
        /// Creates the instance on first read and returns the same object on every later read.
        /// </summary>
        public static RoomMaster _getInstance
        {
            get
            {
                if (roomMaster == null)
                {
                    roomMaster = new RoomMaster();
                }
                return roomMaster;
            }
        }
        public List<RoomMasterBO> objRoomMasterBOList { get; set; }
        /// <summary>
        /// Action decides which parameters carry values. The first result table is mapped into
        /// RoomMasterBO objects with building, block, floor and room details.
        /// </summary>
        public ResponseRoomMasterBO AddUpdateGetRoomMaster(RoomMasterBO objRoomMasterBO)
        {
            ResponseRoomMasterBO objResponse = new ResponseRoomMasterBO();
            try
            {
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                string[] strTableName = new string[] { "Room Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@SchoolId", DbType.Int32, objRoomMasterBO.SchoolId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objRoomMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objRoomMasterBO.Action, ParameterDirection.Input);
                // The comparison ignores case, so "Save" and "SAVE" both take the save path. A
                // null Action throws here, and the call returns code "0".
                if (objRoomMasterBO.Action.ToLower() == "save" || objRoomMasterBO.Action.ToLower() == "update")
                {
                    if (objRoomMasterBO.Action.ToLower() == "save")
                    {
                        // A save always sends a null RoomId, while an update sends the caller's
                        // RoomId.
                        sp.Add("@RoomId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@RoomId", DbType.Int32, objRoomMasterBO.RoomId, ParameterDirection.Input);
                    }
                    sp.Add("@RoomNo", DbType.String, objRoomMasterBO.RoomNo, ParameterDirection.Input);
                    sp.Add("@FloorId", DbType.Int32, objRoomMasterBO.FloorId, ParameterDirection.Input);
                    sp.Add("@BlockId", DbType.Int32, objRoomMasterBO.BlockId, ParameterDirection.Input);
                    sp.Add("@BuildingId", DbType.Int32, objRoomMasterBO.BuildingId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objRoomMasterBO.CreatedBy, ParameterDirection.Input);

                }
                else
                {
                    // Any other action sends null RoomId, RoomNo and CreatedBy, but still passes
                    // FloorId, BlockId and BuildingId from the input object.
                    sp.Add("@RoomId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RoomNo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FloorId", DbType.Int32, objRoomMasterBO.FloorId, ParameterDirection.Input);
                    sp.Add("@BlockId", DbType.Int32, objRoomMasterBO.BlockId, ParameterDirection.Input);
                    sp.Add("@BuildingId", DbType.Int32, objRoomMasterBO.BuildingId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCom.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetRoomMaster", objDs, strTableName, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<RoomMasterBO> roomMasterList = new List<RoomMasterBO>();
                objRoomMasterBOList = roomMasterList;
                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {
                            // All five Convert.ToInt32 columns must be non-null; a DBNull in any
                            // of them fails the whole call with code "0".
                            roomMasterList.Add(new RoomMasterBO()
                            {
                                BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                BlockId = Convert.ToInt32(dr["BlockId"]),
                                FloorId = Convert.ToInt32(dr["FloorId"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                CreatedDate = Convert.ToString(dr["CreatedDate"]),
                                RoomId = Convert.ToInt32(dr["RoomId"]),
                                
                            });
                        }
                        objResponse.responseObject = roomMasterList;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = objDs.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns the hostel names assigned in a branch as one JSON string instead of as mapped
        /// objects.
        /// </summary>
        public ResponseRoomMasterBO GetAssignedHostelNames(RoomMasterBO objRoomMasterBO)
        {

            string responseJsonString = string.Empty;
            ResponseRoomMasterBO objResponse = new ResponseRoomMasterBO();
            try
            {
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                string[] strTableName = new string[] { "Room Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objRoomMasterBO.BranchId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCom.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetAssignedHostelNames", objDs, strTableName, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<RoomMasterBO> hostelNameList = new List<RoomMasterBO>();
                objRoomMasterBOList = hostelNameList;
                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET serializes the whole first table into the JsonData of a single
                        // RoomMasterBO. The list therefore holds one item while RecordCount is the
                        // table's row count; for example, 4 rows give a list of 1 entry and
                        // RecordCount 4.
                        responseJsonString = JsonConvert.SerializeObject(objDs.Tables[0]);
                        hostelNameList.Add(new RoomMasterBO()
                        {
                            JsonData = responseJsonString
                        });
                        objResponse.responseObject = hostelNameList;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = objDs.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, responseObject stays unset and no JSON is produced, but
                        // the code and message still come from the procedure.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
