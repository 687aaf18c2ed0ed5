/*
 * Runs transport-related stored procedures on SQL Server and packs each result into a response
 * object that carries a code, a message, a record count and a payload. Every report method follows
 * the same path. It reads the connection string from the application's "Setting" table and binds
 * input values from the request object, plus @Rcode and @Rmessage outputs. It then fills a DataSet
 * and either maps the first table's rows into typed items or serializes that table to JSON.
 * Callers reach the methods through a lazily created shared instance, whose list properties are
 * overwritten by the methods that fill them. Exceptions are caught and returned as code "0" with
 * the exception text.
 */
using BusinessLayer.Transport.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Transport.API
{
    /// <summary>
    /// Each method stands alone: it needs only its argument and an active web request, so the
    /// methods can be called in any order on the shared instance.
    /// </summary>
    public class TransportReport
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static TransportReport objectTransportReport;


        public static TransportReport _getInstance
        {
            get
            {
                // The first read creates the instance and every later read returns that same
                // object, so the list properties below are seen by all callers of _getInstance.
                if (TransportReport.objectTransportReport == null)
                {
                    TransportReport.objectTransportReport = new TransportReport();
                }
                return TransportReport.objectTransportReport;
            }
        }

        /// <summary>
        /// Replaced by GetStudentTransportNotUseInMonth with the list it builds, so it holds only
        /// the rows from the latest call on this object; it starts null.
        /// </summary>
        public List<StudentTransportNotUseInMonthList> objStudentTransportNotUseInMonthList { get; set; }
        /// <summary>
        /// Replaced on each call of GetStudentTransportAttendanceCount with the list that call
        /// builds.
        /// </summary>
        public List<TransportAttendanceBO> objTransportAttendanceReportBOList { get; set; }
        /// <summary>
        /// Replaced on each call of GetTransportRouteCategory with the list that call builds.
        /// </summary>
        public List<RouteCategoryBO> objRouteCategoryBOList { get; set; }
        public ResponseTransportReportBO GetStudentTransportNotUseInMonth(TransportReportBO objTransportReportBO)
        {
            ResponseTransportReportBO returnResponse = null;
            try
            {
                Hashtable sqlParam = new Hashtable();
                // The connection string comes from the Hashtable stored under
                // Application["Setting"]. Outside a web request HttpContext.Current is null, and
                // the resulting exception is turned into a code "0" response by the catch block
                // below.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Passed to the executor along with the DataSet; the code below reads only
                // Tables[0].
                string[] dsName = { "StudentList" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@ClassId", DbType.Int32, objTransportReportBO.ClassId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@MonthId", DbType.Int32, objTransportReportBO.MonthId, ParameterDirection.Input);
                // Output parameters; their values are read back after execution through
                // GetOutputParamValue.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetStudentTransportNotUseInMonth", ds, dsName, param);

                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<StudentTransportNotUseInMonthList> studentList = new List<StudentTransportNotUseInMonthList>();
                // The property is pointed at the list before any rows are added. Because the same
                // list object is then filled in place, the property holds every mapped row once
                // the loop ends.
                objStudentTransportNotUseInMonthList = studentList;

                if (ds != null)
                {


                    // Indexing Tables[0] throws if the DataSet holds no table, and that case ends
                    // in the catch block. Convert.ToString turns DBNull column values into empty
                    // strings. A column name missing from the result throws and also ends in the
                    // catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            studentList.Add(new StudentTransportNotUseInMonthList
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),


                            });


                        }
                    }


                    // responseObject receives a one-element list whose only item carries the
                    // student list. The wrapper is built even when no rows were found, so callers
                    // then get an item holding an empty list rather than a null payload.
                    List<TransportReportBO> arr = new List<TransportReportBO>();

                    arr.Add(new TransportReportBO
                    {
                        StudentTransportNotUseInMonthList = studentList


                    });
                    returnResponse = new ResponseTransportReportBO();
                    returnResponse.responseObject = arr;

                    // Example: 12 rows give code "1", "Show Record" and RecordCount 12. Zero rows
                    // give code "0", "Record not found" and RecordCount 0, with the wrapped empty
                    // list still attached.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        returnResponse.responseCode = "1";
                        returnResponse.responseMessage = "Show Record";
                        returnResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        returnResponse.responseCode = "0";
                        returnResponse.responseMessage = "Record not found";
                        returnResponse.RecordCount = 0;
                    }

                }
                else
                {
                    returnResponse = new ResponseTransportReportBO();
                    returnResponse.responseCode = "0";
                    returnResponse.responseMessage = "Returning value is null";
                    returnResponse.responseObject = null;
                    return returnResponse;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from reading the settings through row mapping, replaces the
                // response with code "0", the exception text as message and a null payload.
                // RecordCount is not assigned in this branch.
                returnResponse = new ResponseTransportReportBO();
                returnResponse.responseCode = "0";
                returnResponse.responseMessage = ex.Message;
                returnResponse.responseObject = null;
                return returnResponse;
            }
            return returnResponse;
        }

        /// <summary>
        /// Replaced on each call of getStudentRouteTerminalWiseWithPickupandDroptime with the list
        /// that call builds.
        /// </summary>
        public List<StudentRouteTerminalWiseWithPickupandDroptimeList> objStudentRouteTerminalWiseWithPickupandDroptimeList { get; set; }
        /// <summary>
        /// Lists students for a class, branch, route and terminal, with route and terminal fee
        /// amounts and pickup and drop times, through
        /// Transport.getStudentRouteTerminalWiseWithPickupandDroptime. It uses the same connection
        /// lookup, row-count based code "1" or "0" and single TransportReportBO wrapper as
        /// GetStudentTransportNotUseInMonth. Here the wrapper fills
        /// StudentRouteTerminalWiseWithPickupandDroptimeList.
        /// </summary>
        public ResponseTransportReportBO getStudentRouteTerminalWiseWithPickupandDroptime(TransportReportBO objTransportReportBO)
        {
            ResponseTransportReportBO returnResponse = null;
            try
            {
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dsName = { "StudentList" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@ClassId", DbType.Int32, objTransportReportBO.ClassId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@RouteId", DbType.Int32, objTransportReportBO.RouteId, ParameterDirection.Input);
                param.Add("@TerminalId", DbType.Int32, objTransportReportBO.TerminalId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.getStudentRouteTerminalWiseWithPickupandDroptime", ds, dsName, param);

                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<StudentRouteTerminalWiseWithPickupandDroptimeList> routeStudentList = new List<StudentRouteTerminalWiseWithPickupandDroptimeList>();
                objStudentRouteTerminalWiseWithPickupandDroptimeList = routeStudentList;

                if (ds != null)
                {


                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Fee amounts and times stay strings, formatted by Convert.ToString
                            // with the current culture. The MobileNo1 and MobileNo2 columns are
                            // stored in the MoibileNo1 and MoibileNo2 properties.
                            routeStudentList.Add(new StudentRouteTerminalWiseWithPickupandDroptimeList
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                RouteFeeAmount = Convert.ToString(dr["RouteFeeAmount"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
                                TerminalFeeAmount = Convert.ToString(dr["TerminalFeeAmount"]),
                                PickUpTime = Convert.ToString(dr["PickUpTime"]),
                                DropTime = Convert.ToString(dr["DropTime"]),
                                MoibileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MoibileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Address = Convert.ToString(dr["Address"]),

                            });


                        }
                    }


                    List<TransportReportBO> arr = new List<TransportReportBO>();

                    arr.Add(new TransportReportBO
                    {
                        StudentRouteTerminalWiseWithPickupandDroptimeList = routeStudentList


                    });
                    returnResponse = new ResponseTransportReportBO();
                    returnResponse.responseObject = arr;

                    // Code and message are again derived from the row count, not from the
                    // procedure's output values.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        returnResponse.responseCode = "1";
                        returnResponse.responseMessage = "Show Record";
                        returnResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        returnResponse.responseCode = "0";
                        returnResponse.responseMessage = "Record not found";
                        returnResponse.RecordCount = 0;
                    }

                }
                else
                {
                    returnResponse = new ResponseTransportReportBO();
                    returnResponse.responseCode = "0";
                    returnResponse.responseMessage = "Returning value is null";
                    returnResponse.responseObject = null;
                    return returnResponse;
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the response message and the payload is cleared,
                // so callers must check responseCode before reading responseObject.
                returnResponse = new ResponseTransportReportBO();
                returnResponse.responseCode = "0";
                returnResponse.responseMessage = ex.Message;
                returnResponse.responseObject = null;
                return returnResponse;
            }
            return returnResponse;
        }
        public ResponseTransportReportBO GetDriverDetail(TransportReportBO objTransportReportBO)
        {
            // Created before the try block, so both the normal path and the catch block fill the
            // same object. On failure, responseObject keeps whatever value a new
            // ResponseTransportReportBO starts with.
            ResponseTransportReportBO response = new ResponseTransportReportBO();
            // Stays empty when the table has no rows, so the payload then carries an empty string
            // rather than a JSON array.
            string dtas = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dsName = { "HeadwiseBalance" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetDriverDetails", ds, dsName, param);

                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row,
                        // keyed by column name, so the procedure's column names become the field
                        // names the caller parses.
                        dtas = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<TransportReportBO> arr = new List<TransportReportBO>();

                    arr.Add(new TransportReportBO
                    {
                        dtasstring = dtas
                    });
                    // Rcode is the Int16 output converted to text, so an output of 1 becomes "1".
                    response.responseCode = Rcode;

                    // RecordCount is the raw row count. An empty result therefore reports 0 while
                    // still returning the wrapper with an empty dtasstring.
                    response.RecordCount = ds.Tables[0].Rows.Count;

                    response.responseObject = arr;
                    response.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Replaced on each call of GetDriverDetailForDriverApp with the list of mapped drivers.
        /// </summary>
        public List<TransportReportBO> objTransportReportBOList { get; set; }
        /// <summary>
        /// Calls the same GetDriverDetails procedure as GetDriverDetail, but maps each row into a
        /// TransportReportBO with staff, document and assignment fields. The list itself is
        /// returned as responseObject, with the procedure's code and message.
        /// </summary>
        public ResponseTransportReportBO GetDriverDetailForDriverApp(TransportReportBO objTransportReportBO)
        {
            ResponseTransportReportBO response = new ResponseTransportReportBO();
            string dtas = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dsName = { "HeadwiseBalance" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetDriverDetails", ds, dsName, param);

                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<TransportReportBO> driverList = new List<TransportReportBO>();
                // Assigned before filling, so objTransportReportBOList ends up holding the mapped
                // drivers, or an empty list when no rows come back.
                objTransportReportBOList = driverList;
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StaffType is read from the AppAccessType column, and AssignedBus and
                            // AssignedRoute map DBNull to an empty string. Convert.ToInt32 throws
                            // on a DBNull StaffMasterId, which sends the call to the catch block.
                            // The response then carries no list, while objTransportReportBOList
                            // keeps the rows mapped before the failure.
                            driverList.Add(new TransportReportBO
                            {
                                StaffMasterId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AadharNo = Convert.ToString(dr["AadharNo"]),
                                PanNo = Convert.ToString(dr["PanNo"]),
                                AadharCard = Convert.ToString(dr["AadharCard"]),
                                PanCard = Convert.ToString(dr["PanCard"]),
                                OtherDocument = Convert.ToString(dr["OtherDocument"]),
                                OtherDocId = Convert.ToString(dr["OtherDocId"]),
                                OtherDocumentPic = Convert.ToString(dr["OtherDocumentPic"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                FamilyId = Convert.ToString(dr["FamilyId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                StaffType = Convert.ToString(dr["AppAccessType"]),
                                AssignedBus = Convert.ToString(dr["AssignedBus"]is DBNull?"": dr["AssignedBus"]),
                                AssignedRoute = Convert.ToString(dr["AssignedRoute"] is DBNull ? "" : dr["AssignedRoute"])
                            });
                        }
                        // The payload and the procedure's code are set only when at least one row
                        // was mapped.
                        response.responseObject = driverList;
                        response.responseCode = Rcode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no rows, only the message and a zero count are set. responseCode
                        // and responseObject keep the values the new response object started with.
                        response.responseMessage = Rmessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Calls the SeatAvailability procedure for one branch and returns the first table as JSON
        /// in dtasstring of a single TransportReportBO. Code and message are taken from the
        /// procedure outputs, as in GetDriverDetail.
        /// </summary>
        public ResponseTransportReportBO GetSeatAvailability(TransportReportBO objTransportReportBO)
        {
            ResponseTransportReportBO response = new ResponseTransportReportBO();
            string dtas = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dsName = { "HeadwiseBalance" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SeatAvailability", ds, dsName, param);

                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Serialized only when rows exist; otherwise dtasstring stays an empty
                        // string and RecordCount below is 0.
                        dtas = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<TransportReportBO> arr = new List<TransportReportBO>();

                    arr.Add(new TransportReportBO
                    {
                        dtasstring = dtas
                    });
                    response.responseCode = Rcode;

                    response.RecordCount = ds.Tables[0].Rows.Count;

                    response.responseObject = arr;
                    response.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }



        /// <summary>
        /// Replaced on each call of GetTotalActiveDeactiveNodataTransportReport with the list that
        /// call builds.
        /// </summary>
        public List<TotalTransportreportList> objTotalTransportreportList { get; set; }
        /// <summary>
        /// Runs Transport.GetTotalActiveDeactiveNodataTransportReport for a branch and maps each
        /// row's TotalTransport, ActiveTransport, DeActiveTransport and NoData values into strings.
        /// An empty result gets code "0", a null payload and the fixed message "Record not exist"
        /// instead of the procedure's message.
        /// </summary>
        public ResponseTransportReportBO GetTotalActiveDeactiveNodataTransportReport(TransportReportBO objTransportReportBO)
        {
            ResponseTransportReportBO response = new ResponseTransportReportBO();
            string dtas = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] dsName = { "report" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTotalActiveDeactiveNodataTransportReport", ds, dsName, param);

                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<TotalTransportreportList> totalList = new List<TotalTransportreportList>();
                objTotalTransportreportList = totalList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            totalList.Add(new TotalTransportreportList
                            {
                                TotalTransport = Convert.ToString(dr["TotalTransport"]),
                                ActiveTransport = Convert.ToString(dr["ActiveTransport"]),
                                DeActiveTransport = Convert.ToString(dr["DeActiveTransport"]),
                                NoData = Convert.ToString(dr["NoData"])
                            });
                        }
                        // The wrapper is built only inside the row check, unlike in the student
                        // reports, so an empty result never carries an empty list.
                        List<TransportReportBO> arr = new List<TransportReportBO>();

                        arr.Add(new TransportReportBO
                        {
                            TotalTransportreportList = totalList
                        });
                        // With rows present, the code and message come from the procedure outputs
                        // rather than being fixed here.
                        response.responseCode = Rcode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = arr;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.RecordCount = 0;
                        response.responseObject = null;
                        response.responseMessage = "Record not exist";
                    }
                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }


        /// <summary>
        /// Returns route-wise counts of total students and morning and evening present and absent
        /// figures from TransportAttendanceCountRouteWise. The query is filtered by action, route,
        /// branch, shift, category and a date. The TransportAttendanceBO list itself becomes
        /// responseObject, with no wrapper item.
        /// </summary>
        public ResponseTransportAttendanceBO GetStudentTransportAttendanceCount(TransportAttendanceBO objTransportReportBO)
        {
            ResponseTransportAttendanceBO response = new ResponseTransportAttendanceBO();
            try
            {
               
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dsName = { "StudentList" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objTransportReportBO.Action, ParameterDirection.Input);
                param.Add("@RouteId", DbType.Int32, objTransportReportBO.RouteId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objTransportReportBO.BranchId, ParameterDirection.Input);
                param.Add("@ShiftId", DbType.Int32, objTransportReportBO.ShiftId, ParameterDirection.Input);
                // Todaydate must be a two-digit day, a two-digit month and a four-digit year
                // joined by hyphens. A day of 5 written without its leading zero, or a null value,
                // makes ParseExact throw, and the catch block returns code "0". The date is sent
                // as a yyyy-MM-dd string, so the procedure receives year first whatever the server
                // culture.
                DateTime parsedDate = DateTime.ParseExact(objTransportReportBO.Todaydate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                param.Add("@Todaydate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objTransportReportBO.CategoryId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[TransportAttendanceCountRouteWise]", ds, dsName, param);

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<TransportAttendanceBO> attendanceList = new List<TransportAttendanceBO>();
                objTransportAttendanceReportBOList = attendanceList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every field except RouteNo goes through Convert.ToInt32, so a DBNull
                            // count throws and the catch block replaces the response with code
                            // "0".
                            attendanceList.Add(new TransportAttendanceBO
                            {
                                SNo = Convert.ToInt32(dr["SNo"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RouteNo = Convert.ToString(dr["RouteNo"]),
                                TotalStudents = Convert.ToInt32(dr["TotalStudents"]),
                                MorningPresent = Convert.ToInt32(dr["MorningPresent"]),
                                MorningAbsent = Convert.ToInt32(dr["MorningAbsent"]),
                                EveningPresent = Convert.ToInt32(dr["EveningPresent"]),
                                EveningAbsent = Convert.ToInt32(dr["EveningAbsent"])
                            });
                        }
                        response.responseObject = attendanceList;
                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, only the procedure's message and a zero count are set;
                        // responseCode and responseObject keep their initial values.
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }


        /// <summary>
        /// Loads route categories for a school through GetTransportCategoryDetails, passing an
        /// action value. It returns the RouteCategoryBO list as responseObject with the procedure's
        /// code and message, and objRouteCategoryBOList receives the same list.
        /// </summary>
        public ResponseRouteCategoryBO GetTransportRouteCategory(RouteCategoryBO objTransportReportBO)
        {
            ResponseRouteCategoryBO response = new ResponseRouteCategoryBO();
            try
            {
              
                Hashtable sqlParam = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dsName = { "StudentList" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objTransportReportBO.Action, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objTransportReportBO.SchoolId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetTransportCategoryDetails]", ds, dsName, param);

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<RouteCategoryBO> categoryList = new List<RouteCategoryBO>();
                objRouteCategoryBOList = categoryList;
                if (ds != null)
                {

                  
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // IsActive is read as an Int32 rather than a bool. RouteCategoryId and
                            // IsActive throw on DBNull and send the call to the catch block.
                            // CreatedOn stays text formatted by Convert.ToString with the current
                            // culture.
                            categoryList.Add(new RouteCategoryBO
                            {
                                 RouteCategoryId = Convert.ToInt32(dr["RouteCategoryId"]),
                                RouteCategoryName = Convert.ToString(dr["RouteCategoryName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }
                        response.responseObject = categoryList;
                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // No rows: only the message and a zero count are set, leaving responseCode
                        // and responseObject as created.
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures return code "0" and the exception text; no payload is assigned here.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }
    }
}
