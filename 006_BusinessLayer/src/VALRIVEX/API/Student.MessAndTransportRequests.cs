/*
 * Each method here sends a request to a SQL Server stored procedure for student records, and they
 * all follow the same path. Each builds a CommandExecutor from the connection string kept in the
 * application-level "Setting" hashtable, fills an SpParameters set, runs the procedure into a
 * DataSet, and reads the @Rcode and @Rmessage output parameters. Where a result table is expected,
 * its rows are mapped into BO objects inside a ResponseStudent. The methods share no state between
 * calls. Any exception is caught and returned as responseCode "0" with the exception message, so
 * callers must check responseCode instead of relying on exceptions.
 */
namespace BusinessLayer.VALRIVEX.API
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using BusinessLayer.VALRIVEX.BO;
    using BusinessLayer.CommonClass;
    using dal;
    using System.Web;
    using System.Diagnostics;

    public partial class Student : Common
    {
        #region DeactiveStudentRequest
        /// <summary>
        /// Sends a batch of deactivation rows to [dbo].[DeactiveStudentRequest] as one table-valued
        /// parameter and returns only the procedure's output code and message; responseObject is
        /// always null on both the success path and the error path.
        /// </summary>
        public ResponseStudent DeactiveStudentRequest(BO.Student objStudent)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                // The connection string comes from HttpContext.Current, so this only works during
                // an ASP.NET request; with no current context the lookup throws and the catch
                // block returns code "0".
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);                
                DataSet objDS = new DataSet();

                // Columns added by name only are string-typed, so every value, including numeric
                // ids, is stored as text and converted by the server. Rows are added by position,
                // so the column order here must match the order in the Rows.Add call below and the
                // table type the procedure expects.
                DataTable devicetoken = new DataTable();
                devicetoken.Columns.Add("StudentId");
                devicetoken.Columns.Add("Remarks");
                devicetoken.Columns.Add("PendingStatus");
                devicetoken.Columns.Add("BranchId");
                devicetoken.Columns.Add("CreatedBy");
                devicetoken.Columns.Add("Request");

                string[] tables = { "StudentMaster" };
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // One row per DeactivateStudent entry. An empty list sends an empty table. A null
                // list throws in the foreach, and the catch turns that into code "0".
                foreach (var detail in objStudent.DeactivateStudent)
                {
                    devicetoken.Rows.Add(detail.StudentId, detail.Remarks, detail.PendingStatus, detail.BranchId, detail.CreatedBy, detail.Request);
                }

                // Structured marks @DeactivateStudent as a table-valued parameter, so the whole
                // batch reaches the procedure in a single call.
                objSPParameters.AddSQL("@DeactivateStudent", System.Data.SqlDbType.Structured, devicetoken, System.Data.ParameterDirection.Input);
                // The output parameters are only read back after ExecuteDataSet returns, so they
                // must be registered before the call. @Rcode is an Int16, and the Convert.ToString
                // below turns it into the string form used in responseCode.
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The returned rows are not mapped into the response; the result depends only on
                // the two output parameters.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[DeactiveStudentRequest]", objDS, tables, objSPParameters);

                //response
                string responseCode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                // Returns the procedure's code and message as strings; a database-side failure is
                // reported through these values and not through an exception.
                var response = new BO.ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;

                return response;

            }
            catch (Exception ex)
            {
                // Every exception, whether from configuration lookup, parameter building or the
                // database, lands here and becomes responseCode "0" with ex.Message as the text.
                StackTrace trace = new StackTrace();
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion

        /// <summary>
        /// AddGetRequestMeal declares a local variable with this same name, which hides the
        /// property inside that method, so the method never assigns this property.
        /// </summary>
        public List<MealList> objMealList { get; set; }
        #region AddGetRequestMeal
        /// <summary>
        /// Records or lists mess (meal) requests through one procedure. Action chooses the
        /// parameter set: "insert" sends the caller's values, "get" sends only the branch and the
        /// lists, and "getforstaff" also sends CreatedBy. The matched rows come back as MealList
        /// items wrapped in a one-element Student list.
        /// </summary>
        public ResponseStudent AddGetRequestMeal(BO.Student objStudent)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Builds the student table-valued parameter with a running RowNo that starts at 1.
                // For example, students 15 and 22 become rows (15, 1) and (22, 2), so list order
                // is kept as a sequence number.
                DataTable objStudentId = new DataTable();
                objStudentId.Columns.Add("StudentId");
                objStudentId.Columns.Add("RowNo");
                int rowno = 1;

                // A null StudentList throws here, before Action is examined, so even a "get" call
                // needs a non-null list; an empty list is allowed and sends an empty table.
                foreach (var detail in objStudent.StudentList)
                {
                    objStudentId.Rows.Add(detail.StudentId, rowno);
                    rowno++;
                }

                // The months table follows the same pattern with its own counter, so months [4, 5]
                // become (4, 1) and (5, 2), independent of how many students were added.
                DataTable Months = new DataTable();
                Months.Columns.Add("MonthId");
                Months.Columns.Add("RowNo");
                int rowno1 = 1;
                foreach (var detail in objStudent.MonthList)
                {
                    Months.Rows.Add(detail.MonthId, rowno1);
                    rowno1++;
                }

                DataSet objDS = new DataSet();

                string[] tables = { "StudentMaster" };
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent exactly as given, while the branch tests use a lower-cased copy.
                // "Insert" therefore takes the insert branch, but the procedure still receives
                // "Insert". A null Action throws at ToLower, and the catch returns code "0".
                objSPParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                // The insert branch is the only one that passes the caller's feeid, Status,
                // Attachment and Remarks; the other branches send DBNull for these.
                if (objStudent.Action.ToLower() == "insert")
                {
                    objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@StudentList", SqlDbType.Structured, objStudentId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, Months, ParameterDirection.Input);
                    objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                    objSPParameters.Add("@feeid", DbType.Int32, objStudent.feeid, ParameterDirection.Input);
                    objSPParameters.Add("@Status", DbType.String, objStudent.Status, ParameterDirection.Input);
                    objSPParameters.Add("@Attachment", DbType.String, objStudent.Attachment, ParameterDirection.Input);
                    // The client IP address is sent in every branch, so requests are tagged with
                    // it whatever the Action.
                    objSPParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSPParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "get")
                {
                    // The "get" branch sends the branch and both lists but sets CreatedBy to
                    // DBNull, so the procedure receives no user id to filter by.
                    objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@StudentList", SqlDbType.Structured, objStudentId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, Months, ParameterDirection.Input);
                    objSPParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@feeid", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSPParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "getforstaff")
                {
                    // "getforstaff" is the same as "get" except that CreatedBy carries the
                    // caller's value.
                    objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@StudentList", SqlDbType.Structured, objStudentId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, Months, ParameterDirection.Input);
                    objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                    objSPParameters.Add("@feeid", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSPParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The output parameters are added after the branches, so they are present for
                // every Action. An Action matching none of the three branches sends only @Action,
                // @Rcode and @Rmessage.
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[AddGetRequestMeal23Feb2024]", objDS, tables, objSPParameters);

                string responseCode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                // This local list hides the objMealList property; mapped rows go only into the
                // response built below.
                List<MealList> objMealList = new List<MealList>();
                //post logic
                if (objDS != null && objDS.Tables.Count == 1)
                {
                    // Rows are mapped only when the procedure returned exactly one table.
                    // Convert.ToString maps a DBNull column to an empty string, but
                    // Convert.ToInt32 on a DBNull StudentId throws, and the catch then returns
                    // code "0".
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {
                        objMealList.Add(new MealList()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Date = Convert.ToString(dr["Date"]),
                            Status = Convert.ToString(dr["Status"]),
                            monthvalue = Convert.ToString(dr["monthvalue"]),
                            Attachment = Convert.ToString(dr["Attachment"]),
                            Remarks = Convert.ToString(dr["Remarks"])
                        });
                    }
                }
                // The caller receives a single Student whose MealList holds all rows, not one
                // Student per row.
                List<BO.Student> detaillist = new List<BO.Student>();
                detaillist.Add(new BO.Student()
                {
                    MealList = objMealList
                });
                var response = new BO.ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = detaillist;
                // RecordCount reads Tables[0] even when the Tables.Count check above failed. If no
                // table came back, this indexing throws and the catch returns code "0".
                response.RecordCount = objDS.Tables[0].Rows.Count;


                return response;

            }
            catch (Exception ex)
            {
                // A failure here discards any rows already mapped and returns only the message.
                StackTrace trace = new StackTrace();
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion

        /// <summary>
        /// Like objMealList, this property is hidden by the same-named local in
        /// AddGetRequestTransport and is not set by it.
        /// </summary>
        public List<TransportList> objTransportList { get; set; }
        #region AddGetRequestTransport
        /// <summary>
        /// Works like AddGetRequestMeal but for transport requests. Insert sends RouteId instead of
        /// feeid, the result rows also carry RouteName, and they are wrapped as a TransportList.
        /// </summary>
        public ResponseStudent AddGetRequestTransport(BO.Student objStudent)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Student ids are numbered 1, 2, 3 in list order in the RowNo column; a null
                // StudentList throws before the Action branches run.
                DataTable objStudentId = new DataTable();
                objStudentId.Columns.Add("StudentId");
                objStudentId.Columns.Add("RowNo");
                int rowno = 1;
                foreach (var detail in objStudent.StudentList)
                {
                    objStudentId.Rows.Add(detail.StudentId, rowno);
                    rowno++;
                }

                // The months counter starts again at 1 and is independent of the student counter.
                DataTable Months = new DataTable();
                Months.Columns.Add("MonthId");
                Months.Columns.Add("RowNo");
                int rows = 1;
                foreach (var detail in objStudent.MonthList)
                {
                    Months.Rows.Add(detail.MonthId, rows);
                    rows++;
                }

                DataSet objDS = new DataSet();

                string[] tables = { "StudentMaster" };
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                objSPParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                // The insert branch passes RouteId together with the caller's Status, Attachment
                // and Remarks; the two read branches send DBNull for all four.
                if (objStudent.Action.ToLower() == "insert")
                {
                    objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, Months, ParameterDirection.Input);
                    objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                    objSPParameters.Add("@RouteId", DbType.Int32, objStudent.RouteId, ParameterDirection.Input);
                    objSPParameters.Add("@Status", DbType.String, objStudent.Status, ParameterDirection.Input);
                    objSPParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSPParameters.AddSQL("@StudentList", SqlDbType.Structured, objStudentId, ParameterDirection.Input);
                    objSPParameters.Add("@Attachment", DbType.String, objStudent.Attachment, ParameterDirection.Input);
                    objSPParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "get")
                {
                    // The "get" branch sends DBNull for CreatedBy, so the procedure receives no
                    // user id.
                    objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@StudentList", SqlDbType.Structured, objStudentId, ParameterDirection.Input);
                    objSPParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, Months, ParameterDirection.Input);
                    objSPParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@RouteId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "getforstaff")
                {
                    // "getforstaff" differs from "get" only in passing the caller's CreatedBy.
                    objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSPParameters.AddSQL("@StudentList", SqlDbType.Structured, objStudentId, ParameterDirection.Input);
                    objSPParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, Months, ParameterDirection.Input);
                    objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                    objSPParameters.Add("@RouteId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                // These are added for every Action, including an unrecognised one, which reaches
                // the procedure with only @Action among its inputs.
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The DataSet is filled first and the output parameters are read afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[AddGetRequestTransport2]", objDS, tables, objSPParameters);

                string responseCode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                // This local list hides the class property of the same name.
                List<TransportList> objTransportList = new List<TransportList>();
                //post logic
                if (objDS != null && objDS.Tables.Count == 1)
                {
                    // Mapping runs only for exactly one result table; a DBNull StudentId makes
                    // Convert.ToInt32 throw, which ends in the catch with code "0".
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {
                        objTransportList.Add(new TransportList()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Date = Convert.ToString(dr["Date"]),
                            Status = Convert.ToString(dr["Status"]),
                            monthvalue = Convert.ToString(dr["monthvalue"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            RouteName = Convert.ToString(dr["RouteName"]),
                            Attachment = Convert.ToString(dr["Attachment"]),
                        });
                    }
                }
                // One wrapper Student carries every mapped row in its TransportList.
                List<BO.Student> detaillist = new List<BO.Student>();
                detaillist.Add(new BO.Student()
                {
                    TransportList = objTransportList
                });
                var response = new BO.ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = detaillist;
                // RecordCount is the row count of the first table. It is read whether or not the
                // single-table check passed, and it throws when no table was returned.
                response.RecordCount = objDS.Tables[0].Rows.Count;

                return response;

            }
            catch (Exception ex)
            {
                // Returns code "0" and the exception message, with no partial results.
                StackTrace trace = new StackTrace();
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
        /// <summary>
        /// Fetches the students for the mess filtered by Action, class, section, branch and student
        /// id, and maps each row into a full Student. Unlike the request methods, the list itself
        /// is the responseObject and RecordCount is not set.
        /// </summary>
        public ResponseStudent GetStudentListForMess(BO.Student objStudent)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet objDS = new DataSet();

                string[] tables = { "StudentMaster" };
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // All filters are passed as given, and no branch depends on Action here.
                objSPParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objSPParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSPParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The outputs are read right after this call, whether or not rows came back.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.SP_GETStudentListForMess", objDS, tables, objSPParameters);
                // mess studentlist
                string responseCode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                // Stays empty when the procedure returns zero or several tables, so callers then
                // get an empty list with the procedure's code.
                List<BO.Student> objStudentList = new List<BO.Student>();
                //post logic
                if (objDS != null && objDS.Tables.Count == 1)
                {
                    // Several column names differ from the property names, for example
                    // StudentMasterId to StudentId, StateName to State and ParentsAccountNumber to
                    // BankAccountNo. DOB, anniversaryDate and AdmissionDate become null or a
                    // dd-MM-yyyy string. FeeGroupId and ACID fall back to 0 when null, but the
                    // other integer columns such as CityId or TransportId throw on DBNull, and one
                    // such row fails the whole call with code "0".
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {
                        objStudentList.Add(new BO.Student()
                        {
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            TransportId = Convert.ToInt32(dr["TransportId"]),
                            TransportName = Convert.ToString(dr["TransportName"]),
                            TerminalId = Convert.ToInt32(dr["TerminalId"]),
                            TerminalName = Convert.ToString(dr["TerminalName"]),
                            FatherJobName = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dr["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dr["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                            FeeGroupId = dr["FeeGroupId"] == DBNull.Value || dr["FeeGroupId"] == null ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dr["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            ACID = dr["ACID"] == DBNull.Value || dr["ACID"] == null ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
                            HouseName = Convert.ToString(dr["HouseName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            StudentType = Convert.ToString(dr["StudentType"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            AppDownload = Convert.ToString(dr["AppDownload"])
                            ,
                            CbseRegNo = Convert.ToString(dr["CbseRegNo"]),
                            CbseRegNo2 = Convert.ToString(dr["CbseRegNo2"])
                        });
                    }
                }
                // Returns the procedure's code and message together with the mapped students.
                return new BO.ResponseStudent() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #region GetMessStudentStrength
        /// <summary>
        /// Reads per-mess headcounts for a branch and mess: one Student per result row carrying the
        /// mess id and name, with Total, Male and Female converted to strings.
        /// </summary>
        public ResponseStudent GetMessStudentStrength(BO.Student objStudent)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDS = new DataSet();

                string[] tables = { "StudentMaster" };
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId and MessId are the only filters passed to the procedure.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@MessId", DbType.Int32, objStudent.MessId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The strength figures come back as a single result table, read below only if
                // exactly one table is present.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GETStudentStrenth", objDS, tables, objSPParameters);
                string responseCode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                //post logic
                if (objDS != null && objDS.Tables.Count == 1)
                {
                    // The Total column is mapped to Strength; the counts stay strings, so a DBNull
                    // count becomes an empty string instead of throwing.
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {
                        objStudentList.Add(new BO.Student()
                        {
                            MessId = Convert.ToInt32(dr["MessId"]),
                            MessName = Convert.ToString(dr["MessName"]),
                            Strength = Convert.ToString(dr["Total"]),
                            Male = Convert.ToString(dr["Male"]),
                            Female = Convert.ToString(dr["Female"])
                        });
                    }
                }
                // Unlike the request methods, RecordCount is not set here, so callers only have
                // the list length.
                return new BO.ResponseStudent() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
        #region getStudentRequestAll
        /// <summary>
        /// Lists every student request for one branch as flat Student objects, one per row,
        /// including Request, Monthvalue, RouteName and Attachment, and also reports the row count.
        /// </summary>
        public ResponseStudent getStudentRequestAll(BO.Student objStudent)
        {
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDS = new DataSet();

                // The result table is named StudentRequestList here instead of StudentMaster,
                // unlike the other methods.
                string[] tables = { "StudentRequestList" };
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input, so the result covers the whole branch with no
                // student or month filter.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getRequestAll]", objDS, tables, objSPParameters);
                string responseCode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                //post logic
                if (objDS != null && objDS.Tables.Count == 1)
                {
                    // Each row becomes its own Student, unlike AddGetRequestMeal and
                    // AddGetRequestTransport, which wrap all rows in one object. A DBNull
                    // StudentId throws and the catch returns code "0".
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {
                        objStudentList.Add(new BO.Student()
                        {
                            Request = Convert.ToString(dr["Request"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Status = Convert.ToString(dr["Status"]),
                            Monthvalue = Convert.ToString(dr["Monthvalue"]),
                            Date = Convert.ToString(dr["Date"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            RouteName = Convert.ToString(dr["RouteName"]),
                            Attachment = Convert.ToString(dr["Attachment"])
                        });
                    }
                }
                // RecordCount is evaluated in the initializer from Tables[0]. If the procedure
                // returned no table, this throws even though the mapping step was skipped, and the
                // catch returns code "0".
                return new BO.ResponseStudent() { responseCode = responseCode, responseMessage = responseMessage, RecordCount = objDS.Tables[0].Rows.Count, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
    }
}
