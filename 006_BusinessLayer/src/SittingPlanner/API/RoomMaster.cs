/*
 * Manages rooms and reads seating arrangements through stored procedures in the SittingPlanner
 * schema. Every method reads the connection string from the application "Setting" hashtable and
 * adds its inputs plus the @Rcode and @Rmessage outputs. It then runs the procedure through
 * CommandExecutor into a DataSet and copies the output values into a ResponseRoomMasterBO.
 * AddDeleteUpdateGetRoom and UpdateBenchAssignToStudentProc return the first result table as JSON.
 * GetStudentSittingStructure and GetSittingRecordForClass instead regroup the flat rows into
 * BO.SittingPlanner groups, per room or per building and floor, each holding its child seat rows.
 * Exceptions are caught and reported as code "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SittingPlanner.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.SittingPlanner.API
{
    /// <summary>
    /// Shared single instance like RequiredData; the grouping methods build their result lists
    /// locally, so concurrent calls do not share them.
    /// </summary>
    public class RoomMaster
    {
        /// <summary>
        /// Lazily created shared instance returned by _getInstance; null until the first read.
        /// </summary>
        private static RoomMaster roomMaster;
        /// <summary>
        /// Builds the instance on the first read and returns the same object on every later read,
        /// so the public objRoomMasterBO property on it is seen by every caller.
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

        /// <summary>
        /// Sends all room fields on every call, together with the caller's Action string, to one
        /// procedure, and returns the first result table as JSON inside a single RoomMasterBO.
        /// </summary>
        public ResponseRoomMasterBO AddDeleteUpdateGetRoom(RoomMasterBO objRoomMaster)
        {
            string roomJsonData = string.Empty;
            ResponseRoomMasterBO responseRoomMasterBO = new ResponseRoomMasterBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                // Needs an active ASP.NET request with a "Setting" hashtable in application state;
                // a null context or a missing key throws here and the catch path returns code "0".
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Floors" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@Action", DbType.String, objRoomMaster.Action, ParameterDirection.Input);
                spsGetMenu.Add("@RoomMasterId", DbType.Int32, objRoomMaster.RoomMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@FloorMasterId", DbType.Int32, objRoomMaster.FloorMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@BranchId", DbType.Int32, objRoomMaster.BranchId, ParameterDirection.Input);
                spsGetMenu.Add("@RoomName", DbType.String, objRoomMaster.RoomName, ParameterDirection.Input);
                spsGetMenu.Add("@Quantity", DbType.Int32, objRoomMaster.Quantity, ParameterDirection.Input);
                // Both CreatedBy and UpdatedBy are sent whatever the action; the client address
                // comes from CommonMethods.GetIPAddress rather than from the input object.
                spsGetMenu.Add("@CreatedBy", DbType.Int32, objRoomMaster.CreatedBy, ParameterDirection.Input);
                spsGetMenu.Add("@UpdatedBy", DbType.Int32, objRoomMaster.UpdatedBy, ParameterDirection.Input);
                spsGetMenu.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[AddDeleteUpdateGetRoom]", dataset, tableName, spsGetMenu);
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));

                if (dataset != null)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        // Json.NET writes the table as an array of row objects keyed by column
                        // name; with no tables roomJsonData stays empty and RecordCount is 0.
                        var json = JsonConvert.SerializeObject(dataset.Tables[0]);
                        roomJsonData = json;

                    }
                    responseRoomMasterBO.RecordCount = dataset.Tables.Count > 0 ? dataset.Tables[0].Rows.Count : 0;
                }
                else
                {
                    responseRoomMasterBO.RecordCount = 0;
                }

                List<RoomMasterBO> roomresponse = new List<RoomMasterBO>();
                roomresponse.Add(new RoomMasterBO { RoomJSONData = roomJsonData });

                responseRoomMasterBO.responseCode = responsecode;
                responseRoomMasterBO.responseMessage = responsemessage;
                responseRoomMasterBO.responseObject = roomresponse;
                return responseRoomMasterBO;
            }
            catch (Exception ex)
            {
                // On any exception the response carries code "0", zero records and the exception
                // message; responseObject is not assigned on this path.
                responseRoomMasterBO.responseCode = "0";
                responseRoomMasterBO.RecordCount = 0;
                responseRoomMasterBO.responseMessage = ex.Message;
            }
            return responseRoomMasterBO;
        }

        /// <summary>
        /// Reset by UpdateBenchAssignToStudentProc; the grouping methods build and return their
        /// own local list.
        /// </summary>
        public List<RoomMasterBO> objRoomMasterBO { get; set; }
        /// <summary>
        /// Reads seat assignments for a room, floor, building, branch and shift over the
        /// FromDate..ToDate strings, which are passed on unchanged. It then turns the flat rows
        /// into one BO.SittingPlanner per distinct room key, each carrying its seat rows in
        /// SittingPlannerList.
        /// </summary>
        public ResponseRoomMasterBO GetStudentSittingStructure(RoomMasterBO objRoomMaster)
        {
            string roomJsonData = string.Empty;
            ResponseRoomMasterBO responseRoomMasterBO = new ResponseRoomMasterBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Floors" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@RoomId", DbType.Int32, objRoomMaster.RoomMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@FloorId", DbType.Int32, objRoomMaster.FloorMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@BuildingId", DbType.Int32, objRoomMaster.BuildingMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@BranchId", DbType.Int32, objRoomMaster.BranchId, ParameterDirection.Input);
                spsGetMenu.Add("@Shift", DbType.Int32, objRoomMaster.Shift, ParameterDirection.Input);
                spsGetMenu.Add("@FromDate", DbType.String, objRoomMaster.FromDate, ParameterDirection.Input);
                spsGetMenu.Add("@ToDate", DbType.String, objRoomMaster.ToDate, ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[GetStudentSittingStructure]", dataset, tableName, spsGetMenu);
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));
                // This local list shadows the objRoomMasterBO property; the response always gets a
                // list, which is empty when no table comes back and otherwise holds one
                // RoomMasterBO.
                List<RoomMasterBO> objRoomMasterBO = new List<RoomMasterBO>();
                if (dataset != null)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        // Builds one key per row from seven columns joined with '_', e.g. RoomId
                        // 5, RoomName "R1", BuildingId 2, BuildingName "Main", FloorId 1,
                        // FloorName "G" and SchoolName "S" give "5_R1_2_Main_1_G_S".
                        string[] tempstring = new string[dataset.Tables[0].Rows.Count];
                        for (int j = 0; j < dataset.Tables[0].Rows.Count; j++)
                        {
                            tempstring[j] = Convert.ToString(dataset.Tables[0].Rows[j]["RoomId"]) +
                                "_" + Convert.ToString(dataset.Tables[0].Rows[j]["RoomName"]) +
                                "_" + Convert.ToString(dataset.Tables[0].Rows[j]["BuildingId"]) +
                                "_" + Convert.ToString(dataset.Tables[0].Rows[j]["BuildingName"]) +
                                "_" + Convert.ToString(dataset.Tables[0].Rows[j]["FloorId"]) +
                                "_" + Convert.ToString(dataset.Tables[0].Rows[j]["FloorName"]) +
                                "_" + Convert.ToString(dataset.Tables[0].Rows[j]["SchoolName"]);                            
                        }
                        // rowKeys keeps the per-row array, still aligned with row indexes, because
                        // the next line replaces tempstring with a new distinct array;
                        // Array.IndexOf on rowKeys later finds the first row that produced a key.
                        string[] rowKeys = tempstring;
                        tempstring = tempstring.Distinct().ToArray();

                        List<BO.SittingPlanner> listsittingplan1 = new List<BO.SittingPlanner>();
                        for (int k = 0; k < tempstring.Length; k++)
                        {
                            List<SittingPlannerList> listsittingplan = new List<SittingPlannerList>();
                            // Each key rescans every row, so the work grows with the number of
                            // keys times the number of rows.
                            for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
                            {
                                // Rows join a group by RoomId alone, taken from the key's first
                                // segment; RoomId is numeric, so that segment splits out exactly.
                                // Two keys with the same RoomId that differ in another column
                                // would each collect every row of that room. For rows for rooms 5,
                                // 5 and 7, this gives two groups of 2 and 1 rows.
                                if (Convert.ToInt32(dataset.Tables[0].Rows[i]["RoomId"]) == Convert.ToInt32(tempstring[k].Split('_')[0]))
                                {
                                    // Each integer column goes through Convert.ToInt32, so a
                                    // DBNull in any of them throws InvalidCastException and the
                                    // whole call ends in the catch with code "0"; string columns
                                    // turn DBNull into "".
                                    listsittingplan.Add(new SittingPlannerList()
                                    {
                                        Date = Convert.ToString(dataset.Tables[0].Rows[i]["Date"]),
                                        SectionName = Convert.ToString(dataset.Tables[0].Rows[i]["SectionName"]),
                                        ClassMasterName = Convert.ToString(dataset.Tables[0].Rows[i]["ClassMasterName"]),
                                        StudentName = Convert.ToString(dataset.Tables[0].Rows[i]["StudentName"]),
                                        BuildingName = Convert.ToString(dataset.Tables[0].Rows[i]["BuildingName"]),
                                        RoomName = Convert.ToString(dataset.Tables[0].Rows[i]["RoomName"]),
                                        FloorName = Convert.ToString(dataset.Tables[0].Rows[i]["FloorName"]),
                                        BenchAssignToStudentId = Convert.ToInt32(dataset.Tables[0].Rows[i]["BenchAssignToStudentId"]),
                                        Rows = Convert.ToInt32(dataset.Tables[0].Rows[i]["Rows"]),
                                        RollNo = Convert.ToInt32(dataset.Tables[0].Rows[i]["RollNo"]),
                                        CurrentClassId = Convert.ToInt32(dataset.Tables[0].Rows[i]["CurrentClassId"]),
                                        SectionId = Convert.ToInt32(dataset.Tables[0].Rows[i]["SectionId"]),
                                        RoomId = Convert.ToInt32(dataset.Tables[0].Rows[i]["RoomId"]),
                                        FloorId = Convert.ToInt32(dataset.Tables[0].Rows[i]["FloorId"]),
                                        BuildingId = Convert.ToInt32(dataset.Tables[0].Rows[i]["BuildingId"]),
                                        SittingStructure = Convert.ToInt32(dataset.Tables[0].Rows[i]["SittingStructure"]),
                                        Shift = Convert.ToInt32(dataset.Tables[0].Rows[i]["Shift"]),
                                        OrderBy = Convert.ToInt32(dataset.Tables[0].Rows[i]["OrderBy"]),
                                        StudentPerDeskCapacity = Convert.ToInt32(dataset.Tables[0].Rows[i]["StudentPerDeskCapacity"]),
                                        Bench = Convert.ToInt32(dataset.Tables[0].Rows[i]["Bench"])
                                    });
                                }
                            }

                            // Fields are read from the first row that produced the key, so a name
                            // containing '_' does not shift them.
                            DataRow keyRow = dataset.Tables[0].Rows[Array.IndexOf(rowKeys, tempstring[k])];
                            // The group header takes its ids and names from keyRow, the first row
                            // with this key, rather than from the key text.
                            listsittingplan1.Add(new BO.SittingPlanner()
                            {
                                RoomMasterId = Convert.ToInt32(keyRow["RoomId"]),
                                RoomName = Convert.ToString(keyRow["RoomName"]),
                                BuildingMasterId = Convert.ToInt32(keyRow["BuildingId"]),
                                BuildingName = Convert.ToString(keyRow["BuildingName"]),
                                FloorMasterId = Convert.ToInt32(keyRow["FloorId"]),
                                FloorName = Convert.ToString(keyRow["FloorName"]),
                                SchoolName = Convert.ToString(keyRow["SchoolName"]),
                                SittingPlannerList = listsittingplan
                            });
                        }
                        // All groups are wrapped in one RoomMasterBO, so responseObject has a
                        // single element whose SittingPlanner lists the rooms.
                        objRoomMasterBO.Add(new RoomMasterBO { SittingPlanner = listsittingplan1 });
                    }
                    // RecordCount is the number of raw rows, not the number of groups; in the 5,
                    // 5, 7 example it is 3.
                    responseRoomMasterBO.RecordCount = dataset.Tables.Count > 0 ? dataset.Tables[0].Rows.Count : 0;
                }
                else
                {
                    responseRoomMasterBO.RecordCount = 0;
                }

                responseRoomMasterBO.responseCode = responsecode;
                responseRoomMasterBO.responseMessage = responsemessage;
                responseRoomMasterBO.responseObject = objRoomMasterBO;
                return responseRoomMasterBO;
            }
            catch (Exception ex)
            {
                responseRoomMasterBO.responseCode = "0";
                responseRoomMasterBO.RecordCount = 0;
                responseRoomMasterBO.responseMessage = ex.Message;
            }
            return responseRoomMasterBO;
        }

        /// <summary>
        /// Uses the same flow as GetStudentSittingStructure but groups the rows by building and
        /// floor. Its child rows carry a ToFromRollNo string instead of per-student fields such as
        /// Date, StudentName or RollNo.
        /// </summary>
        public ResponseRoomMasterBO GetSittingRecordForClass(RoomMasterBO objRoomMaster)
        {
            string roomJsonData = string.Empty;
            ResponseRoomMasterBO responseRoomMasterBO = new ResponseRoomMasterBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Floors" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@RoomId", DbType.Int32, objRoomMaster.RoomMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@FloorId", DbType.Int32, objRoomMaster.FloorMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@BuildingId", DbType.Int32, objRoomMaster.BuildingMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@Shift", DbType.Int32, objRoomMaster.Shift, ParameterDirection.Input);
                spsGetMenu.Add("@BranchId", DbType.Int32, objRoomMaster.BranchId, ParameterDirection.Input);
                spsGetMenu.Add("@FromDate", DbType.String, objRoomMaster.FromDate, ParameterDirection.Input);
                spsGetMenu.Add("@ToDate", DbType.String, objRoomMaster.ToDate, ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[GetSittingRecordForClass]", dataset, tableName, spsGetMenu);
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));
                List<RoomMasterBO> objRoomMasterBO = new List<RoomMasterBO>();
                if (dataset != null)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        string[] tempstring = new string[dataset.Tables[0].Rows.Count];
                        for (int j = 0; j < dataset.Tables[0].Rows.Count; j++)
                        {
                            // Key example: BuildingId 2, BuildingName "Main", FloorId 1 and
                            // FloorName "G" give "2_Main_1_G"; every room on that floor shares the
                            // key and lands in one group.
                            tempstring[j] = Convert.ToString(dataset.Tables[0].Rows[j]["BuildingId"]) + "_" + Convert.ToString(dataset.Tables[0].Rows[j]["BuildingName"]) + "_" + Convert.ToString(dataset.Tables[0].Rows[j]["FloorId"]) + "_" + Convert.ToString(dataset.Tables[0].Rows[j]["FloorName"]);
                        }
                        string[] rowKeys = tempstring;
                        tempstring = tempstring.Distinct().ToArray();

                        List<BO.SittingPlanner> listsittingplan1 = new List<BO.SittingPlanner>();
                        for (int k = 0; k < tempstring.Length; k++)
                        {
                            List<SittingPlannerList> listsittingplan = new List<SittingPlannerList>();
                            // keyRow is looked up before the scan because the match below compares
                            // each row against its ids.
                            DataRow keyRow = dataset.Tables[0].Rows[Array.IndexOf(rowKeys, tempstring[k])];
                            for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
                            {
                                // Matches on both BuildingId and FloorId, because a floor id alone
                                // may repeat across buildings; both are read from the key's first
                                // row.
                                if (Convert.ToInt32(dataset.Tables[0].Rows[i]["BuildingId"]) == Convert.ToInt32(keyRow["BuildingId"]) && Convert.ToInt32(dataset.Tables[0].Rows[i]["FloorId"]) == Convert.ToInt32(keyRow["FloorId"]))
                                {
                                    listsittingplan.Add(new SittingPlannerList()
                                    {
                                        SectionName = Convert.ToString(dataset.Tables[0].Rows[i]["SectionName"]),
                                        ClassMasterName = Convert.ToString(dataset.Tables[0].Rows[i]["ClassMasterName"]),
                                        BuildingName = Convert.ToString(dataset.Tables[0].Rows[i]["BuildingName"]),
                                        RoomName = Convert.ToString(dataset.Tables[0].Rows[i]["RoomName"]),
                                        FloorName = Convert.ToString(dataset.Tables[0].Rows[i]["FloorName"]),
                                        BenchAssignToStudentId = Convert.ToInt32(dataset.Tables[0].Rows[i]["BenchAssignToStudentId"]),
                                        Rows = Convert.ToInt32(dataset.Tables[0].Rows[i]["Rows"]),
                                        ToFromRollNo = Convert.ToString(dataset.Tables[0].Rows[i]["ToFromRollNo"]),
                                        CurrentClassId = Convert.ToInt32(dataset.Tables[0].Rows[i]["CurrentClassId"]),
                                        SectionId = Convert.ToInt32(dataset.Tables[0].Rows[i]["SectionId"]),
                                        RoomId = Convert.ToInt32(dataset.Tables[0].Rows[i]["RoomId"]),
                                        FloorId = Convert.ToInt32(dataset.Tables[0].Rows[i]["FloorId"]),
                                        BuildingId = Convert.ToInt32(dataset.Tables[0].Rows[i]["BuildingId"])
                                    });
                                }
                            }

                            // Fields are read from the key's first row, so an underscore in
                            // BuildingName does not move FloorId.
                            listsittingplan1.Add(new BO.SittingPlanner()
                            {
                                BuildingMasterId = Convert.ToInt32(keyRow["BuildingId"]),
                                BuildingName = Convert.ToString(keyRow["BuildingName"]),
                                FloorMasterId = Convert.ToInt32(keyRow["FloorId"]),
                                FloorName = Convert.ToString(keyRow["FloorName"]),
                                SittingPlannerList = listsittingplan
                            });
                        }
                        // One RoomMasterBO wraps every building/floor group; with no tables the
                        // response list stays empty.
                        objRoomMasterBO.Add(new RoomMasterBO { SittingPlanner = listsittingplan1 });
                    }
                    // RecordCount counts raw rows, so three rooms on one floor give one group but
                    // a count of 3.
                    responseRoomMasterBO.RecordCount = dataset.Tables.Count > 0 ? dataset.Tables[0].Rows.Count : 0;
                }
                else
                {
                    responseRoomMasterBO.RecordCount = 0;
                }

                responseRoomMasterBO.responseCode = responsecode;
                responseRoomMasterBO.responseMessage = responsemessage;
                responseRoomMasterBO.responseObject = objRoomMasterBO;
                return responseRoomMasterBO;
            }
            catch (Exception ex)
            {
                responseRoomMasterBO.responseCode = "0";
                responseRoomMasterBO.RecordCount = 0;
                responseRoomMasterBO.responseMessage = ex.Message;
            }
            return responseRoomMasterBO;
        }

        /// <summary>
        /// Runs the bench-assignment procedure for a class, section, branch, shift and date with
        /// the caller's Action, and returns the first result table as JSON. Unlike the other
        /// methods, a result with no tables leaves responseObject null rather than a list.
        /// </summary>
        public ResponseRoomMasterBO UpdateBenchAssignToStudentProc(RoomMasterBO objRoomMaster)
        {
            string roomJSONData = string.Empty;
            ResponseRoomMasterBO responseRoomMasterBO = new ResponseRoomMasterBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Floors" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@Shift", DbType.Int32, objRoomMaster.Shift, ParameterDirection.Input);
                spsGetMenu.Add("@ClassId", DbType.Int32, objRoomMaster.ClassId, ParameterDirection.Input);
                spsGetMenu.Add("@BranchId", DbType.Int32, objRoomMaster.BranchId, ParameterDirection.Input);
                spsGetMenu.Add("@SectionId", DbType.Int32, objRoomMaster.SectionId, ParameterDirection.Input);
               
                spsGetMenu.Add("@Date", DbType.String, objRoomMaster.Date, ParameterDirection.Input);
                spsGetMenu.Add("@Action", DbType.String, objRoomMaster.Action, ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[UpdateBenchAssignToStudentProc]", dataset, tableName, spsGetMenu);
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));
                // Writes the property on the shared instance, so each call replaces the list that
                // any other caller reads from it.
                objRoomMasterBO = new List<RoomMasterBO>();
                List<RoomMasterBO> roomresponse = new List<RoomMasterBO>();
                // With at least one table, the first is serialized to JSON and wrapped in a single
                // RoomMasterBO, and RecordCount is its row count.
                if (dataset.Tables.Count > 0)
                {
                    var json = JsonConvert.SerializeObject(dataset.Tables[0]);
                    roomJSONData = json;
                    responseRoomMasterBO.RecordCount = dataset.Tables[0].Rows.Count;
                    roomresponse.Add(new RoomMasterBO { RoomJSONData = roomJSONData });

                    responseRoomMasterBO.responseCode = responsecode;
                    responseRoomMasterBO.responseMessage = responsemessage;
                    responseRoomMasterBO.responseObject = roomresponse;
                }
                else
                {
                    responseRoomMasterBO.RecordCount = 0;
                    responseRoomMasterBO.responseCode = responsecode;
                    responseRoomMasterBO.responseMessage = responsemessage;
                    // Callers must handle a null responseObject here, even though responseCode and
                    // responseMessage still hold the procedure's output values.
                    responseRoomMasterBO.responseObject = null;
                }

                return responseRoomMasterBO;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing context or settings, yields code "0", zero
                // records and the exception message.
                responseRoomMasterBO.responseCode = "0";
                responseRoomMasterBO.RecordCount = 0;
                responseRoomMasterBO.responseMessage = ex.Message;
            }
            return responseRoomMasterBO;
        }
    }
}
