/*
 * Wraps two stored procedures that manage exam benches and assign students to them. Each method
 * builds a parameter list from the request object, runs the procedure into a DataSet through
 * CommandExecutor, and reads back the @Rcode and @Rmessage outputs. It then serializes the result
 * tables to JSON strings and returns them with the code, message and row count in a
 * ResponseBenchMasterBO. Any exception is caught, so callers always get a response object and
 * never a thrown error. Callers reach the class through the static _getInstance property.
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
    /// <summary>
    /// Neither method reads instance state; each call makes its own data set, executor and
    /// parameter list, so concurrent calls share nothing through this object.
    /// </summary>
    public class BenchMaster
    {
        /// <summary>
        /// Holds the instance handed out by _getInstance; it is null until the first read of that
        /// property.
        /// </summary>
        private static BenchMaster benchMaster;

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static BenchMaster _getInstance
        {
            get
            {
                if (benchMaster == null)
                {
                    benchMaster = new BenchMaster();
                }
                return benchMaster;
            }
        }
        public List<BenchMasterBO> objBuildingData { get; set; }
        /// <summary>
        /// Runs the bench procedure for the given Action and returns one element holding the bench
        /// rows as JSON, plus filled-room rows when a second table comes back.
        /// </summary>
        public ResponseBenchMasterBO AddDeleteUpdateGetBench(BenchMasterBO objBenchMaster)
        {
            string benchMasterData = string.Empty;
            string roomFilledData = string.Empty;
            ResponseBenchMasterBO objResponse = new ResponseBenchMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                System.Collections.Hashtable hshOut = new System.Collections.Hashtable();
                // The connection string is read on every call from the Hashtable stored under
                // "Setting" in application state. Outside an HTTP request HttpContext.Current is
                // null, so this line throws and the catch below reports it as code "0".
                CommandExecutor ObjCmd = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // These names go to ExecuteDataSet with the data set, but the code below reads
                // results only by position, as table 0 and table 1.
                string[] tablenames = { "Floors", "FilledRooms" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only the "Save" action sends the @source_key_list table parameter. The string
                // comparison is case-sensitive, so "save" sends no table.
                if (objBenchMaster.Action == "Save")
                {
                    // The columns are added without a type, so each is a string column and the
                    // integer values are stored as text. Their order must match the argument order
                    // of Rows.Add below.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("RoomMasterID");
                    dt.Columns.Add("Bench");
                    dt.Columns.Add("StudentPerDesk");
                    dt.Columns.Add("Rows");

                    // If BenchMasterList is null the loop throws and the call ends in the catch.
                    // An empty list sends a table with no rows.
                    foreach (var list in objBenchMaster.BenchMasterList)
                    {
                        dt.Rows.Add(list.RoomMasterId, list.Bench, list.StudentPerDesk, list.Rows);
                    }
                    objSpParameters.AddSQL("@source_key_list", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                objSpParameters.Add("@Action", DbType.String, objBenchMaster.Action, ParameterDirection.Input);
                objSpParameters.Add("@Date", DbType.String, objBenchMaster.Date, ParameterDirection.Input);
                objSpParameters.Add("@Shift", DbType.String, objBenchMaster.Shift, ParameterDirection.Input);
                objSpParameters.Add("@BenchMasterId", DbType.Int32, objBenchMaster.BenchMasterId, ParameterDirection.Input);
                objSpParameters.Add("@RoomMasterId", DbType.Int32, objBenchMaster.RoomMasterId, ParameterDirection.Input);
                objSpParameters.Add("@FloorMasterId", DbType.Int32, objBenchMaster.FloorMasterId, ParameterDirection.Input);
                objSpParameters.Add("@BuildingMasterId", DbType.Int32, objBenchMaster.BuildingMasterId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objBenchMaster.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objBenchMaster.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@UpdatedBy", DbType.Int32, objBenchMaster.UpdatedBy, ParameterDirection.Input);
                // The address sent comes from GetIPAddress, not from the IpAddress property of the
                // request object.
                objSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters; their values are read only after
                // ExecuteDataSet returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ObjCmd.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[AddDeleteUpdateGetBench]", dataSet, tablenames, objSpParameters);
                // Convert.ToString turns a null value into an empty string, so responseCode and
                // responseMessage are never null here.
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables.Count > 0)
                    {
                        // With one table only benchMasterData is set. With two or more tables,
                        // table 1 also goes into roomFilledData, and any later tables are not
                        // read.
                        if (dataSet.Tables.Count == 1)
                        {
                            benchMasterData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                        }
                        else
                        {
                            benchMasterData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                            roomFilledData = JsonConvert.SerializeObject(dataSet.Tables[1]);
                        }
                    }
                    // With zero tables the record count is 0.
                    objResponse.RecordCount = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objResponse.RecordCount = 0;
                }
                // With zero tables the else branch still runs, and both JSON fields hold empty
                // strings. So on success the list always has exactly one element. For example, one
                // table fills only BenchJSONData, and two tables fill both fields.
                List<BenchMasterBO> ret = new List<BenchMasterBO>();
                if (dataSet.Tables.Count == 1)
                {
                    ret.Add(new BenchMasterBO()
                    {
                        BenchJSONData = benchMasterData,
                    });
                }
                else
                {
                    ret.Add(new BenchMasterBO()
                    {
                        BenchJSONData = benchMasterData,
                        RoomFilledJSONData = roomFilledData,
                    });
                }
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = ret;
                return objResponse;
            }
            catch (Exception ex)
            {
                // After an exception responseObject stays null, RecordCount is 0, and the message
                // is the exception text.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseBenchMasterBO AssignBenchToStudent(BenchMasterBO objBenchMaster)
        {
            string responseData = string.Empty;
            string responseMessage = string.Empty;
            ResponseBenchMasterBO objResponse = new ResponseBenchMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                System.Collections.Hashtable hshOut = new System.Collections.Hashtable();
                CommandExecutor ObjCmd = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Only table 0 is read below, so a second result table is never serialized.
                string[] tablenames = { "Floors", "RoomsFilled" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Running row number for the table below. It starts at 0 so that the first row
                // gets 1.
                int Rowno = 0;
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("RoomId");
                dt.Columns.Add("BenchAssignToStudentId");
                dt.Columns.Add("StudentPerDeskCapacity");
                dt.Columns.Add("Rowno");
                // This table is sent for every call, with no Action check. A null
                // AssignBenchToStudentList throws here and is reported through the catch.
                foreach (var list in objBenchMaster.AssignBenchToStudentList)
                {
                    // The expression Rowno = Rowno + 1 stores the new value and passes it along,
                    // so three entries get Rowno 1, 2 and 3 in list order. StudentPerDesk fills
                    // the StudentPerDeskCapacity column.
                    dt.Rows.Add(list.StudentId, list.RoomId, list.BenchAssignToStudentId, list.StudentPerDesk, Rowno= Rowno + 1);
                }
                objSpParameters.AddSQL("@AssignList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objBenchMaster.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@BuildingId", DbType.Int32, objBenchMaster.BuildingMasterId, ParameterDirection.Input);
                objSpParameters.Add("@FloorId", DbType.Int32, objBenchMaster.FloorMasterId, ParameterDirection.Input);
                objSpParameters.Add("@Gap", DbType.Int32, objBenchMaster.Gap, ParameterDirection.Input);
                objSpParameters.Add("@Time", DbType.String, objBenchMaster.Time, ParameterDirection.Input);
                objSpParameters.Add("@Shift", DbType.Int32, objBenchMaster.Shift, ParameterDirection.Input);
                objSpParameters.Add("@OrderBy", DbType.Int32, objBenchMaster.OrderBy, ParameterDirection.Input);
                objSpParameters.Add("@SittingStructure", DbType.Int32, objBenchMaster.SittingStructure, ParameterDirection.Input);
                objSpParameters.Add("@Date", DbType.String, objBenchMaster.Date, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ObjCmd.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[AssignBenchToStudent]", dataSet, tablenames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BenchMasterBO> ret = new List<BenchMasterBO>();
                // Unlike AddDeleteUpdateGetBench, a call that returns no tables leaves
                // responseObject null rather than a one-element list. The code and message are
                // still copied in both branches.
                if (dataSet.Tables.Count > 0)
                {
                    responseData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    ret.Add(new BenchMasterBO()
                    {
                        BenchJSONData = responseData
                    });
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = responseMsg;
                    objResponse.responseObject = ret;
                }
                else
                {
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = responseMsg;
                    objResponse.responseObject = null;
                }
                return objResponse;
            }
            catch (Exception ex)
            {
                // As in the other method, an exception gives code "0", a record count of 0, the
                // exception message, and a null responseObject.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
