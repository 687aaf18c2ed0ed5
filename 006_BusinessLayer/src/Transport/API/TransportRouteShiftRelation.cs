/*
 * Wraps two stored procedures in the Transport schema that link a transport to routes and shifts.
 * AssignUnAssignTransportRouteShiftRelation picks its parameter set from the request's Action. It
 * runs one procedure that returns relation rows and route rows, then maps both into a single
 * response. GetTransportShiftRouteWithRoundNo runs a second procedure for labelled round-number
 * rows. Both read the connection string from shared web application settings, read @Rcode and
 * @Rmessage from output parameters, and turn any exception into a response with code "0" and the
 * exception text, all through one lazily created static instance.
 */
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.Transport.API
{
    public class TransportRouteShiftRelation
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read, after
        /// which every caller shares this one object and any values set on its properties.
        /// </summary>
        private static TransportRouteShiftRelation objectTransportRouteShiftRelation;


        /// <summary>
        /// Lazily creates the shared instance on first access and returns that same object on every
        /// later access.
        /// </summary>
        public static TransportRouteShiftRelation _getInstance
        {
            get
            {
                if (objectTransportRouteShiftRelation == null)
                {
                    objectTransportRouteShiftRelation = new TransportRouteShiftRelation();

                }
                return objectTransportRouteShiftRelation;
            }
        }

        /// <summary>
        /// Turns a dd-MM-yyyy string (or the given format) into a yyyy-MM-dd string for SQL. Null,
        /// whitespace, or text that does not match the format exactly under the invariant culture
        /// yields DBNull.Value instead of throwing.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
            {
                return dt.ToString("yyyy-MM-dd");
            }

            return DBNull.Value;
        }

        /// <summary>
        /// Sends blank or whitespace-only text as DBNull.Value so the procedure receives SQL NULL;
        /// any other text, surrounding spaces included, is passed unchanged.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Replaces a null int with defaultValue (0 unless given) and returns it boxed as object
        /// for SpParameters.Add; for example null becomes 0 and 7 stays 7.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Reads a column as text and returns an empty string when the row's table has no such
        /// column or the cell is DBNull, so absent data and NULL look the same to callers.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }


        /// <summary>
        /// Same rule as GetString for integers: a missing column or DBNull gives 0, otherwise
        /// Convert.ToInt32 is applied, which throws if the cell holds text that is not a number.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }

        /// <summary>
        /// Returns 0 for null or DBNull, otherwise Convert.ToDecimal of the value.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            return (value != null && value != DBNull.Value) ? Convert.ToDecimal(value) : 0;
        }

        public List<TransportRouteShiftRelationList> objTransportRouteShiftRelationList { get; set; }
        public List<RouteList> objRouteList { get; set; }

        public ResponseTransportRouteShiftRelationBO AssignUnAssignTransportRouteShiftRelation(TransportRouteShiftRelationBO objTransportRouteShiftRelationBO)
        {
            ResponseTransportRouteShiftRelationBO objResponseTransportRouteShiftRelation = new ResponseTransportRouteShiftRelationBO();

            try
            {
                DataSet ds = new DataSet();
                Hashtable htIn = new Hashtable();

                // The connection string comes from a Hashtable kept in ASP.NET application state
                // under "Setting"; without a current HttpContext this lookup throws and the catch
                // block reports it.
                string connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Rows of this one-column table become the table-valued @RouteIdList parameter; it
                // is filled only for "save" and is sent empty in the other branches.
                DataTable dtNamesList = new DataTable();
                dtNamesList.Columns.Add("RouteId");

                CommandExecutor _objExecute = new CommandExecutor(connection, true);
                // Names for the procedure's result sets in order; the mapping below reads them by
                // index, so the first must hold the relation rows and the second the route rows.
                String[] tables = new string[] { "AssignTransportRouteShiftRelation", "RouteList" };
                SpParameters spCol = new SpParameters(RdbmsType.SqlServer);
                spCol.Add("@Action", DbType.String, objTransportRouteShiftRelationBO.Action, ParameterDirection.Input);

                if (objTransportRouteShiftRelationBO.Action.ToLower() == "get")
                {
                    spCol.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spCol.Add("@TransportId", DbType.Int32, objTransportRouteShiftRelationBO.TransportId, ParameterDirection.Input);
                    spCol.AddSQL("@RouteIdList", SqlDbType.Structured, dtNamesList, ParameterDirection.Input);
                    spCol.Add("@ShiftId", DbType.Int32, objTransportRouteShiftRelationBO.ShiftId, ParameterDirection.Input);
                    spCol.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spCol.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spCol.Add("@BranchId", DbType.Int32, objTransportRouteShiftRelationBO.BranchId, ParameterDirection.Input);
                    spCol.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportRouteShiftRelationBO.Action.ToLower() == "save")
                {
                    string RouteIdListString = objTransportRouteShiftRelationBO.RouteIdList;

                    // Splits the comma-separated ids and trims each one, so "3, 5,7" becomes three
                    // rows "3", "5" and "7"; an empty string still yields one row holding an empty
                    // value, and a null RouteIdList throws before the call.
                    string[] RouteIdArray = RouteIdListString.Split(',');

                    for (int i = 0; i < RouteIdArray.Length; i++)
                    {
                        dtNamesList.Rows.Add(RouteIdArray[i].Trim());

                    }


                    spCol.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spCol.Add("@TransportId", DbType.Int32, objTransportRouteShiftRelationBO.TransportId, ParameterDirection.Input);
                    spCol.AddSQL("@RouteIdList", SqlDbType.Structured, dtNamesList, ParameterDirection.Input);
                    spCol.Add("@ShiftId", DbType.Int32, objTransportRouteShiftRelationBO.ShiftId, ParameterDirection.Input);
                    spCol.Add("@CreatedBy", DbType.Int32, objTransportRouteShiftRelationBO.CreatedBy, ParameterDirection.Input);
                    spCol.Add("@BranchId", DbType.Int32, objTransportRouteShiftRelationBO.BranchId, ParameterDirection.Input);
                    spCol.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // Only the word "active" in any casing sends 1; every other value, including
                    // "deactive", sends 0.
                    if (objTransportRouteShiftRelationBO.IsActive.ToLower() == "active")
                    {
                        spCol.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else//"deactive"
                    {
                        spCol.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objTransportRouteShiftRelationBO.Action.ToLower() == "assignunassign")
                {
                    // Here the existing relation is addressed by its Id, and the route list table
                    // is sent with no rows.
                    spCol.Add("@Id", DbType.Int32, objTransportRouteShiftRelationBO.Id, ParameterDirection.Input);
                    spCol.Add("@TransportId", DbType.Int32, objTransportRouteShiftRelationBO.TransportId, ParameterDirection.Input);
                    spCol.AddSQL("@RouteIdList", SqlDbType.Structured, dtNamesList, ParameterDirection.Input);
                    spCol.Add("@ShiftId", DbType.Int32, objTransportRouteShiftRelationBO.ShiftId, ParameterDirection.Input);
                    spCol.Add("@CreatedBy", DbType.Int32, objTransportRouteShiftRelationBO.CreatedBy, ParameterDirection.Input);
                    spCol.Add("@BranchId", DbType.Int32, objTransportRouteShiftRelationBO.BranchId, ParameterDirection.Input);
                    spCol.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    if (objTransportRouteShiftRelationBO.IsActive.ToLower() == "active")
                    {
                        spCol.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else//"deactive"
                    {
                        spCol.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }

                // Output parameters the procedure fills with its status code and message; they are
                // read back after execution whichever action ran.
                spCol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spCol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                _objExecute.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveActiveDeActiveTransportRouteShiftRelation", ds, tables, spCol);

                var objTransportRouteShiftRelationList = new List<TransportRouteShiftRelationList>();
                var objRouteList = new List<RouteList>();
                // Read after ExecuteDataSet returns; Convert.ToString turns a null output into an
                // empty string rather than throwing.
                string rcode = Convert.ToString(spCol.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spCol.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Every column named in this mapping must exist in the first result set; a
                    // missing column or a DBNull in an int field throws, and the catch reports the
                    // whole call as code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objTransportRouteShiftRelationList.Add(new TransportRouteShiftRelationList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                ShiftId = Convert.ToInt32(dr["ShiftId"]),
                                RoundNo = Convert.ToInt32(dr["RoundNo"]),                            
                                TransportName = Convert.ToString(dr["TransportName"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                IsActive = Convert.ToString(dr["IsActive"])
                            });
                        }
                    }
                    
                    // The second result set is indexed directly, so the procedure has to return
                    // two result sets for every action; with only one, this line throws and the
                    // catch block builds the error response.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objRouteList.Add(new RouteList
                            {
                                RouteMasterId = Convert.ToInt32(dr["RouteMasterId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeAmount = Convert.ToInt32(dr["FeeAmount"])
                            });
                        }
                    }
                     
                    #region response object
                  

                    // Both lists go into a single BO inside a one-item list, so callers find them
                    // at responseObject[0] even when both are empty.
                    var testobj = new List<TransportRouteShiftRelationBO>
                    {
                        new TransportRouteShiftRelationBO
                        {
                             transportRouteShiftRelationList = objTransportRouteShiftRelationList,
                             routeList = objRouteList
                        }
                    };

                    objResponseTransportRouteShiftRelation.responseCode = rcode;
                    // RecordCount adds the rows of both result sets, for example 4 relation rows
                    // and 6 route rows give 10.
                    objResponseTransportRouteShiftRelation.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseTransportRouteShiftRelation.responseObject = testobj;
                    objResponseTransportRouteShiftRelation.responseMessage = rmessage;
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Any failure, from a missing HttpContext to a bad column, ends here with code
                // "0", RecordCount 0 and the exception message as responseMessage.
                objResponseTransportRouteShiftRelation.responseCode = "0";
                objResponseTransportRouteShiftRelation.RecordCount = 0;
                objResponseTransportRouteShiftRelation.responseMessage = ex.Message;
            }
            return objResponseTransportRouteShiftRelation;
        }


        public List<TransportShiftRouteRoundNoList> objTransportShiftRouteRoundNoList { get; set; }

        public ResponseTransportRouteShiftRelationBO GetTransportShiftRouteWithRoundNo(TransportRouteShiftRelationBO objTransportRouteShiftRelationBO)
        {
            ResponseTransportRouteShiftRelationBO objResponseTransportRouteShiftRelation = new ResponseTransportRouteShiftRelationBO();

            try
            {
                DataSet ds = new DataSet();
                Hashtable htIn = new Hashtable();

                string connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor _objExecute = new CommandExecutor(connection, true);
                // Only one result set is read, and the mapping below takes it by index 0.
                String[] tables = new string[] { "StaffMaster" };
                SpParameters spCol = new SpParameters(RdbmsType.SqlServer);

                spCol.Add("@BranchId", DbType.Int32, objTransportRouteShiftRelationBO.BranchId, ParameterDirection.Input);
                spCol.Add("@RouteId", DbType.Int32, GetIntOrDefault(objTransportRouteShiftRelationBO.Id), ParameterDirection.Input);

                spCol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spCol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                _objExecute.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTransportShiftRouteWithRoundNo", ds, tables, spCol);

                var objTransportShiftRouteRoundNoList = new List<TransportShiftRouteRoundNoList>();
               
                string rcode = Convert.ToString(spCol.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spCol.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objTransportShiftRouteRoundNoList.Add(new TransportShiftRouteRoundNoList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                TSRWithRoundNo = Convert.ToString(dr["TSRWithRoundNo"]),
                            });

                            #region response object
                            // The response is rebuilt on each pass with the same list reference,
                            // so after the last row it holds every mapped row and RecordCount
                            // equals the first result set's row count.
                            var testobj = new List<TransportRouteShiftRelationBO>
                    {
                        new TransportRouteShiftRelationBO
                        {
                             transportShiftRouteRoundNoList = objTransportShiftRouteRoundNoList,
                        }
                    };

                            objResponseTransportRouteShiftRelation.responseCode = rcode;
                            objResponseTransportRouteShiftRelation.RecordCount = ds.Tables[0].Rows.Count;
                            objResponseTransportRouteShiftRelation.responseObject = testobj;
                            objResponseTransportRouteShiftRelation.responseMessage = rmessage;
                            #endregion

                        }
                    }
                    else
                    {
                        // An empty first result set gives code "0" and a fixed not-found message,
                        // replacing whatever @Rcode and @Rmessage the procedure returned.
                        objResponseTransportRouteShiftRelation.responseCode = "0";
                        objResponseTransportRouteShiftRelation.RecordCount = 0;
                        objResponseTransportRouteShiftRelation.responseMessage = "Record not exist in database";

                    }
                }

                
            }
            catch (Exception ex)
            {
                objResponseTransportRouteShiftRelation.responseCode = "0";
                objResponseTransportRouteShiftRelation.RecordCount = 0;
                objResponseTransportRouteShiftRelation.responseMessage = ex.Message;
            }
            return objResponseTransportRouteShiftRelation;
        }


    }
}
