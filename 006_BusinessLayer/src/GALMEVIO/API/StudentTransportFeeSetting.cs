/*
 * Loads and saves students' monthly transport fee settings through stored procedures, and wraps
 * every outcome in a ResponseStudentTransportFeeSettingBO instead of letting exceptions escape.
 * Each method reads the connection string from the application-level "Setting" Hashtable, builds
 * an SpParameters set and runs one procedure through CommandExecutor. It then copies either the
 * @Rcode/@Rmessage outputs or a fixed code and message into the response. The save sends the whole
 * list as one table-valued parameter, the route change sends one entry's scalar fields, and the
 * two reads flatten one result table into TransportFeeSettingStudentList rows with one string per
 * month. Instances come from the lazily created _getInstance, and no call depends on an earlier
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using dal;
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;


namespace BusinessLayer.GALMEVIO.API
{
    public class StudentTransportFeeSetting
    {
        /// <summary>
        /// Single shared instance, created on the first read of _getInstance and then kept for the
        /// life of the application domain.
        /// </summary>
        private static StudentTransportFeeSetting objectStudentTransportFeeSetting = null;
        public static StudentTransportFeeSetting _getInstance
        {
            get
            {
                // The instance is created only on the first access; every later read returns that
                // same object.
                if (objectStudentTransportFeeSetting == null)
                {
                    objectStudentTransportFeeSetting = new StudentTransportFeeSetting();
                }
                return objectStudentTransportFeeSetting;
            }
        }

        public ResponseStudentTransportFeeSettingBO SaveStudentTransportFeeSettingList(StudentTransportFeeSettingBO objStudentTransportFeeSettingBO)
        {
            ResponseStudentTransportFeeSettingBO responseObj = new ResponseStudentTransportFeeSettingBO();

            try
            {
                DataSet ds = new DataSet();
                // The connection string comes from the Hashtable stored under "Setting" in
                // application state. If either lookup fails, the exception lands in the catch
                // below and becomes a code "0" response.
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connection = (string)setting["ConnectionString"];

                DataTable dt = new DataTable();
                CommandExecutor objCConn = new CommandExecutor(connection, true);
                DataTable dtStudentCategoryTemp = new DataTable();

                // These four columns form the table-valued parameter. SQL Server matches them to
                // the table type by position, so the order must stay StudentId, MonthId,
                // TransportFeeType, RouteId. Columns added by name alone are string-typed, so each
                // value is held as text until it is sent.
                dtStudentCategoryTemp.Columns.Add("StudentId");
                dtStudentCategoryTemp.Columns.Add("MonthId");
                dtStudentCategoryTemp.Columns.Add("TransportFeeType");
                dtStudentCategoryTemp.Columns.Add("RouteId");

                // One row per list entry: three entries for the same student in months 1, 2 and 3
                // become three rows. An empty list sends an empty table, and a null list throws
                // and is reported through the catch.
                foreach (StudentTransportFeeSettingList obj in objStudentTransportFeeSettingBO.StudentTransportFeeSettingList)
                {
                    dtStudentCategoryTemp.Rows.Add(obj.StudentId, obj.MonthId, obj.TransportFeeType, obj.RouteId);
                }


                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // DbType has no table-valued member, so this parameter goes through AddSQL with
                // SqlDbType.Structured while the scalar ones use Add.
                objSpParameters.AddSQL("@StudentTransportFeeSettingList", SqlDbType.Structured, dtStudentCategoryTemp, ParameterDirection.Input);
                // @BranchId, @TerminalId and @CreatedBy apply to the whole batch, not to
                // individual rows of the table.
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentTransportFeeSettingBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@TerminalId", DbType.Int32, objStudentTransportFeeSettingBO.TerminalId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentTransportFeeSettingBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The initial values only seed the output parameters; the procedure fills
                // @Rmessage and @Rcode, which are read back after execution.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                int dbstatus = objCConn.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveStudentTransportFeeSettingList", objSpParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so the
                // response code and message are never null on this path.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                responseObj.responseCode = responseCode;
                responseObj.responseMessage = responseMessage;
                responseObj.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any failure, from the settings lookup to the procedure call, is reported as code
                // "0" with the exception message and a zero record count.
                responseObj.responseCode = "0";
                responseObj.RecordCount = 0;
                responseObj.responseMessage = ex.Message.ToString();
            }
            return responseObj;
        }

        public List<TransportFeeSettingStudentList> objTransportFeeSettingStudentList { get; set; }
        /// <summary>
        /// Returns the students matching the given class, section, branch and admission number,
        /// each with route details and one value per month. The rows are wrapped in a single
        /// StudentTransportFeeSettingBO inside the response.
        /// </summary>
        public ResponseStudentTransportFeeSettingBO GetStudentTransportFeeSettingRecord(StudentTransportFeeSettingBO objStudentTransportFeeSettingBO)
        {
            // Starts null; every path below assigns a fresh response before returning.
            ResponseStudentTransportFeeSettingBO objResponseStudentInsurance = null;
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connection = (string)setting["ConnectionString"];
                CommandExecutor _cdc = new CommandExecutor(connection, true);
                DataSet ds = new DataSet();
                // Name list passed with the DataSet to ExecuteDataSet; the code below reads the
                // first table by index, not by this name.
                string[] arrytbl = new string[] { "CategoryList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@ClassId", DbType.Int32, objStudentTransportFeeSettingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objStudentTransportFeeSettingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentTransportFeeSettingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@AdmissionNo", DbType.String, objStudentTransportFeeSettingBO.AdmissionNo, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                int DBStatus = _cdc.ExecuteDataSet(CommandType.StoredProcedure, "fee.GetStudentTransportFeeSettingRecord", ds, arrytbl, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<TransportFeeSettingStudentList> objTransportFeeSettingStudentList = new List<TransportFeeSettingStudentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Every column is converted with Convert.ToString, so a NULL cell becomes
                        // an empty string instead of throwing. A column name missing from the
                        // result throws ArgumentException, which is reported through the catch.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The twelve month columns, Apr through Mar, each carry that month's
                            // value as text; a NULL month cell becomes an empty string.
                            objTransportFeeSettingStudentList.Add(new TransportFeeSettingStudentList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                RouteId = Convert.ToString(dr["RouteId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                NewId = Convert.ToString(dr["TerminalId"]),
                                Apr = Convert.ToString(dr["Apr"]),
                                May = Convert.ToString(dr["May"]),
                                Jul = Convert.ToString(dr["Jul"]),
                                Jun = Convert.ToString(dr["Jun"]),
                                Aug = Convert.ToString(dr["Aug"]),
                                Sep = Convert.ToString(dr["Sep"]),
                                Oct = Convert.ToString(dr["Oct"]),
                                Nov = Convert.ToString(dr["Nov"]),
                                Dec = Convert.ToString(dr["Dec"]),
                                Jan = Convert.ToString(dr["Jan"]),
                                Feb = Convert.ToString(dr["Feb"]),
                                Mar = Convert.ToString(dr["Mar"]),
                                TerminalId = Convert.ToString(dr["NewId"])


                            });
                        }
                    }
                    // The response always carries a one-element list whose single BO holds the
                    // student list, even when that list is empty. Callers find the rows inside
                    // that first element.
                    List<StudentTransportFeeSettingBO> objlist = new List<StudentTransportFeeSettingBO>();

                    objlist.Add(new StudentTransportFeeSettingBO()
                    {
                        TransportFeeSettingStudentList = objTransportFeeSettingStudentList

                    });

                    objResponseStudentInsurance = new ResponseStudentTransportFeeSettingBO();
                    objResponseStudentInsurance.responseObject = objlist;
                    // Code and message come from the row count, not from @Rcode. For example, 25
                    // rows give code "1", "Show Record" and RecordCount 25, while zero rows give
                    // code "0", "Record not found" and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponseStudentInsurance.responseCode = "1";
                        objResponseStudentInsurance.responseMessage = "Show Record";
                        objResponseStudentInsurance.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponseStudentInsurance.responseCode = "0";
                        objResponseStudentInsurance.responseMessage = "Record not found";
                        objResponseStudentInsurance.RecordCount = 0;
                    }
                }
                else
                {
                    objResponseStudentInsurance = new ResponseStudentTransportFeeSettingBO();
                    objResponseStudentInsurance.responseCode = "0";
                    objResponseStudentInsurance.responseMessage = "Returning value is null";
                    objResponseStudentInsurance.responseObject = null;
                    return objResponseStudentInsurance;
                }
            }
            catch (Exception ex)
            {
                // Exceptions return code "0" with the exception message and a null responseObject.
                // By contrast, the empty-result path still returns the wrapper list.
                objResponseStudentInsurance = new ResponseStudentTransportFeeSettingBO();
                objResponseStudentInsurance.responseCode = "0";
                objResponseStudentInsurance.responseMessage = ex.Message.ToString();
                objResponseStudentInsurance.responseObject = null;
                return objResponseStudentInsurance;
            }
            return objResponseStudentInsurance;
        }

        /// <summary>
        /// Moves one student to a route and terminal for a from-month to to-month span by calling
        /// Fee.StudentChangeRoute, and returns the procedure's code and message.
        /// </summary>
        public ResponseStudentTransportFeeSettingBO StudentChangeRoute(StudentTransportFeeSettingBO objStudentTransportFeeSettingBO)
        {
            ResponseStudentTransportFeeSettingBO responseObj = new ResponseStudentTransportFeeSettingBO();

            try
            {
                DataSet ds = new DataSet();
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connection = (string)setting["ConnectionString"];

                DataTable dt = new DataTable();
                CommandExecutor objCConn = new CommandExecutor(connection, true);

                // These defaults are what gets sent when the list is empty: every id 0 and an
                // empty description.
                int studentId = 0, routeId = 0, terminalId = 0, fromMonthId = 0, toMonthId = 0;
                string description = "";

                // Each pass overwrites the locals, so only the last list entry reaches the
                // procedure. With entries A then B, B's student, route, terminal, months and
                // description are sent.
                foreach (StudentTransportFeeSettingList objStudentTransportFeeSettingList in objStudentTransportFeeSettingBO.StudentTransportFeeSettingList)
                {
                    studentId = objStudentTransportFeeSettingList.StudentId;
                    routeId = objStudentTransportFeeSettingList.RouteId;
                    terminalId = objStudentTransportFeeSettingList.TerminalId;
                    fromMonthId = objStudentTransportFeeSettingList.FromMonthId;
                    toMonthId = objStudentTransportFeeSettingList.ToMonthId;
                    description = objStudentTransportFeeSettingList.Description;
                }

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentTransportFeeSettingBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, studentId, ParameterDirection.Input);
                objSpParameters.Add("@RouteId", DbType.Int32, routeId, ParameterDirection.Input);
                objSpParameters.Add("@TerminalId", DbType.Int32, terminalId, ParameterDirection.Input);
                objSpParameters.Add("@FromMonthId", DbType.Int32, fromMonthId, ParameterDirection.Input);
                objSpParameters.Add("@ToMonthId", DbType.Int32, toMonthId, ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, description, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentTransportFeeSettingBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                // The outcome is taken from the two output parameters read next, not from the
                // returned status.
                int dbstatus = objCConn.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.StudentChangeRoute", objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                responseObj.responseCode = responseCode;
                responseObj.responseMessage = responseMessage;
                responseObj.responseObject = null;
            }
            catch (Exception ex)
            {
                // Failures map to code "0" and the exception message, in the same way as the save
                // method.
                responseObj.responseCode = "0";
                responseObj.RecordCount = 0;
                responseObj.responseMessage = ex.Message.ToString();
            }
            return responseObj;
        }
        public ResponseStudentTransportFeeSettingBO GetStudentTransportFeeSettingRecordHoly(StudentTransportFeeSettingBO objStudentTransportFeeSettingBO)
        {
            ResponseStudentTransportFeeSettingBO objResponseStudentInsurance = null;
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connection = (string)setting["ConnectionString"];
                CommandExecutor _cdc = new CommandExecutor(connection, true);
                DataSet ds = new DataSet();
                string[] arrytbl = new string[] { "CategoryList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@ClassId", DbType.Int32, objStudentTransportFeeSettingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objStudentTransportFeeSettingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentTransportFeeSettingBO.BranchId, ParameterDirection.Input);
                // @SchoolId is the only input this variant adds to the parameters of the other
                // read.
                spParameters.Add("@SchoolId", DbType.Int32, objStudentTransportFeeSettingBO.SchoolId, ParameterDirection.Input);
                spParameters.Add("@AdmissionNo", DbType.String, objStudentTransportFeeSettingBO.AdmissionNo, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                int DBStatus = _cdc.ExecuteDataSet(CommandType.StoredProcedure, "fee.GetStudentTransportFeeSettingRecordForHoly", ds, arrytbl, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<TransportFeeSettingStudentList> objTransportFeeSettingStudentList = new List<TransportFeeSettingStudentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The mapping matches the other read method except for BranchId, so the
                        // result must include a BranchId column or every call ends in the catch.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objTransportFeeSettingStudentList.Add(new TransportFeeSettingStudentList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                RouteId = Convert.ToString(dr["RouteId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                NewId = Convert.ToString(dr["TerminalId"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                Apr = Convert.ToString(dr["Apr"]),
                                May = Convert.ToString(dr["May"]),
                                Jul = Convert.ToString(dr["Jul"]),
                                Jun = Convert.ToString(dr["Jun"]),
                                Aug = Convert.ToString(dr["Aug"]),
                                Sep = Convert.ToString(dr["Sep"]),
                                Oct = Convert.ToString(dr["Oct"]),
                                Nov = Convert.ToString(dr["Nov"]),
                                Dec = Convert.ToString(dr["Dec"]),
                                Jan = Convert.ToString(dr["Jan"]),
                                Feb = Convert.ToString(dr["Feb"]),
                                Mar = Convert.ToString(dr["Mar"]),
                                TerminalId = Convert.ToString(dr["NewId"])


                            });
                        }
                    }
                    List<StudentTransportFeeSettingBO> objlist = new List<StudentTransportFeeSettingBO>();

                    objlist.Add(new StudentTransportFeeSettingBO()
                    {
                        TransportFeeSettingStudentList = objTransportFeeSettingStudentList

                    });

                    objResponseStudentInsurance = new ResponseStudentTransportFeeSettingBO();
                    objResponseStudentInsurance.responseObject = objlist;
                    // Same rule as the other read: code "1" with the row count when rows exist,
                    // otherwise code "0" with "Record not found" and a zero count.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponseStudentInsurance.responseCode = "1";
                        objResponseStudentInsurance.responseMessage = "Show Record";
                        objResponseStudentInsurance.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponseStudentInsurance.responseCode = "0";
                        objResponseStudentInsurance.responseMessage = "Record not found";
                        objResponseStudentInsurance.RecordCount = 0;
                    }
                }
                else
                {
                    objResponseStudentInsurance = new ResponseStudentTransportFeeSettingBO();
                    objResponseStudentInsurance.responseCode = "0";
                    objResponseStudentInsurance.responseMessage = "Returning value is null";
                    objResponseStudentInsurance.responseObject = null;
                    return objResponseStudentInsurance;
                }
            }
            catch (Exception ex)
            {
                // Exceptions return code "0", the exception message and a null responseObject.
                objResponseStudentInsurance = new ResponseStudentTransportFeeSettingBO();
                objResponseStudentInsurance.responseCode = "0";
                objResponseStudentInsurance.responseMessage = ex.Message.ToString();
                objResponseStudentInsurance.responseObject = null;
                return objResponseStudentInsurance;
            }
            return objResponseStudentInsurance;
        }
    }
}
