/*
 * Part of AdMaster that wraps SQL Server stored procedures for placement job updates,
 * identity-card attendance with follow-up notifications, and the setup and saving of student
 * verification data. Every method reads the connection string from the application-wide "Setting"
 * hashtable, builds an SpParameters set that includes @Rcode and @Rmessage outputs, runs a
 * procedure, and copies that output code and message into a ResponseClass. Returned result sets
 * are mapped row by row into business objects. GetStudentDetailsForVerification sends DOB out as
 * dd-MM-yyyy, and SaveStudentDetailsForVerification parses that same format when it comes back.
 * Every method catches exceptions and reports them as response code "0" with the exception
 * message.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.API;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
	public partial class AdMaster
	{

        /// <summary>
        /// Sends the edited job fields to [Placement].[UpdateJobDetail] and returns the job rows
        /// from its first result set. The response code and message come from the procedure's
        /// outputs unless that result set is empty.
        /// </summary>
        public ResponseClass<PlacementJobs> UpdatePlacementJobDetails(PlacementJobs obj)
        {
            ResponseClass<PlacementJobs> objResponse = new ResponseClass<PlacementJobs>();
            try
            {
                Hashtable hstbl = new Hashtable();
                // The "Setting" hashtable must already be in application state and hold a
                // "ConnectionString" entry. If the entry is missing, the cast or the executor
                // fails, and the catch below turns that into a code "0" response.
                hstbl = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmd = new CommandExecutor((string)hstbl["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Table = { "Jobs" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Id", DbType.Int32, obj.Id, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                parameters.Add("@Title", DbType.String, obj.Title, ParameterDirection.Input);
                parameters.Add("@Description", DbType.String, obj.Description, ParameterDirection.Input);
                parameters.Add("@Qualification", DbType.String, obj.Qualification, ParameterDirection.Input);
                parameters.Add("@Images", DbType.String, obj.Images, ParameterDirection.Input);
                parameters.Add("@Location", DbType.String, obj.Location, ParameterDirection.Input);
                // The client sends WalkInDate as day-month-year with dashes, and it is rewritten
                // as year-month-day for the procedure. Null or empty input is sent as an empty
                // string, not DBNull. Any other format makes ParseExact throw a FormatException,
                // which ends in the outer catch before the database is called.
                parameters.Add("@WalkInDate", DbType.String, string.IsNullOrEmpty(obj.WalkInDate) ? "" : DateTime.ParseExact(obj.WalkInDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd") , ParameterDirection.Input);
                parameters.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                // The caller's IP address is passed along with the edit, and AppAccessId is sent
                // as a string here.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // These outputs are declared with their type only. Their values can be read only
                // after the procedure has run, through GetOutputParamValue.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[Placement].[UpdateJobDetail]", ds, Table, parameters);

                // Rcode is handled as a string everywhere in this class, so callers compare it
                // with text such as "1" or "0", not with a number.
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

                List<PlacementJobs> objMark = new List<PlacementJobs>();
                if (ds != null)
                {
                    // Rows in the first result set mean the update returned the job. With no rows,
                    // the procedure's code and message are replaced by "0" and "Record Not Found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The column names differ from the property names: JobDescription
                            // fills Description and FilePath fills Images. Convert.ToString turns
                            // a DBNull into an empty string, but Convert.ToInt32 and
                            // Convert.ToBoolean throw on DBNull, so a null Id or IsActive sends
                            // the whole call to the catch.
                            objMark.Add(new PlacementJobs()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["JobDescription"]),
                                Images = Convert.ToString(dr["FilePath"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                WalkInDate = Convert.ToString(dr["WalkInDate"]),
                                Location = Convert.ToString(dr["Location"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"])
                            });
                        }
                        // recordCount equals the number of mapped rows, and for an update this is
                        // normally one.
                        objResponse.responseCode = Rcode;
                        objResponse.responseMessage = Rmessage;
                        objResponse.recordCount = objMark.Count;
                        objResponse.responseObject = objMark;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record Not Found";
                        objResponse.recordCount = 0;
                        objResponse.responseObject = null;
                    }
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record Not Found";
                    objResponse.recordCount = 0;
                    objResponse.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // On failure only the code and message are set. responseObject and recordCount
                // keep whatever ResponseClass starts with.
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }    

        /// <summary>
        /// Records an identity-card attendance for one admission number, then tries to send
        /// notifications for it. The response code and message always come from the attendance
        /// procedure. A failure in the notification step is swallowed and does not change them.
        /// </summary>
        public ResponseClass<ICardAttendanceBO> GetSaveICardAttendanceAndSendNotification(ICardAttendanceBO obj)
        {
            ResponseClass<ICardAttendanceBO> objResponse = new ResponseClass<ICardAttendanceBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                var AttendanceConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                string strAttendanceConnectionString = (string)AttendanceConnectionString["ConnectionString"];
                CommandExecutor objCmd = new CommandExecutor(strAttendanceConnectionString, true);
                DataSet ds = new DataSet();              
                // Two result names are given because the notification step reads the second result
                // set, Tables[1], from the attendance procedure.
                string[] Table = { "table 1", "table 2" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                parameters.Add("@Admission", DbType.String, obj.AdmissionNo, ParameterDirection.Input);
                parameters.Add("@UserId", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // CreatedBy from the request is sent as @UserId.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetSaveICardAttendanceByAdmissionNo", ds, Table, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ICardAttendanceBO> objMark = new List<ICardAttendanceBO>();
                objResponse.responseCode = Rcode;
                // responseObject is always an empty list. Callers learn the outcome only from
                // responseCode, responseMessage and, after notifications, recordCount.
                objResponse.responseObject = objMark;
                objResponse.responseMessage = Rmessage;
                // Notifications run only when the procedure reports success ("1") and its second
                // result set has rows. Any other code skips this block, leaving recordCount unset
                // by this method.
                if (Rcode == "1" && ds.Tables.Count > 0 && ds.Tables[1].Rows.Count > 0)
                {
                    DataSet smsNotificatinList = new DataSet();
                    try
                    {                       
                        // A second executor on the same connection string is used for the
                        // follow-up procedure, apart from the one that recorded the attendance.
                        CommandExecutor objCmd1 = new CommandExecutor(strAttendanceConnectionString, true);
                        CommonSMSFunction objCommonSms = new CommonSMSFunction();

                        // The second result set is handed to CommonSMSFunction with fixed channel,
                        // module and template labels for attendance. It returns a DataSet whose
                        // first table describes what was sent.
                        smsNotificatinList = objCommonSms.SendSMSAndNotification(ds.Tables[1], "Primary", "Attendance", "APP", obj.BranchId, "Attendance", "Attendance_List");
                        // recordCount reports how many rows the notification step returned, not
                        // how many attendance rows were saved.
                        objResponse.recordCount = smsNotificatinList.Tables[0].Rows.Count;
                        if(objResponse.recordCount >0)
                        {
                            SpParameters parameters1 = new SpParameters(RdbmsType.SqlServer);                            
                            parameters1.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                            // The first returned table is passed unchanged as the table-valued
                            // parameter @tpMarkAttendanceHistory, so its columns must match the
                            // table type that RALVINEX.UpdateAttendanceSMSandNotificationSetting
                            // expects. @ToDate is sent as null. The outputs of this second call
                            // are never read into the response.
                            parameters1.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, smsNotificatinList.Tables[0], ParameterDirection.Input);                                                     
                            parameters1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                            parameters1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                            objCmd1.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceSMSandNotificationSetting", parameters1);
                        }

                    }
                    catch (Exception)
                    {
                        // Exceptions from sending or from the follow-up update stop here. The
                        // attendance result already placed in objResponse is returned as if
                        // notifications had succeeded.
                        StackTrace st = new StackTrace();
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Loads which student fields and which document types are assigned for verification in a
        /// school branch. The result is one StudentVerificationDTO holding both lists.
        /// </summary>
        public ResponseClass<StudentVerificationDTO> GetStudentColumnsForVerification(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> objResponse = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                hstbl = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmd = new CommandExecutor((string)hstbl["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The first result set lists fields (Id, FieldName, IsAssign), and the second
                // lists document types (CommonMasterValueId, CommonMasterValueName, IsAssign).
                string[] Table = { "Columns List", "Documents List" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);                
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignedStudentVerifiedColumns]", ds, Table, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

                List<StudentVerificationDTO> objMark = new List<StudentVerificationDTO>();
                List<StudentVerificationFieldsList> ColumnsList = new List<StudentVerificationFieldsList>();
                List<StudentVerificationFieldsList> DocumentsList = new List<StudentVerificationFieldsList>();
                if (ds != null)
                {
                    // The two result sets are read independently, so an empty field list still
                    // lets the document list fill, and the reverse. Both lists carry an IsAssign
                    // flag, so unassigned entries are returned too.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ColumnsList.Add(new StudentVerificationFieldsList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Name = Convert.ToString(dr["FieldName"]),
                                IsAssign = Convert.ToBoolean(dr["IsAssign"]),
                            });
                        }
                    }
                    // This reads Tables[1] without checking Tables.Count. If the procedure returns
                    // only one result set, the index throws and the catch answers with code "0".
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            DocumentsList.Add(new StudentVerificationFieldsList()
                            {
                                Id = Convert.ToInt32(dr["CommonMasterValueId"]),
                                Name = Convert.ToString(dr["CommonMasterValueName"]),
                                IsAssign = Convert.ToBoolean(dr["IsAssign"]),
                            });
                        }
                    }
                    // Exactly one wrapper object is added even when both lists are empty, so
                    // callers always get a single element whose lists may be empty.
                    objMark.Add(new StudentVerificationDTO()
                        {
                            ColumnsList = ColumnsList,
                            DocumentsList = DocumentsList
                        });
                }
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                // recordCount is left at 0 even though responseObject holds one element, so
                // callers should look at the lists and not at this count.
                objResponse.recordCount = 0;
                objResponse.responseObject = objMark;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Saves the selected field ids and document type ids for a school through
        /// [dbo].[AssignStudentColumnsForVerification]. The response carries only a code and
        /// message, plus an empty list.
        /// </summary>
        public ResponseClass<StudentVerificationDTO> SaveStudentColumnsForVerification(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> objResponse = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                hstbl = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmd = new CommandExecutor((string)hstbl["ConnectionString"], true);

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);
                // DocumentIds and ColumnsIds are passed through as single strings. Their format is
                // whatever the procedure parses, and nothing is checked here.
                parameters.Add("@DocList", DbType.String, obj.DocumentIds, ParameterDirection.Input);
                parameters.Add("@ColumnsList", DbType.String, obj.ColumnsIds, ParameterDirection.Input);
                // AppAccessId is sent as Int64 here, while UpdatePlacementJobDetails sends it as a
                // string.
                parameters.Add("@AppAccessId", DbType.Int64, obj.AppAccessId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                

                // ExecuteDBQuery runs the procedure without reading any result set. The outputs
                // are the only feedback.
                objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AssignStudentColumnsForVerification]", parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

                List<StudentVerificationDTO> objMark = new List<StudentVerificationDTO>();
                // Only the exact code "1" counts as success. Every other code, including any other
                // non-zero value, becomes "0", and the procedure's own message is replaced by "No
                // Record Found!!!".
                if (objResponse.responseCode == "1")
                {
                    objResponse.responseCode = Rcode;
                    objResponse.recordCount = 0;
                    objResponse.responseObject = objMark;
                    objResponse.responseMessage = Rmessage;                    
                }
                else
                {
                    objResponse.responseObject = objMark;
                    objResponse.responseCode = "0";
                    objResponse.recordCount = 0;
                    objResponse.responseMessage = "No Record Found!!!";
                }
               
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Loads one student's details, the list of columns that may be updated, and the uploaded
        /// documents, and packs them into a single VerifyStudentBO.
        /// </summary>
        public ResponseClass<VerifyStudentBO> GetStudentDetailsForVerification(VerifyStudentBO obj)
        {
            ResponseClass<VerifyStudentBO> objResponse = new ResponseClass<VerifyStudentBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                hstbl = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmd = new CommandExecutor((string)hstbl["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Three result sets are expected in this order: updatable columns, student
                // details, documents. The code reads them by position as Tables[0], Tables[1] and
                // Tables[2].
                string[] Table = { "Columns Verification List", "Student Details", "Documents List" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);                
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);                
                parameters.Add("@StudentId", DbType.Int32, obj.StudentId, ParameterDirection.Input);     
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentListForVerification]", ds, Table, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

                List<VerifyStudentBO> objMark = new List<VerifyStudentBO>();
                List<StudentListForVerify> lstStudentDetailsForVerify = new List<StudentListForVerify>();
                List<DocumentListForVerification> lstDocList = new List<DocumentListForVerification>();
                if (ds != null)
                {
                    // The first result set gates everything. If it has no rows, no VerifyStudentBO
                    // is built and responseObject is an empty list, even though the procedure's
                    // code and message are still returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                // DOB is formatted as dd-MM-yyyy, or set to null when the column
                                // is DBNull. This is the exact format that
                                // SaveStudentDetailsForVerification parses, so a value can be
                                // read, edited and saved back. The other text fields become empty
                                // strings when null.
                                lstStudentDetailsForVerify.Add(new StudentListForVerify()
                                {
                                    StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),                                 
                                    DOB = dr["DOB"] != DBNull.Value && dr["DOB"] != null ? Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy") : null,
                                    AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                    AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                    Pincode = Convert.ToString(dr["Pincode"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    EmailId = Convert.ToString(dr["EmailId"]),
                                    SRNNo = Convert.ToString(dr["SRNNo"]),
                                    AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                    FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),                                   
                                    PermanentEducationNum = Convert.ToString(dr["PermanentEducationNum"]),
                                    ApaarID = Convert.ToString(dr["ApaarID"]),
                                    FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                                    MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                                    BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                    Height = Convert.ToString(dr["Height"]),
                                    Weight = Convert.ToString(dr["Weight"]),
                                    
                                }) ;
                            }
                        }
                        // Document rows keep their own StudentId and Id, and
                        // SaveStudentDetailsForVerification sends both back in the @DocumentList
                        // table.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                lstDocList.Add(new DocumentListForVerification()
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    Id = Convert.ToInt32(dr["Id"]),                                
                                    DocumentTypeId = Convert.ToInt32(dr["DocumentTypeId"]),
                                    UploadDate = Convert.ToString(dr["UploadDate"]),
                                    DocumentPath = Convert.ToString(dr["DocumentPath"]),
                                    DocumentName = Convert.ToString(dr["DocumentName"])
                                });
                            }
                        }

                        // UpdatableColumns comes only from the first row's ColumnsForUpdate value.
                        // Any further rows in that result set are ignored.
                        objMark.Add(new VerifyStudentBO()
                        {
                            UpdatableColumns = Convert.ToString(ds.Tables[0].Rows[0]["ColumnsForUpdate"]),
                            StudentListForVerify = lstStudentDetailsForVerify,
                            DocumentListForVerification = lstDocList
                        });
                    }

                    // When a BO was built, recordCount is 1. Otherwise it is 0.
                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    objResponse.recordCount = objMark.Count;
                    objResponse.responseObject = objMark;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record Not Found";
                    objResponse.recordCount = 0;
                    objResponse.responseObject = objMark;
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Saves the verified student fields and the document list for one student through
        /// [dbo].[SaveStudentListForVerification]. Only the first entry of StudentListForVerify is
        /// used.
        /// </summary>
        public ResponseClass<VerifyStudentBO> SaveStudentDetailsForVerification(VerifyStudentBO obj)
        {
            ResponseClass<VerifyStudentBO> objResponse = new ResponseClass<VerifyStudentBO>();
            try
            {
                // This table becomes the @DocumentList table-valued parameter. SQL Server matches
                // table-valued parameter columns by position, so these five columns must stay in
                // this order to line up with the table type. Columns added by name alone are
                // string-typed, so each value is stored as text and converted by the server.
                DataTable dt = new DataTable();
                dt.Columns.Add("Id");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("DocumentTypeId");
                dt.Columns.Add("DocumentPath");
                dt.Columns.Add("DocumentName");

                // A null DocumentListForVerification throws here, and the catch turns that into
                // code "0". An empty list sends an empty table.
                foreach (DocumentListForVerification obj1 in obj.DocumentListForVerification)
                {
                    dt.Rows.Add(new object[]
                    {
                        obj1.Id, obj1.StudentId, obj1.DocumentTypeId, obj1.DocumentPath, obj1.DocumentName
                    });
                }

                    Hashtable hstbl = new Hashtable();
                    hstbl = (Hashtable)HttpContext.Current.Application["Setting"];
                    CommandExecutor objCmd = new CommandExecutor((string)hstbl["ConnectionString"], true);

                    SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                    // The DataTable is passed as a SQL Server structured parameter through AddSQL
                    // and SqlDbType, not through the DbType overload used for the scalar values.
                    parameters.AddSQL("@DocumentList", SqlDbType.Structured, dt, ParameterDirection.Input);                    
                    parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                    parameters.Add("@StudentMasterId", DbType.Int32, obj.StudentId, ParameterDirection.Input);
                    // StudentListForVerify must contain at least one entry. An empty list makes
                    // this index throw, so nothing is saved and the catch answers with code "0".
                    parameters.Add("@StudentName", DbType.String, obj.StudentListForVerify[0].StudentName, ParameterDirection.Input);
                    parameters.Add("@FatherName", DbType.String, obj.StudentListForVerify[0].FatherName, ParameterDirection.Input);
                    parameters.Add("@MotherName", DbType.String, obj.StudentListForVerify[0].MotherName, ParameterDirection.Input);
                    parameters.Add("@AddressLine1", DbType.String, obj.StudentListForVerify[0].AddressLine1, ParameterDirection.Input);
                    parameters.Add("@AddressLine2", DbType.String, obj.StudentListForVerify[0].AddressLine2, ParameterDirection.Input);
                    parameters.Add("@Pincode", DbType.String, obj.StudentListForVerify[0].Pincode, ParameterDirection.Input);
                    parameters.Add("@MobileNo1", DbType.String, obj.StudentListForVerify[0].MobileNo1, ParameterDirection.Input);
                    parameters.Add("@MobileNo2", DbType.String, obj.StudentListForVerify[0].MobileNo2, ParameterDirection.Input);
                    parameters.Add("@EmailId", DbType.String, obj.StudentListForVerify[0].EmailId, ParameterDirection.Input);
                    // DOB must arrive as dd-MM-yyyy, the form GetStudentDetailsForVerification
                    // produces, and it is sent as yyyy-MM-dd. Any other format throws in
                    // ParseExact before the procedure runs.
                    if (!string.IsNullOrEmpty(obj.StudentListForVerify[0].DOB))
                    {
                        DateTime dob = DateTime.ParseExact(obj.StudentListForVerify[0].DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        parameters.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty DOB is sent as DBNull, while an empty WalkInDate in
                        // UpdatePlacementJobDetails is sent as an empty string.
                        parameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    parameters.Add("@SRNNo", DbType.String, obj.StudentListForVerify[0].SRNNo, ParameterDirection.Input);
                    parameters.Add("@AadharNumber", DbType.String, obj.StudentListForVerify[0].AadharNumber, ParameterDirection.Input);
                    parameters.Add("@FamilyIdNo", DbType.String, obj.StudentListForVerify[0].FamilyIdNo, ParameterDirection.Input);
                    parameters.Add("@PermanentEducationNum", DbType.String, obj.StudentListForVerify[0].PermanentEducationNum, ParameterDirection.Input);
                    parameters.Add("@ApaarID", DbType.String, obj.StudentListForVerify[0].ApaarID, ParameterDirection.Input);
                    parameters.Add("@FatherAadharNo", DbType.String, obj.StudentListForVerify[0].FatherAadharNo, ParameterDirection.Input);
                    parameters.Add("@MotherAadharNo", DbType.String, obj.StudentListForVerify[0].MotherAadharNo, ParameterDirection.Input);
                    parameters.Add("@BloodGroup", DbType.String, obj.StudentListForVerify[0].BloodGroup, ParameterDirection.Input);
                    parameters.Add("@Weight", DbType.String, obj.StudentListForVerify[0].Weight, ParameterDirection.Input);
                    parameters.Add("@Height", DbType.String, obj.StudentListForVerify[0].Height, ParameterDirection.Input);
   
                    parameters.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                    // The save runs as a non-query, so only the output code and message report the
                    // result.
                    objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveStudentListForVerification]", parameters);

                    string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                    List<VerifyStudentBO> objMark = new List<VerifyStudentBO>();
                        // The procedure's code and message are passed through unchanged, with no
                        // success or failure branch, and responseObject is always an empty list.
                        objResponse.responseCode = Rcode;
                        objResponse.responseMessage = Rmessage;
                        objResponse.recordCount = 0;
                        objResponse.responseObject = objMark;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

    }
}
