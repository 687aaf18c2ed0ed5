/*
 * Four methods move staff verification data between callers and SQL Server stored procedures, as
 * two pairs: a front-end pair that reads a staff member's details, documents and the editable
 * columns and document types, then saves the edits, and a back-end pair that reads old and new
 * versions side by side and saves the admin's result. Each method builds its own CommandExecutor
 * from the connection string in the application-level "Setting" hashtable, fills SpParameters,
 * runs one procedure and copies the @Rcode and @Rmessage outputs into a ResponseClass. Reads turn
 * result sets into VerifyStaffBO lists, while saves turn the document list into a table-valued
 * parameter and take scalar fields from the first StaffListForVerify entry. Dates go to callers as
 * dd-MM-yyyy and back to the database as yyyy-MM-dd. No method throws: any exception ends in
 * response code "0" with the exception message.
 */
namespace BusinessLayer.Advertisements.API
    {
        using System;
        using System.Collections;
        using System.Collections.Generic;
        using System.Data;
        using System.Diagnostics;
        using System.Linq;
        using System.Web;
        using BusinessLayer.Advertisements.BO;
        using BusinessLayer.CommonClass;
        using dal;
        using Newtonsoft.Json;

        public partial class AdMaster
        {
            #region Front End

            /// <summary>
            /// Reads one staff member's details for editing on the staff side. The four result sets
            /// are read by position: 0 gives the editable column list, 1 the editable document type
            /// ids, 2 the staff rows and 3 the uploaded documents. The response holds at most one
            /// VerifyStaffBO, built only when result set 0 has a row, so recordCount is 0 or 1.
            /// </summary>
            public ResponseClass<VerifyStaffBO> GetStaffDetailsForVerification(VerifyStaffBO obj)
            {
                ResponseClass<VerifyStaffBO> response = new ResponseClass<VerifyStaffBO>();
                try
                {
                    Hashtable hshtbl = new Hashtable();
                    // The connection string comes from a Hashtable kept in application state under
                    // "Setting". Without a current HTTP context or that entry, this cast chain
                    // throws and the catch block returns code "0".
                    CommandExecutor cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    DataSet ds = new DataSet();
                    // These names label the returned result sets in order. The code below still
                    // reads tables by index, so the procedure must return them in this order.
                    string[] tableNames = new[] { "Columns Verification List", "Document Verification List", "Staff Details", "Documents Details" };
                    SpParameters par = new SpParameters(RdbmsType.SqlServer);
                    // @Action is passed through as given; GetStaffListForVerification decides what
                    // it selects.
                    par.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                    par.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                    par.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                    par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    // ExecuteDataSet fills ds with the procedure's result sets under the names
                    // above. The output parameters are read only after it returns.
                    cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffListForVerification]", ds, tableNames, par);
                    // @Rcode is an Int16 output turned into text, so a procedure code of 1 reaches
                    // the caller as "1".
                    var statusCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                    var statusMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                    response.responseMessage = statusMsg;
                    response.responseCode = statusCode;
                    // getDetailForVerify ends with at most one entry. The two child lists are
                    // filled first and then attached to it.
                    List<VerifyStaffBO> getDetailForVerify = new List<VerifyStaffBO>();
                    List<StaffListForVerify> staffListForVerify = new List<StaffListForVerify>();
                    List<StaffDocumentListForVerification> staffDocumentListForVerification = new List<StaffDocumentListForVerification>();

                    if (ds != null)
                    {
                        /// Adding StaffList
                        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[2].Rows.Count > 0)
                        {
                            // Staff rows are mapped only when both the column list (table 0) and
                            // the staff table (table 2) have rows. If no columns are editable, the
                            // staff list stays empty even when table 2 has data.
                            foreach (DataRow item in ds.Tables[2].Rows)
                            {
                                // DOB is reformatted to dd-MM-yyyy, so a stored 1990-03-07 becomes
                                // "07-03-1990", the exact format the save methods parse back. A
                                // DBNull date becomes null, while other text fields turn DBNull
                                // into an empty string through Convert.ToString.
                                staffListForVerify.Add(new StaffListForVerify
                                {
                                    StaffId = Convert.ToInt32(item["StaffMasterId"]),
                                    StaffName = Convert.ToString(item["StaffName"]),
                                    FatherName = Convert.ToString(item["FatherName"]),
                                    MotherName = Convert.ToString(item["MotherName"]),
                                    HusbandName = Convert.ToString(item["HusbandName"]),
                                    DOB = (item["DOB"] != DBNull.Value && item["DOB"] != null) ? Convert.ToDateTime(item["DOB"]).ToString("dd-MM-yyyy") : null,
                                    MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                    EmergencyMobileNo = Convert.ToString(item["EmergencyMobileNo"]),
                                    AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                    EmailId = Convert.ToString(item["EmailId"]),
                                    AadharNo = Convert.ToString(item["AadharNo"]),
                                    PanNo = Convert.ToString(item["PanNo"]),
                                    BloodGroup = Convert.ToString(item["BloodGroup"]),
                                    Qualification = Convert.ToString(item["Qualification"]),
                                });
                            }
                        }


                        //Adding documenst
                        if (ds.Tables[1].Rows.Count > 0 && ds.Tables[3].Rows.Count > 0)
                        {
                            // Documents pass the same kind of gate: table 3 is read only when
                            // table 1 lists at least one editable document type.
                            foreach (DataRow item in ds.Tables[3].Rows)
                            {
                                // Here UploadDate comes from the CreatedOn column and CreatedBy is
                                // filled, while the admin read takes UploadDate from an UploadDate
                                // column and leaves CreatedBy unset. Convert.ToInt32 on a DBNull
                                // id, type or creator throws InvalidCastException, which ends in
                                // the catch block.
                                staffDocumentListForVerification.Add(new StaffDocumentListForVerification
                                {
                                    StaffId = Convert.ToInt32(item["StaffMasterId"]),
                                    Id = Convert.ToInt32(item["Id"]),
                                    DocumentTypeId = Convert.ToInt32(item["DocumentTypeId"]),
                                    UploadDate = Convert.ToString(item["CreatedOn"]),
                                    CreatedBy = Convert.ToInt32(item["CreatedBy"]),
                                    DocumentPath = Convert.ToString(item["DocumentPath"]),
                                    DocumentName = Convert.ToString(item["DocumentName"])
                                });
                            }
                        }


                        // Only the first row of table 0 is used, and ColumnsForUpdate is passed on
                        // as a raw string.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // DocumentsForUpdate is split on commas with empty entries dropped,
                            // and each piece is parsed as int: "3,,5,12" gives [3, 5, 12]. A
                            // non-numeric piece makes int.Parse throw, and the whole call returns
                            // code "0". When table 1 has no rows, UpdatableDocs is an empty array
                            // rather than null.
                            getDetailForVerify.Add(new VerifyStaffBO
                            {
                                UpdatableColumns = Convert.ToString(ds.Tables[0].Rows[0]["ColumnsForUpdate"]),
                                UpdatableDocs = ds.Tables[1].Rows.Count > 0 ? Convert.ToString(ds.Tables[1].Rows[0]["DocumentsForUpdate"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray() : new int[0],
                                StaffListForVerify = staffListForVerify,
                                StaffDocumentListForVerification = staffDocumentListForVerification,
                            });
                        }
                        // recordCount follows the list size: 1 when table 0 had a row, 0
                        // otherwise. The procedure's code and message are returned in both cases.
                        response.responseCode = statusCode;
                        response.responseMessage = statusMsg;
                        response.recordCount = getDetailForVerify.Count;
                        response.responseObject = getDetailForVerify;
                    }
                    else
                    {
                        // The else branch replies with an empty list rather than null, so callers
                        // can still iterate responseObject.
                        response.responseCode = "0";
                        response.responseMessage = "Record Not Found";
                        response.recordCount = 0;
                        response.responseObject = getDetailForVerify;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in connection lookup, execution, table indexing or conversion
                    // lands here. Only code and message are set, so responseObject and recordCount
                    // keep whatever ResponseClass starts with.
                    StackTrace stackTrace = new StackTrace();
                    response.responseCode = "0";
                    response.responseMessage = ex.Message;
                }
                return response;
            }
            /// <summary>
            /// Sends a staff member's edited details and document list to
            /// SaveStaffListForVerification. All scalar staff fields come from
            /// StaffListForVerify[0], so the caller must send at least one entry; an empty or null
            /// list throws, and the catch returns code "0". The reply carries only the procedure's
            /// code and message with an empty list.
            /// </summary>
            public ResponseClass<VerifyStaffBO> SaveStaffDetailsForVerification(VerifyStaffBO obj)
            {
                ResponseClass<VerifyStaffBO> response = new ResponseClass<VerifyStaffBO>();
                try
                {
                    // Columns added by name alone default to the string type, so each id is held
                    // as text in this table. Table-valued parameter columns are matched by
                    // position, so this order must match the table type declared for
                    // @DocumentList.
                    DataTable dt1 = new DataTable();
                    dt1.Columns.Add("Id");
                    dt1.Columns.Add("StaffId");
                    dt1.Columns.Add("DocumentTypeId");
                    dt1.Columns.Add("DocumentPath");
                    dt1.Columns.Add("DocumentName");
                    // A null document list makes this loop throw before anything is sent. An empty
                    // list sends a table with no rows.
                    foreach (StaffDocumentListForVerification _staffDocumentList in obj.StaffDocumentListForVerification)
                    {
                        dt1.Rows.Add(_staffDocumentList.Id, _staffDocumentList.StaffId, _staffDocumentList.DocumentTypeId, _staffDocumentList.DocumentPath, _staffDocumentList.DocumentName);
                    }

                    Hashtable hshtbl = new Hashtable();
                    CommandExecutor cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    SpParameters par = new SpParameters(RdbmsType.SqlServer);
                    // Structured exists only in SqlDbType, not in DbType, so the table goes
                    // through AddSQL rather than Add.
                    par.AddSQL("@DocumentList", SqlDbType.Structured, dt1, ParameterDirection.Input);
                    par.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                    par.Add("@StaffMasterId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                    // These strings are passed as received, null or empty included. The admin save
                    // instead sends DBNull for empty values.
                    par.Add("@StaffName", DbType.String, obj.StaffListForVerify[0].StaffName, ParameterDirection.Input);
                    par.Add("@FatherName", DbType.String, obj.StaffListForVerify[0].FatherName, ParameterDirection.Input);
                    par.Add("@MotherName", DbType.String, obj.StaffListForVerify[0].MotherName, ParameterDirection.Input);
                    par.Add("@HusbandName", DbType.String, obj.StaffListForVerify[0].HusbandName, ParameterDirection.Input);
                    par.Add("@AddressLine1", DbType.String, obj.StaffListForVerify[0].AddressLine1, ParameterDirection.Input);
                    par.Add("@MobileNo1", DbType.String, obj.StaffListForVerify[0].MobileNo1, ParameterDirection.Input);
                    par.Add("@EmergencyMobileNo", DbType.String, obj.StaffListForVerify[0].EmergencyMobileNo, ParameterDirection.Input);
                    par.Add("@EmailId", DbType.String, obj.StaffListForVerify[0].EmailId, ParameterDirection.Input);

                    // An empty or null DOB sends DBNull, so the procedure receives SQL NULL
                    // instead of an empty string.
                    if (!string.IsNullOrEmpty(obj.StaffListForVerify[0].DOB))
                    {
                        DateTime dob;
                        // ParseExact with the invariant culture accepts only dd-MM-yyyy, the
                        // format the read methods produce: "07-03-1990" goes out as "1990-03-07".
                        // Any other shape, such as "7/3/1990" or "1990-03-07", throws
                        // FormatException, and the save returns code "0" without running the
                        // procedure.
                        dob = DateTime.ParseExact(obj.StaffListForVerify[0].DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        par.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        par.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    par.Add("@Qualification", DbType.String, obj.StaffListForVerify[0].Qualification, ParameterDirection.Input);
                    par.Add("@AadharNo", DbType.String, obj.StaffListForVerify[0].AadharNo, ParameterDirection.Input);
                    par.Add("@PanNo", DbType.String, obj.StaffListForVerify[0].PanNo, ParameterDirection.Input);
                    par.Add("@BloodGroup", DbType.String, obj.StaffListForVerify[0].BloodGroup, ParameterDirection.Input);
                    par.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                    // GetIPAddress runs inside the try, so a failure there also ends in code "0".
                    par.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    // Only the output parameters are read after this call, and any rows the
                    // procedure returns are not used here.
                    cmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveStaffListForVerification]", par);
                    var statusCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                    var statusMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                    // On success the method still returns an empty list and a recordCount of 0, so
                    // callers must judge the outcome from responseCode and responseMessage.
                    List<VerifyStaffBO> objList = new List<VerifyStaffBO>();
                    response.responseCode = statusCode;
                    response.responseMessage = statusMsg;
                    response.recordCount = 0;
                    response.responseObject = objList;
                }
                catch (Exception ex)
                {
                    StackTrace stackTrace = new StackTrace();
                    response.responseCode = "0";
                    response.responseMessage = ex.Message;
                }
                return response;
            }
            #endregion
            #region /// Back End

            /// <summary>
            /// Reads the data an administrator compares. Table 0 gates everything, and when it has
            /// a row, tables 1 to 4 supply the staff's old details, old documents, new details and
            /// new documents. Unlike the front-end read, each of these four tables is mapped on its
            /// own without depending on another, and UpdatableDocs is not filled. The response
            /// holds at most one VerifyStaffBO.
            /// </summary>
            public ResponseClass<VerifyStaffBO> GetStaffDetailsForVerificationByAdmin(VerifyStaffBO obj)
            {
                ResponseClass<VerifyStaffBO> response = new ResponseClass<VerifyStaffBO>();
                try
                {
                    Hashtable hshtbl = new Hashtable();
                    CommandExecutor cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    DataSet ds = new DataSet();
                    // Five result sets, read below by index, so the procedure must return them in
                    // this order.
                    string[] tableNames = new[] { "Columns Verification List", "Staff Old Details", "Old Documents List", "Staff New Details", "New Documents List" };
                    SpParameters par = new SpParameters(RdbmsType.SqlServer);
                    par.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                    par.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                    par.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                    par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    // This uses the same @Action, @BranchId and @StaffId inputs as the front-end
                    // read but runs GetStaffListForVerificationByAdmin.
                    cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffListForVerificationByAdmin]", ds, tableNames, par);
                    var statusCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                    var statusMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                    response.responseMessage = statusMsg;
                    response.responseCode = statusCode;
                    List<VerifyStaffBO> getDetailForVerify = new List<VerifyStaffBO>();
                    List<StaffListForVerify> staffListForVerify = new List<StaffListForVerify>();
                    List<StaffListForVerify> newStaffListForVerify = new List<StaffListForVerify>();
                    List<StaffDocumentListForVerification> staffDocumentListForVerification = new List<StaffDocumentListForVerification>();
                    List<StaffDocumentListForVerification> newStaffDocumentListForVerification = new List<StaffDocumentListForVerification>();

                    if (ds != null)
                    {
                        // Without a row in table 0, nothing is mapped and the response carries an
                        // empty list, even if the other tables have rows.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            /// Adding Old Staff List
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                // Old and new details share the same field mapping, including the
                                // dd-MM-yyyy DOB text that
                                // SaveStaffDetailsAfterVerificationByAdmin parses back.
                                foreach (DataRow item in ds.Tables[1].Rows)
                                {
                                    staffListForVerify.Add(new StaffListForVerify
                                    {
                                        StaffId = Convert.ToInt32(item["StaffMasterId"]),
                                        StaffName = Convert.ToString(item["StaffName"]),
                                        FatherName = Convert.ToString(item["FatherName"]),
                                        MotherName = Convert.ToString(item["MotherName"]),
                                        HusbandName = Convert.ToString(item["HusbandName"]),
                                        DOB = (item["DOB"] != DBNull.Value && item["DOB"] != null) ? Convert.ToDateTime(item["DOB"]).ToString("dd-MM-yyyy") : null,
                                        MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                        EmergencyMobileNo = Convert.ToString(item["EmergencyMobileNo"]),
                                        AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                        EmailId = Convert.ToString(item["EmailId"]),
                                        AadharNo = Convert.ToString(item["AadharNo"]),
                                        PanNo = Convert.ToString(item["PanNo"]),
                                        BloodGroup = Convert.ToString(item["BloodGroup"]),
                                        Qualification = Convert.ToString(item["Qualification"]),
                                    });
                                }
                            }
                            //Adding old documenst
                            if (ds.Tables[2].Rows.Count > 0)
                            {
                                // Old document rows read UploadDate directly and leave CreatedBy
                                // unset. A DBNull in StaffMasterId, Id or DocumentTypeId throws on
                                // conversion and ends in code "0".
                                foreach (DataRow item in ds.Tables[2].Rows)
                                {
                                    staffDocumentListForVerification.Add(new StaffDocumentListForVerification
                                    {
                                        StaffId = Convert.ToInt32(item["StaffMasterId"]),
                                        Id = Convert.ToInt32(item["Id"]),
                                        DocumentTypeId = Convert.ToInt32(item["DocumentTypeId"]),
                                        UploadDate = Convert.ToString(item["UploadDate"]),
                                        DocumentPath = Convert.ToString(item["DocumentPath"]),
                                        DocumentName = Convert.ToString(item["DocumentName"]),
                                    });
                                }
                            }

                            /// Adding NEW StaffList
                            if (ds.Tables[3].Rows.Count > 0)
                            {
                                // New details go into NewStaffListForVerify, kept apart from the
                                // old list so both versions reach the caller.
                                foreach (DataRow item in ds.Tables[3].Rows)
                                {
                                    newStaffListForVerify.Add(new StaffListForVerify
                                    {
                                        StaffId = Convert.ToInt32(item["StaffMasterId"]),
                                        StaffName = Convert.ToString(item["StaffName"]),
                                        FatherName = Convert.ToString(item["FatherName"]),
                                        MotherName = Convert.ToString(item["MotherName"]),
                                        HusbandName = Convert.ToString(item["HusbandName"]),
                                        DOB = (item["DOB"] != DBNull.Value && item["DOB"] != null) ? Convert.ToDateTime(item["DOB"]).ToString("dd-MM-yyyy") : null,
                                        MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                        EmergencyMobileNo = Convert.ToString(item["EmergencyMobileNo"]),
                                        AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                        EmailId = Convert.ToString(item["EmailId"]),
                                        AadharNo = Convert.ToString(item["AadharNo"]),
                                        PanNo = Convert.ToString(item["PanNo"]),
                                        BloodGroup = Convert.ToString(item["BloodGroup"]),
                                        Qualification = Convert.ToString(item["Qualification"]),
                                    });
                                }
                            }

                            //Adding new documenst
                            if (ds.Tables[4].Rows.Count > 0)
                            {
                                // New documents go into NewStaffDocumentListForVerification with
                                // the same mapping as the old ones.
                                foreach (DataRow item in ds.Tables[4].Rows)
                                {
                                    newStaffDocumentListForVerification.Add(new StaffDocumentListForVerification
                                    {
                                        StaffId = Convert.ToInt32(item["StaffMasterId"]),
                                        Id = Convert.ToInt32(item["Id"]),
                                        DocumentTypeId = Convert.ToInt32(item["DocumentTypeId"]),
                                        UploadDate = Convert.ToString(item["UploadDate"]),
                                        DocumentPath = Convert.ToString(item["DocumentPath"]),
                                        DocumentName = Convert.ToString(item["DocumentName"]),
                                    });
                                }
                            }
                            // All four lists are attached even when empty, so callers get empty
                            // lists rather than null for tables without rows.
                            getDetailForVerify.Add(new VerifyStaffBO
                            {
                                UpdatableColumns = Convert.ToString(ds.Tables[0].Rows[0]["ColumnsForUpdate"]),
                                StaffListForVerify = staffListForVerify,
                                StaffDocumentListForVerification = staffDocumentListForVerification,
                                NewStaffListForVerify = newStaffListForVerify,
                                NewStaffDocumentListForVerification = newStaffDocumentListForVerification,
                            });
                        }
                        // recordCount is 1 when table 0 had a row and 0 otherwise.
                        response.responseCode = statusCode;
                        response.responseMessage = statusMsg;
                        response.recordCount = getDetailForVerify.Count;
                        response.responseObject = getDetailForVerify;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record Not Found";
                        response.recordCount = 0;
                        response.responseObject = getDetailForVerify;
                    }
                }
                catch (Exception ex)
                {
                    StackTrace stackTrace = new StackTrace();
                    response.responseCode = "0";
                    response.responseMessage = ex.Message;
                }
                return response;
            }

            /// <summary>
            /// Writes the admin-approved details and document list through
            /// SaveStaffListAfterVerificationByAdmin. It takes the same inputs as the front-end
            /// save, StaffListForVerify[0] and StaffDocumentListForVerification, and follows the
            /// same dd-MM-yyyy DOB rule. Unlike that save, every text field that is null or empty
            /// is sent as DBNull.Value, and any exception returns code "0".
            /// </summary>
            public ResponseClass<VerifyStaffBO> SaveStaffDetailsAfterVerificationByAdmin(VerifyStaffBO obj)
            {
                ResponseClass<VerifyStaffBO> response = new ResponseClass<VerifyStaffBO>();
                try
                {
                    // This uses the same positional table layout as the front-end save, so the
                    // order must match the table type behind @DocumentList.
                    DataTable dt1 = new DataTable();
                    dt1.Columns.Add("Id");
                    dt1.Columns.Add("StaffId");
                    dt1.Columns.Add("DocumentTypeId");
                    dt1.Columns.Add("DocumentPath");
                    dt1.Columns.Add("DocumentName");
                    foreach (StaffDocumentListForVerification _staffDocumentList in obj.StaffDocumentListForVerification)
                    {
                        dt1.Rows.Add(_staffDocumentList.Id, _staffDocumentList.StaffId, _staffDocumentList.DocumentTypeId, _staffDocumentList.DocumentPath, _staffDocumentList.DocumentName);
                    }

                    Hashtable hshtbl = new Hashtable();
                    CommandExecutor cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    SpParameters par = new SpParameters(RdbmsType.SqlServer);
                    // The document table is sent even when it has no rows, so the procedure always
                    // receives @DocumentList.
                    par.AddSQL("@DocumentList", SqlDbType.Structured, dt1, ParameterDirection.Input);
                    par.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                    par.Add("@StaffMasterId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                    // The (object) cast gives both branches of the conditional a common type,
                    // since string and DBNull have no conversion between them. An empty StaffName
                    // therefore reaches the procedure as SQL NULL.
                    par.Add("@StaffName", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].StaffName) ? (object)obj.StaffListForVerify[0].StaffName : DBNull.Value, ParameterDirection.Input);


                    par.Add("@FatherName", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].FatherName) ? (object)obj.StaffListForVerify[0].FatherName : DBNull.Value, ParameterDirection.Input);

                    par.Add("@MotherName", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].MotherName) ? (object)obj.StaffListForVerify[0].MotherName : DBNull.Value, ParameterDirection.Input);


                    par.Add("@HusbandName", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].HusbandName) ? (object)obj.StaffListForVerify[0].HusbandName : DBNull.Value, ParameterDirection.Input);

                    // DOB follows the front-end rule: an empty value sends NULL, otherwise only
                    // dd-MM-yyyy parses, so "31-12-1985" goes out as "1985-12-31" and any other
                    // shape returns code "0".
                    if (!string.IsNullOrEmpty(obj.StaffListForVerify[0].DOB))
                    {
                        DateTime dob;
                        dob = DateTime.ParseExact(obj.StaffListForVerify[0].DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        par.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        par.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }



                    // Null and empty strings are treated alike in each of these fields, so the
                    // procedure sees NULL for a blank field, never an empty string.
                    par.Add("@MobileNo1", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].MobileNo1) ? (object)obj.StaffListForVerify[0].MobileNo1 : DBNull.Value, ParameterDirection.Input);


                    par.Add("@AddressLine1", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].AddressLine1) ? (object)obj.StaffListForVerify[0].AddressLine1 : DBNull.Value, ParameterDirection.Input);


                    par.Add("@EmergencyMobileNo", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].EmergencyMobileNo) ? (object)obj.StaffListForVerify[0].EmergencyMobileNo : DBNull.Value, ParameterDirection.Input);


                    par.Add("@AadharNo", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].AadharNo) ? (object)obj.StaffListForVerify[0].AadharNo : DBNull.Value, ParameterDirection.Input);

                    par.Add("@PanNo", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].PanNo) ? (object)obj.StaffListForVerify[0].PanNo : DBNull.Value, ParameterDirection.Input);


                    par.Add("@EmailId", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].EmailId) ? (object)obj.StaffListForVerify[0].EmailId : DBNull.Value, ParameterDirection.Input);


                    par.Add("@BloodGroup", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].BloodGroup) ? (object)obj.StaffListForVerify[0].BloodGroup : DBNull.Value, ParameterDirection.Input);


                    par.Add("@Qualification", DbType.String, !string.IsNullOrEmpty(obj.StaffListForVerify[0].Qualification) ? (object)obj.StaffListForVerify[0].Qualification : DBNull.Value, ParameterDirection.Input);

                    par.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                    // The IP lookup runs inside the try, so a failure there also returns code "0"
                    // without saving.
                    par.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    // Success or refusal is known only from @Rcode and @Rmessage, read right after
                    // this call.
                    cmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveStaffListAfterVerificationByAdmin]", par);
                    var statusCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                    var statusMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                    // The reply carries no data, only the procedure's code and message with an
                    // empty list and a count of 0.
                    List<VerifyStaffBO> objList = new List<VerifyStaffBO>();
                    response.responseCode = statusCode;
                    response.responseMessage = statusMsg;
                    response.recordCount = 0;
                    response.responseObject = objList;
                }
                catch (Exception ex)
                {
                    // As in the other methods, the exception message becomes responseMessage with
                    // code "0", and nothing is rethrown to the caller.
                    StackTrace stackTrace = new StackTrace();
                    response.responseCode = "0";
                    response.responseMessage = ex.Message;
                }
                return response;
            }


            #endregion
        }
    }
