/*
 * Wraps SQL Server stored procedures for the app-side flow that edits student and staff details.
 * The flow covers unlocking a staff profile for verification, listing and assigning which student
 * columns may be edited, fetching a class section's students for editing and saving the edited
 * rows back, plus a sibling report and a filtered app-status student list. Each method reads the
 * connection string from the application-level "Setting" table and builds its own executor and
 * parameter set with @Rcode and @Rmessage outputs. It runs one procedure and copies those outputs
 * into a ResponseClass, turning any result set into objects or a JSON string. The methods share no
 * state. Any exception is caught and returned as responseCode "0" with the exception text instead
 * of being thrown.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {
        #region UnLoackStaffProfile
        public ResponseClass<VerifyStaffBO> UnlockStaffStatusForVerification(VerifyStaffBO obj)
        {
            ResponseClass<VerifyStaffBO> response = new ResponseClass<VerifyStaffBO>();
            try
            {
                Hashtable htSetting = new Hashtable();
                // HttpContext.Current is only set while a web request is being handled. Called
                // outside a request it is null, so this line throws and the catch block reports
                // code "0".
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // Each call builds its own executor from the configured connection string, so no
                // connection or executor is reused between these methods.
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);

                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spCommand.Add("@StaffMasterId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                spCommand.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                // The IP address comes from the current request through the shared helper, not
                // from the incoming object.
                spCommand.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[UpdateStaffStatusForVerification]", spCommand);

                // The output parameters can only be read after the procedure has run. A null
                // output value becomes an empty string through Convert.ToString.
                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));

                // The unlock action returns no records, so the payload is an empty list and
                // recordCount is 0.
                List<VerifyStaffBO> objList = new List<VerifyStaffBO>();

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = 0;
                response.responseObject = objList;

                return response;

            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                // Code "0" marks failure for every method in this class. The message carries the
                // exception text, such as a SQL error or a missing setting.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }
        #endregion

        public ResponseClass<StudentVerificationDTO> GetStudentColumnsListForAssigned(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> response = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tbl = { "Columns List" };
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                spCommand.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's first result set is read below as ds.Tables[0]. If it returns no
                // result set, that index throws and the catch block returns code "0".
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentColumnsListForAssigned]", ds, tbl, spCommand);

                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));
                response.responseMessage = responseMessage;
                response.responseCode = responseCode;

                List<StudentVerificationDTO> oList = new List<StudentVerificationDTO>();
                List<StudentVerificationFieldsList> cList = new List<StudentVerificationFieldsList>();
                if (ds != null)
                {
                    // With zero rows the loop is skipped but a DTO is still added below. The
                    // caller therefore always gets a one-element list, possibly with an empty
                    // ColumnsList.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This procedure names the field key "Id", while
                            // GetStudentColumnsListForUpdateApp reads "FieldId". A DBNull in Id or
                            // IsAssign makes Convert throw, and the whole call fails with code
                            // "0".
                            cList.Add(new StudentVerificationFieldsList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Name = Convert.ToString(dr["FieldName"]),
                                DisplayName = Convert.ToString(dr["DisplayFieldName"]),
                                IsAssign = Convert.ToBoolean(dr["IsAssign"])
                            });
                        }
                    }
                    // All field rows are wrapped in a single DTO rather than one DTO per row.
                    // Callers read responseObject[0].ColumnsList.
                    oList.Add(new StudentVerificationDTO
                    {
                        ColumnsList = cList
                    });
                }
                // These repeat the assignments made just after the procedure ran. recordCount
                // stays 0 whatever the number of fields returned.
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = 0;
                response.responseObject = oList;

                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// Saves which student columns a school allows to be edited in the app, by running
        /// AssignStudentColumnsForUpdate. The selected field ids travel in obj.ColumnsIds as one
        /// string rather than as a table.
        /// </summary>
        public ResponseClass<StudentVerificationDTO> SaveStudentColumnsForUpdate(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> response = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);
                // @ColumnsList is a single string parameter. Whatever separator the ids use is
                // read inside the procedure, not here.
                spCommand.Add("@ColumnsList", DbType.String, obj.ColumnsIds, ParameterDirection.Input);
                spCommand.Add("@AppAccessId", DbType.Int64, obj.AppAccessId, ParameterDirection.Input);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The caller's IP address and obj.AppAccessId are passed so the procedure can
                // record who made the assignment.
                spCommand.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AssignStudentColumnsForUpdate]", spCommand);
                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));
                response.responseMessage = responseMessage;
                response.responseCode = responseCode;

                List<StudentVerificationDTO> oList = new List<StudentVerificationDTO>();

                // Only the exact string "1" counts as success. For example, an @Rcode of 1
                // converts to "1" and keeps the procedure's own message.
                if (response.responseCode == "1")
                {
                    response.responseCode = responseCode;
                    response.recordCount = 0;
                    response.responseObject = oList;
                    response.responseMessage = responseMessage;
                }
                else
                {
                    response.responseObject = oList;
                    // Any other code, including an empty one from a null output, is rewritten to
                    // "0", and the procedure's message is replaced by a fixed text.
                    response.responseCode = "0";
                    response.recordCount = 0;
                    response.responseMessage = "No Record Found!!!";
                }

                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// Lists the student fields for a school with their IsAssign flags, for the app's edit
        /// screen, using GetStudentColumnsListForUpdate. The response has the same one-DTO shape as
        /// GetStudentColumnsListForAssigned.
        /// </summary>
        public ResponseClass<StudentVerificationDTO> GetStudentColumnsListForUpdateApp(StudentVerificationDTO obj)
        {
            ResponseClass<StudentVerificationDTO> response = new ResponseClass<StudentVerificationDTO>();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tbl = { "Columns List" };
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                spCommand.Add("@SchoolId", DbType.Int32, obj.SchoolId, ParameterDirection.Input);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first result set must contain FieldId, FieldName, DisplayFieldName and
                // IsAssign columns. A missing column makes the row indexer throw, which is
                // reported as code "0".
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentColumnsListForUpdate]", ds, tbl, spCommand);

                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));
                response.responseMessage = responseMessage;
                response.responseCode = responseCode;

                List<StudentVerificationDTO> oList = new List<StudentVerificationDTO>();
                List<StudentVerificationFieldsList> cList = new List<StudentVerificationFieldsList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The key is read from "FieldId" here, not "Id", yet it fills the same
                            // Id property as the assigned-columns list.
                            cList.Add(new StudentVerificationFieldsList
                            {
                                Id = Convert.ToInt32(dr["FieldId"]),
                                Name = Convert.ToString(dr["FieldName"]),
                                DisplayName = Convert.ToString(dr["DisplayFieldName"]),
                                IsAssign = Convert.ToBoolean(dr["IsAssign"])
                            });
                        }
                    }

                    // As in the assigned-columns method, a DTO is added even when no rows came
                    // back, so ColumnsList may be empty.
                    oList.Add(new StudentVerificationDTO
                    {
                        ColumnsList = cList
                    });
                }
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = 0;
                response.responseObject = oList;

                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// Fetches every student of one branch, class and section with the full set of editable
        /// fields. The rows are the same StudentListForUpdate shape that
        /// UpdateStudentDetailsFromApp later accepts back.
        /// </summary>
        public ResponseClass<StudentListForUpdate> GetStudentDetailsUpdateOnApp(StudentUpdateBO obj)
        {
            ResponseClass<StudentListForUpdate> response = new ResponseClass<StudentListForUpdate>();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tbl = { "Columns List" };
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                spCommand.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spCommand.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
                spCommand.Add("@SectionId", DbType.Int32, obj.SectionId, ParameterDirection.Input);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the first result set is read. Each of its rows becomes one
                // StudentListForUpdate.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentDetailsUpdateOnApp]", ds, tbl, spCommand);

                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));
                response.responseMessage = responseMessage;
                response.responseCode = responseCode;

                List<StudentListForUpdate> oList = new List<StudentListForUpdate>();
                if (ds != null)
                {
                    // No rows leaves oList empty, and the method still returns the procedure's
                    // code and message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Numeric columns (BranchId, StudentId, GenderId, ClassId, RollNo,
                            // SectionId, CategoryId) go through Convert.ToInt32, so a DBNull in
                            // any of them throws and fails the whole list. String columns map
                            // DBNull to an empty string. DOB is passed on as the string the
                            // procedure returns, while UpdateStudentDetailsFromApp parses DOB
                            // strictly as dd-MM-yyyy.
                            oList.Add(new StudentListForUpdate
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                                PermanentEducationNum = Convert.ToString(dr["PermanentEducationNum"]),
                                ApaarID = Convert.ToString(dr["ApaarID"]),
                                FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                Height = Convert.ToString(dr["Height"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                Class = Convert.ToString(dr["Class"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                Section = Convert.ToString(dr["Section"]),
                                AnniversaryDate = Convert.ToString(dr["AnniversaryDate"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                Category = Convert.ToString(dr["Category"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherJob = Convert.ToString(dr["FatherJob"]),
                                FatherMaxQualification = Convert.ToString(dr["FatherMaxQualification"]),
                                MotherJob = Convert.ToString(dr["MotherJob"]),
                                MotherMaxQualification = Convert.ToString(dr["MotherMaxQualification"]),
                                ParentsAccountNumber = Convert.ToString(dr["ParentsAccountNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                HouseName = Convert.ToString(dr["HouseName"]),
                                SubCategory = Convert.ToString(dr["SubCategory"]),
                                CBSERollNo = Convert.ToString(dr["CBSERollNo"]),
                                RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                                MotherEmail = Convert.ToString(dr["MotherEmail"]),
                                CBSERollNoX = Convert.ToString(dr["CBSERollNoX"]),
                                CBSERollNoXII = Convert.ToString(dr["CBSERollNoXII"]),
                                FatherPhone = Convert.ToString(dr["FatherPhone"]),
                                MotherPhone = Convert.ToString(dr["MotherPhone"]),
                                Achivement = Convert.ToString(dr["Achivement"]),
                                Relegion = Convert.ToString(dr["Relegion"]),
                                Location = Convert.ToString(dr["Location"]),
                                StudentImageNumber = Convert.ToString(dr["StudentImageNumber"])
                            });
                        }
                    }

                }
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // recordCount is not set to oList.Count, so callers must count responseObject
                // themselves.
                response.recordCount = 0;
                response.responseObject = oList;

                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// Saves a batch of edited students in one call. It copies each record of
        /// obj.NewStudentListForUpdaterecord into a DataTable and sends that as a table-valued
        /// parameter to UpdateStudentDetailsFromAppNew2Updated, which returns only a code and
        /// message.
        /// </summary>
        public ResponseClass<VerifyStudentBO> UpdateStudentDetailsFromApp(VerifyStudentBO obj)
        {
            ResponseClass<VerifyStudentBO> response = new ResponseClass<VerifyStudentBO>();
            try
            {
                // Columns are added without a type, so each one holds strings, and every value is
                // stored as text. Their order must match the SQL table type behind
                // @StudentUpdates, because SQL Server maps table-valued parameter columns by
                // position, not by name.
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchId");
                dt.Columns.Add("StudentMasterId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("GenderId");
                dt.Columns.Add("CategoryId");
                dt.Columns.Add("RollNo");
                dt.Columns.Add("StudentName");
                dt.Columns.Add("FatherName");
                dt.Columns.Add("MotherName");
                dt.Columns.Add("MobileNo1");
                dt.Columns.Add("MobileNo2");
                dt.Columns.Add("DOB");
                dt.Columns.Add("AddressLine1");
                dt.Columns.Add("AddressLine2");
                dt.Columns.Add("Pincode");
                dt.Columns.Add("EmailId");
                dt.Columns.Add("SRNNo");
                dt.Columns.Add("AadharNumber");
                dt.Columns.Add("FamilyIdNo");
                dt.Columns.Add("LandlineNo");
                dt.Columns.Add("AnniversaryDate");
                dt.Columns.Add("AdmissionNumber");
                dt.Columns.Add("FatherJob");
                dt.Columns.Add("FatherMaxQualification");
                dt.Columns.Add("MotherJob");
                dt.Columns.Add("MotherMaxQualification");
                dt.Columns.Add("ParentsAccountNumber");
                dt.Columns.Add("AdmissionStatus");
                dt.Columns.Add("HouseName");
                dt.Columns.Add("SubCategory");
                dt.Columns.Add("CBSERollNo");
                dt.Columns.Add("RegistrationNoix");
                dt.Columns.Add("RegistrationNox");
                dt.Columns.Add("MotherEmail");
                dt.Columns.Add("CBSERollNoX");
                dt.Columns.Add("CBSERollNoXII");
                dt.Columns.Add("FatherPhone");
                dt.Columns.Add("MotherPhone");
                dt.Columns.Add("Achivement");
                dt.Columns.Add("Relegion");
                dt.Columns.Add("AppAccessId");
                dt.Columns.Add("IpAddress");
                dt.Columns.Add("Location");
                dt.Columns.Add("StudentImageNumber");
                dt.Columns.Add("BusNo");


                // A null NewStudentListForUpdaterecord throws here and is reported as code "0". An
                // empty list sends an empty table to the procedure.
                foreach (StudentListForUpdate s in obj.NewStudentListForUpdaterecord)
                {
                    // Rows.Add fills the columns by position, so this argument list must stay in
                    // the same order as the columns above. StudentId lands in the StudentMasterId
                    // column, and BusNo is written even though the fetch method does not read it.
                    dt.Rows.Add(
                                    s.BranchId, s.StudentId, s.ClassId, s.SectionId, s.GenderId, s.CategoryId, s.RollNo,
                                    s.StudentName, s.FatherName, s.MotherName, s.MobileNo1, s.MobileNo2,
                                    string.IsNullOrEmpty(s.DOB) ? "" : DateTime.ParseExact(s.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"),
                                    s.AddressLine1, s.AddressLine2, s.Pincode, s.EmailId, s.SRNNo, s.AadharNumber, s.FamilyIdNo,
                                    s.LandlineNo, s.AnniversaryDate, s.AdmissionNumber, s.FatherJob, s.FatherMaxQualification,
                                    s.MotherJob, s.MotherMaxQualification, s.ParentsAccountNumber, s.AdmissionStatus,
                                    s.HouseName,
                                    s.SubCategory, s.CBSERollNo, s.RegistrationNoix, s.RegistrationNox, s.MotherEmail, s.CBSERollNoX,
                                    s.CBSERollNoXII, s.FatherPhone, s.MotherPhone, s.Achivement, s.Relegion, s.AppAccessId, s.IpAddress,
                                    s.Location, s.StudentImageNumber, s.BusNo
                                   );
                }

                // The connection is set up only after the table is fully built, so a parse failure
                // in any record never reaches the database.
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tbl = { "Columns List" };
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@BranchId", DbType.String, obj.BranchId, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is how the DataTable is passed as a
                // table-valued parameter. The ordinary Add overload takes a DbType, which has no
                // table type.
                spCommand.AddSQL("@StudentUpdates", SqlDbType.Structured, dt, ParameterDirection.Input);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because the procedure's only results here are the two
                // output parameters. The ds and tbl variables above are not used by this call.
                CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[UpdateStudentDetailsFromAppNew2Updated]", spCommand);

                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));

                List<VerifyStudentBO> objList = new List<VerifyStudentBO>();

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // recordCount is not set here, so it keeps whatever default ResponseClass gives
                // it.
                response.responseObject = objList;

                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }





        #region Fetch Sibling List

        /// <summary>
        /// Runs GetSiblingReportBRIRETEC for a branch and class. Instead of mapping the columns, it
        /// returns the whole first result set as a JSON string inside a single SiblingListBO.
        /// </summary>
        public ResponseClass<SiblingListBO> GetSiblingReportBRIRETEC(SiblingListBO obj)
        {
            ResponseClass<SiblingListBO> response = new ResponseClass<SiblingListBO>();
            string JSONString = string.Empty;
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tbl = { "Columns List" };
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spCommand.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only @BranchId and @ClassId filter the report. Section or student filters are
                // not passed.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSiblingReportBRIRETEC]", ds, tbl, spCommand);
                
                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));
                response.responseMessage = responseMessage;
                response.responseCode = responseCode;

                List<SiblingListBO> oList = new List<SiblingListBO>();
                if (ds != null)
                {
                    // With no rows JSONString stays empty, so callers get "" rather than "[]".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects keyed by column name.
                        // This means the column set is defined entirely by the procedure, and
                        // changing it changes the JSON the client sees.
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    // The JSON is wrapped in a one-element list so it fits the ResponseClass
                    // payload shape. The text is carried in dtasstring.
                    List<SiblingListBO> jsonResponse = new List<SiblingListBO>
                    {
                    new SiblingListBO { dtasstring = JSONString }
                    };

                    response.responseCode = responseCode;
                    // Unlike the other read methods, this one reports the real row count of the
                    // first table in recordCount.
                    response.recordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = jsonResponse;
                    response.responseMessage = responseMessage;
                }

                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                return response;
            }
        }
        #endregion

        #region StudentListAppStatus


        public ResponseClass<JsonResponse> GetStudentListWithFilterForAppStatus(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseClass<JsonResponse> response = new ResponseClass<JsonResponse>();
            string JSONString = string.Empty;

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor CommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The name given to the filled table does not appear in the output, because the
                // JSON is built from ds.Tables[0] alone.
                string[] tbl = { "StudentMaster" };
                SpParameters spCommand = new SpParameters(RdbmsType.SqlServer);
                spCommand.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spCommand.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spCommand.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spCommand.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spCommand.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);

                spCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                spCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called without a schema prefix, so SQL Server resolves it
                // against the connecting user's default schema, then dbo.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListForAppStatusWithFilter", ds, tbl, spCommand);

                string responseCode = Convert.ToString(spCommand.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spCommand.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // JSON is produced only when exactly one result set comes back. Zero tables,
                    // or two or more, leave Data as an empty string without any error code.
                    if (ds.Tables.Count == 1)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);

                    }

                }

                // The list always has one element. Data is "" when nothing was serialized, and
                // "[]" when the single table had no rows.
                List<JsonResponse> jsonResponse = new List<JsonResponse>
            {
            new JsonResponse { Data = JSONString }
            };

                // The procedure's code and message are returned as is. recordCount is not set, so
                // callers have to count the JSON entries.
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = jsonResponse;
                return response;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                // Only this method clears the payload on failure, so callers get a null
                // responseObject together with code "0".
                response.responseObject = null;
                return response;
            }
        }
        #endregion
    }
}
