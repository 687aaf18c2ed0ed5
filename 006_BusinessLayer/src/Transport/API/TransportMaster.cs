/*
 * Builds SQL Server stored procedure calls for vehicle records, terminal lookups and student
 * terminal assignments, and wraps their results in a ResponseTransportMasterBO. Each public method
 * follows the same path. It reads the connection string from the application-wide "Setting"
 * hashtable and builds an SpParameters set ending in @Rmessage and @Rcode output parameters. It
 * then runs the procedure into a DataSet and maps the rows of its first table into
 * TransportMasterList items. Every method replaces objTransportMasterList on the instance it runs
 * on, so that property reflects the latest call. Any exception inside a method's try block is
 * caught and returned as responseCode "0" with the exception text as the message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using BusinessLayer.CommonClass;
using dal;
using BusinessLayer.Transport.BO;
namespace BusinessLayer.Transport.API
{
    /// <summary>
    /// No constructor is declared, so the implicit public one exists. Besides the shared instance
    /// from _getInstance, callers can create their own, each with its own objTransportMasterList.
    /// </summary>
    public class TransportMaster
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static TransportMaster objectTransportMaster;
        /// <summary>
        /// The first read creates the instance and every later read returns the same object.
        /// Callers using this property therefore share any state set on it, such as
        /// objTransportMasterList.
        /// </summary>
        public static TransportMaster _getInstance
        {
            get
            {
                if (objectTransportMaster == null)
                {
                    objectTransportMaster = new TransportMaster();
                }
                return objectTransportMaster;
            }
        }

        /// <summary>
        /// Each of the three methods sets this to the list it fills, right after its procedure
        /// runs. It holds an empty list when that call returned no rows. If a row conversion throws
        /// partway, it keeps the rows mapped before the failure.
        /// </summary>
        public List<TransportMasterList> objTransportMasterList { get; set; }


        /// <summary>
        /// Runs Transport.AddUpdateGetTransportMaster for the given Action, compared
        /// case-insensitively. "get" sends only the company and branch ids. "changestatus" sends
        /// the key and IsActive. "update" sends every field with the caller's TransportId, and any
        /// other action sends every field with a null TransportId. In every case the first result
        /// table is mapped back into fully populated TransportMasterList rows.
        /// </summary>
        public ResponseTransportMasterBO SaveUpdateGetTransport(TransportMasterBO objTransportMasterBO)
        {
            // Created before the try block, so the catch can fill it in and the method returns a
            // response instead of throwing.
            ResponseTransportMasterBO objResponse = new ResponseTransportMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdObj;
                // The connection string comes from a Hashtable stored in ASP.NET Application state
                // under "Setting". Outside a web request HttpContext.Current is null, so this line
                // throws and the call ends in the catch as a failed response.
                hashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionstring = (string)hashTable["ConnectionString"];
                cmdObj = new CommandExecutor(connectionstring, true);
                string[] tablenames; tablenames = new string[] { "Transport Master" };
                var param = new SpParameters(RdbmsType.SqlServer);
                // Action is lower-cased for each comparison, so "Get", "GET" and "get" take the
                // same branch. A null Action throws a NullReferenceException here, which the catch
                // reports as responseCode "0".
                if (objTransportMasterBO.Action.ToLower() == "get")
                {
                    // Every procedure parameter is still supplied, but all are DBNull except
                    // @Action, @CompanyMasterId and @BranchId.
                    param.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Action", DbType.String, objTransportMasterBO.Action, ParameterDirection.Input);
                    param.Add("@TransportName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportCompany", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Fueltype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@FueltypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ChesyNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@EngineNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TierNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@PurchagingDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CompanyMasterId", DbType.Int32, objTransportMasterBO.CompanyMasterId, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objTransportMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ManufacturingDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@FirstregistrationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ClassOfvehicleId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ClassOfvehicle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Model", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@MeterReading", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@LastOwnerName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@LastOwnerAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@OwnerAadharNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@VehicalNeworOld", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportTypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SeatingCapacity", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportMasterBO.Action.ToLower() == "changestatus")
                {
                    // Only the record key, the company and branch ids, and the new IsActive value
                    // carry data here; every descriptive field is sent as DBNull.
                    param.Add("@TransportId", DbType.Int32, objTransportMasterBO.TransportId, ParameterDirection.Input);
                    param.Add("@Action", DbType.String, objTransportMasterBO.Action, ParameterDirection.Input);
                    param.Add("@TransportName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportCompany", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Fueltype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@FueltypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ChesyNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@EngineNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TierNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@PurchagingDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CompanyMasterId", DbType.Int32, objTransportMasterBO.CompanyMasterId, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objTransportMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@IsActive", DbType.Int32, objTransportMasterBO.IsActive, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ManufacturingDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@FirstregistrationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ClassOfvehicleId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ClassOfvehicle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Model", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@MeterReading", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@LastOwnerName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@LastOwnerAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@OwnerAadharNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@VehicalNeworOld", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@TransportTypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SeatingCapacity", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Only "update" sends the caller's TransportId. Any other action reaching this
                    // branch sends DBNull for the id, along with all the caller's field values.
                    if (objTransportMasterBO.Action.ToLower() == "update")
                    {
                        param.Add("@TransportId", DbType.Int32, objTransportMasterBO.TransportId, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    param.Add("@Action", DbType.String, objTransportMasterBO.Action, ParameterDirection.Input);
                    param.Add("@TransportName", DbType.String, objTransportMasterBO.TransportName, ParameterDirection.Input);
                    param.Add("@TransportNo", DbType.String, objTransportMasterBO.TransportNo, ParameterDirection.Input);
                    param.Add("@TransportType", DbType.String, objTransportMasterBO.TransportType, ParameterDirection.Input);
                    param.Add("@TransportCompany", DbType.String, objTransportMasterBO.TransportCompany, ParameterDirection.Input);
                    param.Add("@Fueltype", DbType.String, objTransportMasterBO.Fueltype, ParameterDirection.Input);
                    param.Add("@FueltypeId", DbType.Int32, objTransportMasterBO.FueltypeId, ParameterDirection.Input);
                    param.Add("@ChesyNo", DbType.String, objTransportMasterBO.ChesyNo, ParameterDirection.Input);
                    param.Add("@EngineNo", DbType.String, objTransportMasterBO.EngineNo, ParameterDirection.Input);
                    param.Add("@TierNo", DbType.String, objTransportMasterBO.TierNo, ParameterDirection.Input);
                    param.Add("@Remarks", DbType.String, objTransportMasterBO.Remarks, ParameterDirection.Input);
                    param.Add("@CompanyMasterId", DbType.Int32, objTransportMasterBO.CompanyMasterId, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objTransportMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@IsActive", DbType.Int32, objTransportMasterBO.IsActive, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int32, objTransportMasterBO.CreatedBy, ParameterDirection.Input);
                    // The IP address is taken from CommonMethods.GetIPAddress at call time, not
                    // from the business object.
                    param.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    param.Add("@ClassOfvehicleId", DbType.Int32, objTransportMasterBO.ClassOfvehicleId, ParameterDirection.Input);
                    param.Add("@ClassOfvehicle", DbType.String, objTransportMasterBO.ClassOfvehicle, ParameterDirection.Input);
                    param.Add("@Model", DbType.String, objTransportMasterBO.Model, ParameterDirection.Input);
                    param.Add("@MeterReading", DbType.String, objTransportMasterBO.MeterReading, ParameterDirection.Input);
                    param.Add("@LastOwnerName", DbType.String, objTransportMasterBO.LastOwnerName, ParameterDirection.Input);
                    param.Add("@LastOwnerAddress", DbType.String, objTransportMasterBO.LastOwnerAddress, ParameterDirection.Input);
                    param.Add("@OwnerAadharNo", DbType.String, objTransportMasterBO.OwnerAadharNo, ParameterDirection.Input);
                    param.Add("@VehicalNeworOld", DbType.String, objTransportMasterBO.VehicalNeworOld, ParameterDirection.Input);
                    param.Add("@TransportTypeId", DbType.Int32, objTransportMasterBO.TransportTypeId, ParameterDirection.Input);
                    param.Add("@SeatingCapacity", DbType.String, objTransportMasterBO.SeatingCapacity, ParameterDirection.Input);

                    // Each of the three date parameters is added only when its string is
                    // non-empty. An empty or null date leaves the parameter out entirely, whereas
                    // the "get" and "changestatus" branches send DBNull for it. Dates must arrive
                    // as dd-MM-yyyy; ParseExact throws a FormatException on any other shape, and
                    // the catch returns that as the response message.
                    if (!string.IsNullOrEmpty(objTransportMasterBO.PurchagingDate))
                    {
                        DateTime parsedDate = DateTime.ParseExact(objTransportMasterBO.PurchagingDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // Reorders the date to year-month-day before sending it as a string; for
                        // example "05-03-2021" parses to 5 March 2021 and is sent as "2021-03-05".
                        // Invariant culture keeps the parse independent of the server's regional
                        // settings.
                        param.Add("@PurchagingDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objTransportMasterBO.ManufacturingDate))
                    {
                        DateTime parsedDate = DateTime.ParseExact(objTransportMasterBO.ManufacturingDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        param.Add("@ManufacturingDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objTransportMasterBO.FirstregistrationDate))
                    {
                        DateTime parsedDate = DateTime.ParseExact(objTransportMasterBO.FirstregistrationDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        param.Add("@FirstregistrationDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                }
                // These output parameters, the procedure's message and numeric status, are read
                // back after execution. They are copied into the response only when rows come
                // back.
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Executes the stored procedure into ds; the mapping below reads only
                // ds.Tables[0].
                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AddUpdateGetTransportMaster", ds, tablenames, param);
                List<TransportMasterList> objTransportMasterList = new List<TransportMasterList>();
                // The list is assigned to the instance before it is filled, so the property ends
                // up holding whatever rows get added.
                this.objTransportMasterList = objTransportMasterList;
                // Convert.ToString turns the Int16 status into text, so 1 becomes "1"; a DBNull
                // value becomes an empty string.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // If the procedure returned no result set, Tables[0] throws and the catch
                    // reports the failure. A table with zero rows takes the "No Record exist"
                    // branch instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Integer columns go through Convert.ToInt32, which throws on DBNull,
                            // so one row with a null id column turns the whole call into a failed
                            // response. String columns use Convert.ToString, which yields "" for
                            // DBNull. The three dates are formatted back to dd-MM-yyyy, the same
                            // shape the save path expects, with DBNull becoming "".
                            objTransportMasterList.Add(new TransportMasterList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CompanyMasterId = Convert.ToInt32(dr["CompanyMasterId"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                TransportNo = Convert.ToString(dr["TransportNo"]),
                                TransportType = Convert.ToString(dr["TransportType"]),
                                TransportCompany = Convert.ToString(dr["TransportCompany"]),
                                Fueltype = Convert.ToString(dr["Fueltype"]),
                                FueltypeId = Convert.ToInt32(dr["FueltypeId"]),
                                ChesyNo = Convert.ToString(dr["ChesyNo"]),
                                EngineNo = Convert.ToString(dr["EngineNo"]),
                                TierNo = Convert.ToString(dr["TierNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ClassOfvehicleId = Convert.ToInt32(dr["ClassOfvehicleId"]),
                                ClassOfvehicle = Convert.ToString(dr["ClassOfvehicle"]),
                                Model = Convert.ToString(dr["Model"]),
                                MeterReading = Convert.ToString(dr["MeterReading"]),
                                LastOwnerName = Convert.ToString(dr["LastOwnerName"]),
                                LastOwnerAddress = Convert.ToString(dr["LastOwnerAddress"]),
                                OwnerAadharNo = Convert.ToString(dr["OwnerAadharNo"]),
                                VehicalNeworOld = Convert.ToString(dr["VehicalNeworOld"]),
                                TransportTypeId = Convert.ToInt32(dr["TransportTypeId"]),
                                SeatingCapacity = Convert.ToString(dr["SeatingCapacity"]),
                                PurchagingDate = dr["PurchagingDate"] == DBNull.Value ? "" : Convert.ToString(Convert.ToDateTime(dr["PurchagingDate"]).ToString("dd-MM-yyyy")),
                                ManufacturingDate = dr["ManufacturingDate"] == DBNull.Value ? "" : Convert.ToString(Convert.ToDateTime(dr["ManufacturingDate"]).ToString("dd-MM-yyyy")),
                                FirstregistrationDate = dr["FirstregistrationDate"] == DBNull.Value ? "" : Convert.ToString(Convert.ToDateTime(dr["FirstregistrationDate"]).ToString("dd-MM-yyyy")),
                            });
                        }
                        // The rows go back wrapped in a one-element list whose single
                        // TransportMasterBO holds them in Transportmasterlist.
                        List<BusinessLayer.Transport.BO.TransportMasterBO> objlist = new List<BusinessLayer.Transport.BO.TransportMasterBO>();
                        objlist.Add(new TransportMasterBO
                        {
                            Transportmasterlist = objTransportMasterList
                        });
                        objResponse.responseCode = responseCode;
                        // RecordCount is the row count of the first table, which equals the number
                        // of mapped items.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objlist;
                        objResponse.responseMessage = responseMessage;

                    }
                    else
                    {
                        // With zero rows the procedure's own @Rcode and @Rmessage are discarded.
                        // The response gets a fixed message and code "0", and responseObject is
                        // not set.
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception e)
            {
                // Failures share code "0" with the no-rows case, so only the message tells them
                // apart.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = e.Message;
            }
            // Reached on every path, since exceptions inside the try block are caught above.
            return objResponse;
        }

        public ResponseTransportMasterBO GetTerminalNameTransportWise(TransportMasterBO objTransportMasterBO)
        {
            ResponseTransportMasterBO objResponse = new ResponseTransportMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdObj;
                // Same Application["Setting"] lookup as SaveUpdateGetTransport; outside a web
                // request it fails into the catch.
                hashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionstring = (string)hashTable["ConnectionString"];
                cmdObj = new CommandExecutor(connectionstring, true);
                string[] tablenames; tablenames = new string[] { "Transport Master" };
                var param = new SpParameters(RdbmsType.SqlServer);
                // The single input parameter; the two outputs below are read back the same way as
                // in SaveUpdateGetTransport.
                param.Add("@TransportShiftRouteRoundRelationId", DbType.Int32, objTransportMasterBO.RouteRoundRelationId, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTerminalNameTransportWise", ds, tablenames, param);
                List<TransportMasterList> objTransportMasterList = new List<TransportMasterList>();
                // Replaces the list left by any earlier call on this instance, including a
                // SaveUpdateGetTransport result.
                this.objTransportMasterList = objTransportMasterList;
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // A missing result table throws into the catch, while an empty one takes the
                    // "No Record exist" branch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // All other TransportMasterList fields keep their defaults. TerminalId
                            // and RouteMasterId must be non-null in every row, or Convert.ToInt32
                            // throws and the whole call fails.
                            objTransportMasterList.Add(new TransportMasterList
                            {
                                TerminalId = Convert.ToInt32(dr["TerminalId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
                                RouteMasterId = Convert.ToInt32(dr["RouteMasterId"]),
                            });
                        }
                        List<BusinessLayer.Transport.BO.TransportMasterBO> objlist = new List<BusinessLayer.Transport.BO.TransportMasterBO>();
                        objlist.Add(new TransportMasterBO
                        {
                            Transportmasterlist = objTransportMasterList
                        });
                        objResponse.responseCode = responseCode;
                        // Equals the number of terminal items placed in the wrapped list.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objlist;
                        objResponse.responseMessage = responseMessage;

                    }
                    else
                    {
                        // The procedure's @Rcode and @Rmessage are ignored here, so callers see
                        // code "0" and a fixed message.
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception e)
            {
                // Same failure shape as the no-rows case; only responseMessage differs.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = e.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Sends a list of student and month pairs to Fee.StudentTransportFeeSettingProc. The call
        /// also carries the terminal, round, branch, fee type, route, status and creator for the
        /// assignment. Returned rows are mapped to TerminalId and TerminalName only; error handling
        /// and response shape match the other two methods.
        /// </summary>
        public ResponseTransportMasterBO AssignTerminaltoStudent(TransportMasterBO objTransportMasterBO)
        {
            ResponseTransportMasterBO objResponse = new ResponseTransportMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdObj;
                hashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionstring = (string)hashTable["ConnectionString"];
                cmdObj = new CommandExecutor(connectionstring, true);
                string[] tablenames; tablenames = new string[] { "Transport Master" };
                var param = new SpParameters(RdbmsType.SqlServer);
                // Builds the table-valued parameter in memory, one row per StudentIdListnew entry,
                // with columns ordered studentId then MonthId. SQL Server matches table-valued
                // parameter columns by position, so this order must match the table type the
                // procedure declares.
                DataTable objDetail = new DataTable();
                // Columns are added without a data type, so DataTable makes them string columns
                // and the ids are held as text before being sent.
                objDetail.Columns.Add("studentId");
                objDetail.Columns.Add("MonthId");
                // A null StudentIdListnew throws here and ends in the catch; an empty list sends a
                // table with no rows.
                foreach (StudentIdListnew emp in objTransportMasterBO.StudentIdListnew)
                {
                    // For example, StudentId 12 with MonthId 4 becomes the row ("12", "4") because
                    // both columns are strings.
                    objDetail.Rows.Add(emp.StudentId, emp.MonthId);
                }
                // DbType has no structured member, so the table goes through AddSQL with
                // SqlDbType.Structured rather than the Add overload used for the other parameters.
                param.AddSQL("@tvp", SqlDbType.Structured, objDetail, ParameterDirection.Input);
                param.Add("@TerminalId", DbType.Int32, objTransportMasterBO.TerminalId, ParameterDirection.Input);
                param.Add("@TRSRoundId", DbType.Int32, objTransportMasterBO.TRSRoundId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objTransportMasterBO.BranchId, ParameterDirection.Input);
                param.Add("@TransportFeeType", DbType.Int32, objTransportMasterBO.TransportFeeType, ParameterDirection.Input);
                param.Add("@IsActive", DbType.Int32, objTransportMasterBO.IsActive, ParameterDirection.Input);
                param.Add("@RouteMasterId", DbType.Int32, objTransportMasterBO.RouteMasterId, ParameterDirection.Input);
                // As in SaveUpdateGetTransport, the client IP comes from
                // CommonMethods.GetIPAddress rather than the business object.
                param.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.Int32, objTransportMasterBO.CreatedBy, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Unlike the other two methods, this procedure is in the Fee schema, though the
                // result is read the same way from ds.Tables[0].
                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "Fee.StudentTransportFeeSettingProc", ds, tablenames, param);

                List<TransportMasterList> objTransportMasterList = new List<TransportMasterList>();
                // Overwrites the shared list property, as the other two methods do.
                this.objTransportMasterList = objTransportMasterList;
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only terminal fields are read from each row; a DBNull TerminalId
                            // makes Convert.ToInt32 throw and the whole call reports failure.
                            objTransportMasterList.Add(new TransportMasterList
                            {
                                TerminalId = Convert.ToInt32(dr["TerminalId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),

                            });
                        }
                        List<BusinessLayer.Transport.BO.TransportMasterBO> objlist = new List<BusinessLayer.Transport.BO.TransportMasterBO>();
                        objlist.Add(new TransportMasterBO
                        {
                            Transportmasterlist = objTransportMasterList
                        });
                        // The procedure's status and message reach the caller only on this path,
                        // when at least one row came back.
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objlist;
                        objResponse.responseMessage = responseMessage;

                    }
                    else
                    {
                        // With zero rows the procedure's @Rcode and @Rmessage are discarded, and
                        // callers get code "0" with a fixed message.
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception e)
            {
                // The exception text becomes the message, for example a table-valued parameter
                // mismatch reported by SQL Server.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = e.Message;
            }
            return objResponse;
        }
    }
}
