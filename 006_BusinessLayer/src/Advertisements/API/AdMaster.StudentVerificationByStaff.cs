/*
 * Calls SQL Server stored procedures for staff verification of student records and for the
 * per-school setup that feeds it, and turns each result into a ResponseClass. Every method reads
 * the connection string from the "Setting" hashtable in the web application state, builds an
 * SpParameters set for one procedure, runs it through CommandExecutor, and copies the procedure's
 * @Rcode and @Rmessage output values into the response. The two read methods map numbered result
 * sets into lists by position. The three write methods return an empty list and rely on the
 * response code alone. Every method catches any exception and reports it as code "0" with the
 * exception text, so callers see failures only through responseCode.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using dal;
using System.Web;
namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {
        /// <summary>
        /// Returns at most one VerifyStudentBO, which pairs the student's stored details and
        /// documents (result sets 1 and 2) with the pending new details and documents (result sets
        /// 3 and 4). The updatable-column list comes from result set 0. If result set 0 has no
        /// rows, the other sets are not read and the list stays empty, but the procedure's code and
        /// message are still returned.
        /// </summary>
        public ResponseClass<VerifyStudentBO> GetStudentDetailsForVerificationByStaff(VerifyStudentBO obj)
        {
            ResponseClass<VerifyStudentBO> responseobj = new ResponseClass<VerifyStudentBO>();
            try
            {
                Hashtable hs;
                // HttpContext.Current is null outside a request thread, and the cast yields null
                // if "Setting" was never stored. Either case throws at the next line, and the
                // catch below reports it as code "0".
                hs = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionstring = ((string)hs["ConnectionString"]);
                CommandExecutor ce = new CommandExecutor(connectionstring, true);
                DataSet ds = new DataSet();
                // The names are given to the result sets in the order the procedure returns them.
                // The code below reads them by index, not by name, so the procedure must return
                // them in exactly this order: columns, old details, old documents, new details,
                // new documents.
                string[] tables =
                {
                    "Columns Verification List",
                    "Student Old Details",
                    "Old Documents List",
                    "Student New Details",
                    "New Documents List",
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, obj.StudentId, ParameterDirection.Input);
                // The output parameters start with placeholder values ("" and 0); their real
                // values are read only after the procedure has run.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentListForVerificationByStaff]", ds, tables, parameters);
                // Convert.ToString turns a null or DBNull output into "", so a procedure that
                // never sets @Rcode yields an empty code rather than an exception.
                string respcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseobj.responseMessage = respmsg;
                responseobj.responseCode = respcode;
                List<VerifyStudentBO> list = new List<VerifyStudentBO>();
                List<StudentListForVerify> OldStudentDetails = new List<StudentListForVerify>();
                List<StudentListForVerify> NewStudentDetails = new List<StudentListForVerify>();
                List<DocumentListForVerification> OldDocuments = new List<DocumentListForVerification>();
                List<DocumentListForVerification> NewDocuments = new List<DocumentListForVerification>();
                if (ds != null)
                {
                    // Indexing a table that the procedure did not return throws
                    // IndexOutOfRangeException, which ends in the catch with code "0". Tables 1 to
                    // 4 are read only when table 0 has a row.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            // Each stored-details row becomes one StudentListForVerify. Its
                            // StudentMasterId column feeds StudentId, and Convert.ToInt32 throws
                            // if that column is DBNull.
                            foreach (DataRow drw in ds.Tables[1].Rows)
                            {
                                OldStudentDetails.Add(new StudentListForVerify()
                                {
                                    StudentId = Convert.ToInt32(drw["StudentMasterId"]),
                                    StudentName = Convert.ToString(drw["StudentName"]),
                                    DOB = drw["DOB"] != DBNull.Value && drw["DOB"] != null ? Convert.ToDateTime(drw["DOB"]).ToString("dd-MM-yyyy") : null,
                                    AddressLine1 = Convert.ToString(drw["AddressLine1"]),
                                    AddressLine2 = Convert.ToString(drw["AddressLine2"]),
                                    Pincode = Convert.ToString(drw["Pincode"]),
                                    MobileNo1 = Convert.ToString(drw["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(drw["MobileNo2"]),
                                    FatherName = Convert.ToString(drw["FatherName"]),
                                    MotherName = Convert.ToString(drw["MotherName"]),
                                    EmailId = Convert.ToString(drw["EmailId"]),
                                    SRNNo = Convert.ToString(drw["SRNNo"]),
                                    AadharNumber = Convert.ToString(drw["AadharNumber"]),
                                    FamilyIdNo = Convert.ToString(drw["FamilyIdNo"]),
                                    PermanentEducationNum = Convert.ToString(drw["PermanentEducationNum"]),
                                    ApaarID = Convert.ToString(drw["ApaarID"]),
                                    FatherAadharNo = Convert.ToString(drw["FatherAadharNo"]),
                                    MotherAadharNo = Convert.ToString(drw["MotherAadharNo"]),
                                    BloodGroup = Convert.ToString(drw["BloodGroup"]),
                                    Height = Convert.ToString(drw["Height"]),
                                    Weight = Convert.ToString(drw["Weight"])
                                });
                            }
                        }
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            // UploadDate goes through Convert.ToString, so a date column is
                            // rendered in the current culture's format, not a fixed one. A NULL in
                            // StudentId, Id or DocumentTypeId makes Convert.ToInt32 throw.
                            foreach (DataRow drw in ds.Tables[2].Rows)
                            {
                                OldDocuments.Add(new DocumentListForVerification()
                                {
                                    StudentId = Convert.ToInt32(drw["StudentId"]),
                                    Id = Convert.ToInt32(drw["Id"]),
                                    DocumentTypeId = Convert.ToInt32(drw["DocumentTypeId"]),
                                    UploadDate = Convert.ToString(drw["UploadDate"]),
                                    DocumentPath = Convert.ToString(drw["DocumentPath"]),
                                    DocumentName = Convert.ToString(drw["DocumentName"]),
                                });
                            }
                        }

                        // The pending details use the same column names and conversions as result
                        // set 1. A change to one mapping needs the same change to the other, or
                        // the old and new lists will no longer line up field by field.
                        if (ds.Tables[3].Rows.Count > 0)
                        {
                            foreach (DataRow drw in ds.Tables[3].Rows)
                            {
                                NewStudentDetails.Add(new StudentListForVerify()
                                {
                                    StudentId = Convert.ToInt32(drw["StudentMasterId"]),
                                    StudentName = Convert.ToString(drw["StudentName"]),
                                    DOB = drw["DOB"] != DBNull.Value && drw["DOB"] != null ? Convert.ToDateTime(drw["DOB"]).ToString("dd-MM-yyyy") : null,
                                    AddressLine1 = Convert.ToString(drw["AddressLine1"]),
                                    AddressLine2 = Convert.ToString(drw["AddressLine2"]),
                                    Pincode = Convert.ToString(drw["Pincode"]),
                                    MobileNo1 = Convert.ToString(drw["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(drw["MobileNo2"]),
                                    FatherName = Convert.ToString(drw["FatherName"]),
                                    MotherName = Convert.ToString(drw["MotherName"]),
                                    EmailId = Convert.ToString(drw["EmailId"]),
                                    SRNNo = Convert.ToString(drw["SRNNo"]),
                                    AadharNumber = Convert.ToString(drw["AadharNumber"]),
                                    FamilyIdNo = Convert.ToString(drw["FamilyIdNo"]),
                                    PermanentEducationNum = Convert.ToString(drw["PermanentEducationNum"]),
                                    ApaarID = Convert.ToString(drw["ApaarID"]),
                                    FatherAadharNo = Convert.ToString(drw["FatherAadharNo"]),
                                    MotherAadharNo = Convert.ToString(drw["MotherAadharNo"]),
                                    BloodGroup = Convert.ToString(drw["BloodGroup"]),
                                    Height = Convert.ToString(drw["Height"]),
                                    Weight = Convert.ToString(drw["Weight"])
                                });
                            }
                        }
                        if (ds.Tables[4].Rows.Count > 0)
                        {
                            foreach (DataRow drw in ds.Tables[4].Rows)
                            {
                                // The pending documents use the same mapping as result set 2,
                                // including the culture-formatted UploadDate.
                                NewDocuments.Add(new DocumentListForVerification()
                                {
                                    StudentId = Convert.ToInt32(drw["StudentId"]),
                                    Id = Convert.ToInt32(drw["Id"]),
                                    DocumentTypeId = Convert.ToInt32(drw["DocumentTypeId"]),
                                    UploadDate = Convert.ToString(drw["UploadDate"]),
                                    DocumentPath = Convert.ToString(drw["DocumentPath"]),
                                    DocumentName = Convert.ToString(drw["DocumentName"]),
                                });
                            }
                        }
                        // Only the first row of table 0 is read for ColumnsForUpdate; any further
                        // rows are ignored. The four lists may each be empty if their result set
                        // had no rows.
                        list.Add(new VerifyStudentBO()
                        {
                            UpdatableColumns = Convert.ToString(ds.Tables[0].Rows[0]["ColumnsForUpdate"]),
                            StudentListForVerify = OldStudentDetails,
                            DocumentListForVerification = OldDocuments,
                            NewStudentListForVerify = NewStudentDetails,
                            NewDocumentListForVerification = NewDocuments,
                        });
                    }
                    responseobj.responseCode = respcode;
                    responseobj.responseMessage = respmsg;
                    // This is 1 when table 0 had a row and 0 otherwise.
                    responseobj.recordCount = list.Count;
                    responseobj.responseObject = list;
                }
                else
                {
                    responseobj.responseCode = "0";
                    responseobj.responseMessage = "Record Not Found";
                    responseobj.recordCount = 0;
                    responseobj.responseObject = list;
                }
            }
            catch (Exception er)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // On any exception the code becomes "0" and the message becomes the exception
                // text. recordCount and responseObject are not set here, so they keep whatever
                // ResponseClass gives them on construction.
                responseobj.responseCode = "0";
                responseobj.responseMessage = er.Message;
            }
            return responseobj;
        }

        /// <summary>
        /// Sends the staff-reviewed student record to the save procedure. Documents go in as a
        /// table-valued parameter, and each detail field is taken from the first
        /// StudentListForVerify entry. obj.DocumentListForVerification must not be null, and
        /// StudentListForVerify must hold at least one entry, or the call throws and returns code
        /// "0". Only element 0 is used, and the New* lists are not sent.
        /// </summary>
        public ResponseClass<VerifyStudentBO> SaveStudentDetailsAfterVerificationByStaff(VerifyStudentBO obj)
        {
            ResponseClass<VerifyStudentBO> responseobj = new ResponseClass<VerifyStudentBO>();
            try
            {
                // The columns are added without a type, so every value is held as a string. SQL
                // Server converts the values to the table type's columns, which are matched by
                // position, so this column order must match the table type's declared order.
                // UploadDate is not sent.
                DataTable docList = new DataTable();
                docList.Columns.Add("Id");
                docList.Columns.Add("StudentId");
                docList.Columns.Add("DocumentTypeId");
                docList.Columns.Add("DocumentPath");
                docList.Columns.Add("DocumentName");
                // An empty document list produces an empty table, which is still passed as
                // @DocumentList.
                foreach (var row in obj.DocumentListForVerification)
                {
                    docList.Rows.Add(
                    ((object)row.Id),
                    ((object)row.StudentId),
                    ((object)row.DocumentTypeId),
                    ((object)row.DocumentPath),
                    ((object)row.DocumentName)
                    );
                }
                Hashtable hs;
                hs = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionstring = ((string)hs["ConnectionString"]);
                CommandExecutor ce = new CommandExecutor(connectionstring, true);
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // The parameter uses AddSQL with SqlDbType.Structured because DbType has no
                // table-valued member.
                parameters.AddSQL("@DocumentList", SqlDbType.Structured, docList, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentMasterId", DbType.Int32, obj.StudentId, ParameterDirection.Input);
                // Here and in the lines that follow, a null or empty string is sent as DBNull, so
                // the procedure receives NULL rather than "". A string of only spaces is not empty
                // and is passed through unchanged.
                parameters.Add("@StudentName", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].StudentName) ? (object)obj.StudentListForVerify[0].StudentName : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@FatherName", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].FatherName) ? (object)obj.StudentListForVerify[0].FatherName : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@MotherName", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].MotherName) ? (object)obj.StudentListForVerify[0].MotherName : DBNull.Value, ParameterDirection.Input);
                parameters.Add("@AddressLine1", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].AddressLine1) ? (object)obj.StudentListForVerify[0].AddressLine1 : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@AddressLine2", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].AddressLine2) ? (object)obj.StudentListForVerify[0].AddressLine2 : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@Pincode", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].Pincode) ? (object)obj.StudentListForVerify[0].Pincode : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@MobileNo1", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].MobileNo1) ? (object)obj.StudentListForVerify[0].MobileNo1 : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@MobileNo2", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].MobileNo2) ? (object)obj.StudentListForVerify[0].MobileNo2 : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@EmailId", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].EmailId) ? (object)obj.StudentListForVerify[0].EmailId : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@SRNNo", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].SRNNo) ? (object)obj.StudentListForVerify[0].SRNNo : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@AadharNumber", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].AadharNumber) ? (object)obj.StudentListForVerify[0].AadharNumber : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@FamilyIdNo", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].FamilyIdNo) ? (object)obj.StudentListForVerify[0].FamilyIdNo : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@PermanentEducationNum", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].PermanentEducationNum) ? (object)obj.StudentListForVerify[0].PermanentEducationNum : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@ApaarID", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].ApaarID) ? (object)obj.StudentListForVerify[0].ApaarID : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@FatherAadharNo", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].FatherAadharNo) ? (object)obj.StudentListForVerify[0].FatherAadharNo : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@MotherAadharNo", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].MotherAadharNo) ? (object)obj.StudentListForVerify[0].MotherAadharNo : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@BloodGroup", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].BloodGroup) ? (object)obj.StudentListForVerify[0].BloodGroup : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@Weight", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].Weight) ? (object)obj.StudentListForVerify[0].Weight : (object)DBNull.Value, ParameterDirection.Input);
                parameters.Add("@Height", DbType.String, !string.IsNullOrEmpty(obj.StudentListForVerify[0].Height) ? (object)obj.StudentListForVerify[0].Height : (object)DBNull.Value, ParameterDirection.Input);

                // DOB arrives in format dd-MM-yyyy and is passed on as yyyy-MM-dd
                if (!string.IsNullOrEmpty(obj.StudentListForVerify[0].DOB))
                {
                    // ParseExact accepts only the dd-MM-yyyy form that
                    // GetStudentDetailsForVerificationByStaff produces. For example, "07-03-2010"
                    // is sent as "2010-03-07", while "2010-03-07" throws FormatException and the
                    // whole save returns code "0" without calling the procedure.
                    DateTime formattedDob = System.DateTime.ParseExact(obj.StudentListForVerify[0].DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@DOB", DbType.String, formattedDob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An empty DOB is sent as NULL, like the other text fields.
                    parameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                parameters.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                // The value from CommonMethods.GetIPAddress is passed through as @IPAddress
                // without any checks here.
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDBQuery reads no result sets, so the procedure's outcome is known only
                // from @Rcode and @Rmessage.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveStudentListAfterVerificationByStaff]", parameters);
                string respcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The response always has an empty list and a count of 0, whatever the procedure
                // did, so callers must judge success by responseCode.
                List<VerifyStudentBO> list = new List<VerifyStudentBO>();
                responseobj.responseCode = respcode;
                responseobj.responseMessage = respmsg;
                responseobj.recordCount = 0;
                responseobj.responseObject = list;
            }
            catch (Exception er)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                responseobj.responseCode = "0";
                responseobj.responseMessage = er.Message;
            }
            return responseobj;
        }

        /// <summary>
        /// Runs UpdateStudentStatusForVerification for one student in one branch, recording
        /// CreatedBy and the caller's IP address. Which status is set, and when it may change, is
        /// decided inside the procedure. The response carries only its code and message.
        /// </summary>
        public ResponseClass<VerifyStudentBO> UnlockStudentStatusForVerification(VerifyStudentBO obj)
        {
            ResponseClass<VerifyStudentBO> responseobj = new ResponseClass<VerifyStudentBO>();
            try
            {
                Hashtable hs;
                hs = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionstring = ((string)hs["ConnectionString"]);
                CommandExecutor ce = new CommandExecutor(connectionstring, true);
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentMasterId", DbType.Int32, obj.StudentId, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // No result sets are read; an empty list with a count of 0 is returned, as in the
                // save method.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[UpdateStudentStatusForVerification]", parameters);
                string respcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<VerifyStudentBO> list = new List<VerifyStudentBO>();
                responseobj.responseCode = respcode;
                responseobj.responseMessage = respmsg;
                responseobj.recordCount = 0;
                responseobj.responseObject = list;
            }
            catch (Exception er)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                responseobj.responseCode = "0";
                responseobj.responseMessage = er.Message;
            }
            return responseobj;
        }
        /// <summary>
        /// Reads, for one school and Action, the verifiable columns and document types with their
        /// IsAssign flags. Both are mapped into StudentVerificationFieldsList so that one type can
        /// serve both lists. A single StudentVerificationDTO holding the two lists is returned,
        /// even when both lists are empty.
        /// </summary>
        public ResponseClass<StudentVerificationDTO> GetStaffColumnsForVerification(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> responseobj = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable hs;
                hs = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionstring = ((string)hs["ConnectionString"]);
                CommandExecutor ce = new CommandExecutor(connectionstring, true);

                DataSet ds = new DataSet();
                // Index 0 must be the columns result set and index 1 the documents result set,
                // because the code below reads them by position.
                string[] tables =
                {
                    "Columns List",
                    "Documents List"
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);                
                // The output parameters are bound by name, so their order relative to the other
                // parameters does not matter here.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignedStaffVerifiedColumns]", ds, tables, parameters);
                string respcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseobj.responseMessage = respmsg;
                responseobj.responseCode = respcode;
                List<StudentVerificationDTO> list = new List<StudentVerificationDTO>();
                
                List<StudentVerificationFieldsList> ColumnsList = new List<StudentVerificationFieldsList>();
                List<StudentVerificationFieldsList> DocumentsList = new List<StudentVerificationFieldsList>();
                if (ds != null)
                {
                    // Indexing Tables[1] below still throws if the procedure returned only one
                    // result set, even when table 0 had rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                       
                        foreach (DataRow drw in ds.Tables[0].Rows)
                        {
                            ColumnsList.Add(new StudentVerificationFieldsList()
                            {
                                Id = Convert.ToInt32(drw["Id"]),
                                Name = Convert.ToString(drw["DisplayFieldName"]),
                                IsAssign = Convert.ToBoolean(drw["IsAssign"]),
                            });
                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drw in ds.Tables[1].Rows)
                        {
                            DocumentsList.Add(new StudentVerificationFieldsList()
                            {
                                Id = Convert.ToInt32(drw["CommonMasterValueId"]),
                                Name = Convert.ToString(drw["CommonMasterValueName"]),
                                IsAssign = Convert.ToBoolean(drw["IsAssign"]),
                            });
                        }
                    }
                    // Exactly one DTO is added whenever the DataSet exists, so callers get one
                    // element even if both lists are empty.
                    list.Add(new StudentVerificationDTO()
                    {
                        ColumnsList = ColumnsList,
                        DocumentsList = DocumentsList
                    });
                }
                responseobj.responseCode = respcode;
                responseobj.responseMessage = respmsg;
                // recordCount stays 0 even when the lists hold rows, so callers must read the
                // lists themselves rather than rely on the count.
                responseobj.recordCount = 0;
                responseobj.responseObject = list;
            }
            catch (Exception er)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                responseobj.responseCode = "0";
                responseobj.responseMessage = er.Message;
            }
            return responseobj;
        }

        public ResponseClass<StudentVerificationDTO> SaveStaffColumnsForVerification(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> responseobj = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable hs;
                hs = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionstring = ((string)hs["ConnectionString"]);
                CommandExecutor ce = new CommandExecutor(connectionstring, true);
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);
                parameters.Add("@DocList", DbType.String, obj.DocumentIds, ParameterDirection.Input);
                parameters.Add("@ColumnsList", DbType.String, obj.ColumnsIds, ParameterDirection.Input);
                parameters.Add("@AppAccessId", DbType.Int64, obj.AppAccessId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // As with the other write calls, only @Rcode and @Rmessage are read back.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AssignStaffColumnsForVerification]", parameters);
                string respcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseobj.responseMessage = respmsg;
                responseobj.responseCode = respcode;
                List<StudentVerificationDTO> list = new List<StudentVerificationDTO>();
                // The check compares the string form of the Int16 output, so a returned 1 becomes
                // "1". Only this value keeps the procedure's own message. Any other code, such as
                // 2 or an unset "", is replaced with "0" and a fixed message, and the procedure's
                // message is dropped.
                if (responseobj.responseCode == "1")
                {
                    responseobj.responseCode = respcode;
                    responseobj.recordCount = 0;
                    responseobj.responseObject = list;
                    responseobj.responseMessage = respmsg;
                }
                else
                {
                    // The failure response still carries an empty list and a count of 0, the same
                    // shape as a success.
                    responseobj.responseObject = list;
                    responseobj.responseCode = "0";
                    responseobj.recordCount = 0;
                    responseobj.responseMessage = "No Record Found!!!";
                }
            }
            catch (Exception er)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Exceptions end up with the same "0" code as a procedure failure; only the
                // message tells the two apart.
                responseobj.responseCode = "0";
                responseobj.responseMessage = er.Message;
            }
            return responseobj;
        }
    }
}
