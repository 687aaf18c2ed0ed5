/*
 * Reads a student's transport assignment and live vehicle positions from SQL Server stored
 * procedures and returns each result as a ResponseStudentTransportBO. Every method follows the
 * same path: it takes the connection string from the application-wide "Setting" hashtable, passes
 * one integer input with @Rmessage and @Rcode outputs, maps each row of the first result table
 * into a record object, and wraps the list in a one-element list of StudentTransportBO. Calls
 * share no state apart from the lazily created instance. Any exception, including a missing
 * HttpContext outside a web request, becomes a response with code "0" and the exception text.
 */
namespace BusinessLayer.Parent.API
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Collections;
    using System.Collections.Generic;
    using dal;
    using System.Web;
    using System.Configuration;
    using BusinessLayer.Parent.BO;

    public class StudentTransport
    {
        private static StudentTransport objectStudentTransport;
        /// <summary>
        /// Creates the shared instance on first access and returns that same object afterwards.
        /// There is no locking, so two requests arriving together on first use could each build
        /// one, which is harmless because the methods keep nothing between calls.
        /// </summary>
        public static StudentTransport _getInstance
        {
            get
            {
                if (objectStudentTransport == null)
                {
                    objectStudentTransport = new StudentTransport();
                }
                return objectStudentTransport;
            }
        }
        public List<StudentTransportRecordList> objStudentTransportRecordList { get; set; }
        /// <summary>
        /// Returns every transport, shift, route and round assignment for
        /// objStudentTransportBO.StudentId. When the procedure returns no rows, the list stays
        /// empty and RecordCount is 0, but responseCode and responseMessage are left exactly as the
        /// procedure set them.
        /// </summary>
        public ResponseStudentTransportBO GetTransportShiftRouteAndRoundNoByStudentId(StudentTransportBO objStudentTransportBO)
        {
            DataSet objDataset = new DataSet();
            int StudentId = objStudentTransportBO.StudentId;
            DataTable dt = new DataTable();
            var response = new ResponseStudentTransportBO();

            string Rcode = "";
            string Rmessage = "";
            try
            {
                Hashtable hashTable = new Hashtable();
                // The Application["Setting"] entry must be a Hashtable holding a string under
                // "ConnectionString". Otherwise the cast or lookup fails, and the catch below
                // reports it as code "0".
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dependendTables = new string[] { "TransportMaster" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@StudentId", DbType.Int32, objStudentTransportBO.StudentId, ParameterDirection.Input);
                // The output parameters are only declared here, with placeholder values. Their
                // real values can be read only after ExecuteDataSet has run.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTransportShiftRouteAndRoundNoByStudentId", objDataset, dependendTables, parameters);
                List<StudentTransportRecordList> objStudentTransportRecordList = new List<StudentTransportRecordList>();
                // Convert.ToString turns a null or DBNull output into an empty string, so Rcode
                // and Rmessage are never null when copied into the response.
                Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (objDataset != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch turns
                    // the call into a code "0" response. A NULL in any integer column below throws
                    // through Convert.ToInt32 in the same way, so one bad row discards the whole
                    // result.
                    if (objDataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataset.Tables[0].Rows)
                        {
                            objStudentTransportRecordList.Add(new StudentTransportRecordList()
                            {
                                TransportShiftRouteStudentRelationId = Convert.ToInt32(dr["TransportShiftRouteStudentRelationId"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                ShiftMasterId = Convert.ToInt32(dr["ShiftMasterId"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RoundNo = Convert.ToInt32(dr["RoundNo"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                TransportShiftRouteRelationId = Convert.ToInt32(dr["TransportShiftRouteRelationId"])
                            });
                        }
                    }


                    // The response always carries exactly one StudentTransportBO. It echoes the
                    // requested StudentId and holds the full list, so callers index
                    // responseObject[0] rather than iterating.
                    List<StudentTransportBO> objFlist = new List<StudentTransportBO>();
                    objFlist.Add(new StudentTransportBO()
                    {
                        StudentTransportRecordList = objStudentTransportRecordList,
                        StudentId = StudentId,

                    });


                    response.responseCode = Rcode;
                    // RecordCount counts raw rows in the first table, so it matches the list
                    // length. For example, 3 rows give RecordCount 3 and three list entries.
                    response.RecordCount = objDataset.Tables[0].Rows.Count;
                    response.responseObject = objFlist;
                    response.responseMessage = Rmessage;

                }
            }
            catch (Exception ex)
            {


                // On failure, responseObject is never assigned, so callers must check responseCode
                // before reading it.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }


        public List<TransportLiveLocation> objTransportLiveLocation { get; set; }

        /// <summary>
        /// Returns the location points the procedure reports for the student's vehicle, each with
        /// Id, Latitude, LongLatitude and upload time as strings. It differs from the assignment
        /// lookup in its empty-result handling.
        /// </summary>
        public ResponseStudentTransportBO GetTransportLiveLocationByStudentId(StudentTransportBO objStudentTransportBO)
        {
            DataSet objDataset = new DataSet();
            int StudentId = objStudentTransportBO.StudentId;
            DataTable dt = new DataTable();
            var response = new ResponseStudentTransportBO();

            string Rcode = "";
            string Rmessage = "";
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dependendTables = new string[] { "TransportMaster" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@StudentId", DbType.Int32, objStudentTransportBO.StudentId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Only the first result table is read. Any further tables returned by the
                // procedure are ignored.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTransportLiveLocationByStudentId", objDataset, dependendTables, parameters);
                List<TransportLiveLocation> objTransportLiveLocation = new List<TransportLiveLocation>();
                Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (objDataset != null)
                {
                    if (objDataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataset.Tables[0].Rows)
                        {
                            objTransportLiveLocation.Add(new TransportLiveLocation()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Latitude = Convert.ToString(dr["Latitude"]),
                                LongLatitude = Convert.ToString(dr["LongLatitude"]),
                                UploadDateTime = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    else
                    {
                        // With no rows, whatever code and message the procedure returned are
                        // overwritten with "0" and a fixed not-started message. A caller therefore
                        // cannot tell an empty result from an exception by responseCode alone;
                        // only the message differs.
                        Rcode = "0";
                        Rmessage = "Transport currently not started from source";
                    }

                    List<StudentTransportBO> objFlist = new List<StudentTransportBO>();
                    objFlist.Add(new StudentTransportBO()
                    {
                        TransportLiveLocation = objTransportLiveLocation,
                        StudentId = StudentId,

                    });


                    // On success Rcode is the procedure's @Rcode rendered as text. For example, an
                    // output of 1 becomes "1".
                    response.responseCode = Rcode;
                    response.RecordCount = objDataset.Tables[0].Rows.Count;
                    response.responseObject = objFlist;
                    response.responseMessage = Rmessage;

                }
            }
            catch (Exception ex)
            {


                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }


        /// <summary>
        /// Same mapping and empty-result handling as GetTransportLiveLocationByStudentId, but the
        /// lookup key is objStudentTransportBO.TRSRoundId. StudentId is not sent to the database;
        /// it is only copied back into the response, so it may be 0 if the caller did not set it.
        /// </summary>
        public ResponseStudentTransportBO GetTransportLiveLocationByRoundId(StudentTransportBO objStudentTransportBO)
        {
            DataSet objDataset = new DataSet();
            int StudentId = objStudentTransportBO.StudentId;
            DataTable dt = new DataTable();
            var response = new ResponseStudentTransportBO();

            string Rcode = "";
            string Rmessage = "";
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dependendTables = new string[] { "TransportMaster" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // TRSRoundId is the only input here. Callers of this method must populate it on
                // the request object instead of StudentId.
                parameters.Add("@TRSRoundId", DbType.Int32, objStudentTransportBO.TRSRoundId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Uses a different procedure from the student lookup but expects the same column
                // set: Id, Latitude, LongLatitude and UploadDate.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTransportLiveLocationByBusId", objDataset, dependendTables, parameters);
                List<TransportLiveLocation> objTransportLiveLocation = new List<TransportLiveLocation>();
                Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (objDataset != null)
                {
                    if (objDataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataset.Tables[0].Rows)
                        {
                            objTransportLiveLocation.Add(new TransportLiveLocation()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Latitude = Convert.ToString(dr["Latitude"]),
                                LongLatitude = Convert.ToString(dr["LongLatitude"]),
                                UploadDateTime = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    else
                    {
                        // As in the student lookup, an empty result is reported as code "0" with
                        // the not-started message, whatever the procedure returned.
                        Rcode = "0";
                        Rmessage = "Transport currently not started from source";
                    }

                    List<StudentTransportBO> objFlist = new List<StudentTransportBO>();
                    objFlist.Add(new StudentTransportBO()
                    {
                        TransportLiveLocation = objTransportLiveLocation,
                        StudentId = StudentId,

                    });


                    response.responseCode = Rcode;
                    // RecordCount is 0 both here on an empty result and in the catch. The message
                    // is what tells the two cases apart.
                    response.RecordCount = objDataset.Tables[0].Rows.Count;
                    response.responseObject = objFlist;
                    response.responseMessage = Rmessage;

                }
            }
            catch (Exception ex)
            {


                // The exception message is passed straight to the caller as responseMessage.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
    }
}
