/*
 * Wraps a set of staff stored procedures: teacher profile, class-section assignment, staff
 * lookups, appointment letters and staff lists by type. Every method follows the same path. It
 * reads the connection string from the application-wide "Setting" hashtable, builds SqlServer
 * parameters from fields of the BO.Staff argument and runs one stored procedure. It then copies
 * the @Rcode and @Rmessage output parameters into a ResponseStaff, and read methods also turn the
 * rows of the first result table into BO.Staff objects in responseObject. No method here reads
 * instance state or depends on another having run first, and any exception becomes a response with
 * code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;


namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Loads one staff member's profile by StaffId through SP_GetTeacherProfile and maps each
        /// row of the first result table to a BO.Staff, with JoiningDate and DOB rendered as
        /// dd-MM-yyyy strings. Class and subject are taken from the columns named Class and
        /// Subject. The list is empty when no row matches, and the call returns code "0" with the
        /// exception message if any step throws.
        /// </summary>
        public BO.ResponseStaff GetTeacherProfile(BO.Staff objStaff)
        {
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                // The settings come from application state, so this needs HttpContext.Current
                // inside a web request. A missing context, a missing "Setting" entry or a missing
                // ConnectionString key throws a NullReferenceException, and the catch below turns
                // it into the code "0" response.
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                DataSet ds = new DataSet();
                // Names the result table for ExecuteDataSet; the mapping below reads the first
                // table by index, not by this name.
                string[] tablelist = new string[]
                {
                    "StaffMaster"

                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);

                // StaffId is the only filter and is sent exactly as given, so a zero id reaches
                // the procedure as 0 rather than as NULL.
                spp.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);

                // Output parameters filled by the procedure; the starting values given here are
                // read back after execution below.
                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetTeacherProfile", ds, tablelist, spp);
                // The Int16 output code is turned into a string, so a procedure result of 1
                // reaches the caller as "1". The catch path uses "0" in this same field, so a
                // caller cannot tell the two sources of "0" apart by the code alone.
                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));

                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // Only the first table is mapped and any further result sets are ignored. Because
                // of the Tables.Count check, a call that yields no table gives an empty list
                // rather than an error.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Nullable text columns are guarded so DBNull becomes an empty string, and
                        // DOB maps NULL to "" as well. JoiningDate and StaffId have no such guard
                        // and must be non-NULL, because Convert.ToDateTime and Convert.ToInt32
                        // throw on DBNull and the whole call would return code "0" instead of a
                        // partial list. Unguarded text columns still give "" for NULL, since
                        // Convert.ToString of DBNull is empty.
                        objStaffList.Add(new BO.Staff
                        {
                            StaffId = Convert.ToInt32(row["StaffId"]),
                            StaffName = Convert.ToString(row["StaffName"]),
                            StaffCode = Convert.ToString(row["StaffCode"]),
                            JoiningDate = Convert.ToDateTime(row["JoiningDate"]).ToString("dd-MM-yyyy"),
                            ImagePath = Convert.ToString(row["ImagePath"] is DBNull ? string.Empty : row["ImagePath"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"] is DBNull ? string.Empty : row["MobileNo1"]),
                            MobileNo2 = Convert.ToString(row["MobileNo2"] is DBNull ? string.Empty : row["MobileNo2"]),
                            AddressLine1 = Convert.ToString(row["AddressLine1"]),
                            AddressLine2 = Convert.ToString(row["AddressLine2"]),
                            DOB = row["DOB"] == DBNull.Value || row["DOB"] == null ? "" : Convert.ToDateTime(row["DOB"]).ToString("dd-MM-yyyy"),
                            DesignationName = Convert.ToString(row["DesignationName"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            MotherName = Convert.ToString(row["MotherName"]),
                            HusbandName = Convert.ToString(row["HusbandName"]),
                            ClassName = Convert.ToString(row["Class"]),                           
                            SubjectName = Convert.ToString(row["Subject"]),
                            BloodGroup = Convert.ToString(row["BloodGroup"]),
                            AadharNo = Convert.ToString(row["AadharNo"]),
                        });
                    }
                }
                // The procedure's own code and message are passed through unchanged; this method
                // does not decide success from the row count.
                ResponseStaff response = new ResponseStaff();
                response.responseCode = final;
                response.responseMessage = message;
                response.responseObject = objStaffList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Failure is reported in the response rather than thrown: code "0", the exception
                // message and a null responseObject.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        #region staff section assign APIs
        /// <summary>
        /// Lists the class-section assignments of one staff member within a branch through
        /// examptc.GetSataffSectionAssignList. Each row becomes a BO.Staff carrying the assignment
        /// Id, the class and section ids and names, and the row's Status converted to an int as
        /// IsActive. The class/section shape matches the entries that SaveStaffSectionAssignList
        /// sends.
        /// </summary>
        public ResponseStaff GetSataffSectionAssignList(BO.Staff objStaff)
        {
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                DataSet ds = new DataSet();
                string[] tablelist = new string[]
                {
                    "StaffMaster"

                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);

                // Both filters are sent as plain Int32 values, unlike the lookups further down
                // that map a null BranchId to DBNull.
                spp.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spp.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure lives in the examptc schema, so the schema prefix is part of the
                // name passed to ExecuteDataSet.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetSataffSectionAssignList", ds, tablelist, spp);
                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));

                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // The same first-table-only mapping applies; an empty or missing table yields an
                // empty list.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Classname is read with this casing, which works because DataRow column
                        // lookup falls back to a case-insensitive match. Id, ClassId, SectionId
                        // and Status are converted to int without a DBNull guard, so a NULL in any
                        // of them throws and the call returns code "0".
                        objStaffList.Add(new BO.Staff
                        {
                            Id = Convert.ToInt32(row["Id"]),
                            ClassId = Convert.ToInt32(row["ClassId"]),
                            ClassName = Convert.ToString(row["Classname"]),
                            SectionId = Convert.ToInt32(row["SectionId"]),
                            SectionName = Convert.ToString(row["SectionName"]),
                            IsActive = Convert.ToInt32(row["Status"]),
                        });
                    }
                }
                ResponseStaff response = new ResponseStaff();
                response.responseCode = final;
                response.responseMessage = message;
                response.responseObject = objStaffList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public List<BO.StaffSectionAssignList> objStaffSectionList { get; set; }

        /// <summary>
        /// Sends the whole list of class/section assignments for one staff member to
        /// SP_AssignSectionToStaff in a single call, as a table-valued parameter built from
        /// objStaff.StaffSectionList. Only the procedure's code and message come back, and
        /// responseObject is left unset on success.
        /// </summary>
        public ResponseStaff SaveStaffSectionAssignList(BO.Staff objStaff)
        {
            DataSet ds = new DataSet();
            ResponseStaff response = null;
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                string[] tablelist = new string[]
                {
             "StaffSectionAssignList"
                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);


                // Columns added without a type default to string, so each id goes into the table
                // as text and SQL Server converts it to the table type's column types.
                // Table-valued parameter columns are matched by position, so the StaffId, ClassId,
                // SectionId order has to follow the table type behind @lstStaffSectionList.
                DataTable dt = new DataTable();
                dt.Columns.Add("StaffId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                
                // Each list entry adds one row, so two entries give a two-row table and an empty
                // list sends an empty table. A null list makes the foreach throw and the call
                // returns code "0". Each row carries its own StaffId, separate from the @StaffId
                // scalar below.
                foreach (BO.StaffSectionAssignList objdepartment in objStaff.StaffSectionList)
                {
                    dt.Rows.Add(objdepartment.StaffId, objdepartment.ClassId, objdepartment.SectionId);
                }
                spp.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is used instead of Add because DbType has no
                // value for a table-valued parameter.
                spp.AddSQL("@lstStaffSectionList", SqlDbType.Structured, dt, ParameterDirection.Input);
                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No result set is read here; only the output parameters are used afterward.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignSectionToStaff", spp);

                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));

                response = new ResponseStaff();
                response.responseCode = final;
                response.responseMessage = message;
               
            }
            catch (Exception ex)
            {
                // Same failure contract as the read methods: code "0", the exception message and a
                // null responseObject.
                response = new ResponseStaff();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        #endregion


        public ResponseStaff GetParticularStaff(BO.Staff objStaff)
        {
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                DataSet ds = new DataSet();
                // Three names are declared, but only Tables[0] is read below, so any second or
                // third result set is fetched and then dropped.
                string[] tablelist = new string[]
                {
                    "StaffMaster","Branch","UserType"
                   
                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);
          

                spp.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spp.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // A null SchoolId or BranchId is sent as DBNull.Value so the procedure sees SQL
                // NULL. The (object) cast is needed because both branches of the conditional must
                // share one type.
                spp.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? DBNull.Value : (object)objStaff.SchoolId, ParameterDirection.Input);
                spp.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? DBNull.Value : (object)objStaff.BranchId, ParameterDirection.Input);
                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "LibraryGetParticularStaffList_New", ds, tablelist, spp);
                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));
               
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Most optional columns are guarded: DBNull becomes 0 for ids and an empty
                        // string for text. For example, a row with NULL GenderId and Gender gives
                        // GenderId 0 and Gender "". StaffMasterId, IsActive, HaveAppacces,
                        // StaffCategoryId, DesignationId and JoiningDate are converted without a
                        // guard and must be non-NULL, otherwise the whole call returns code "0".
                        // The staff id comes from the StaffMasterId column.
                        objStaffList.Add(new BO.Staff
                        {
                            StaffId = Convert.ToInt32(row["StaffMasterId"]),
                            StaffName = Convert.ToString(row["StaffName"]),
                            StaffCode = Convert.ToString(row["StaffCode"]),
                            JoiningDate = Convert.ToDateTime(row["JoiningDate"]).ToString("dd-MM-yyyy"),
                            ImagePath = Convert.ToString(row["ImagePath"] is DBNull ? string.Empty : row["ImagePath"]),
                            AadharPath = Convert.ToString(row["AAdharPath"] is DBNull ? string.Empty : row["AAdharPath"]),
                            OtherDocPath = Convert.ToString(row["OtherDocPath"] is DBNull ? string.Empty : row["OtherDocPath"]),
                            PanPath = Convert.ToString(row["PanPath"] is DBNull ? string.Empty : row["PanPath"]),
                            AadharNoId= Convert.ToInt32(row["AadharId"] is DBNull ? 0 : row["AadharId"]),
                            PanNoId= Convert.ToInt32(row["PanId"] is DBNull ? 0 : row["PanId"]),
                            OtherDocumentId= Convert.ToInt32(row["OtherDocId"] is DBNull ? 0 : row["OtherDocId"]),
                            IsActive = Convert.ToInt32(row["IsActive"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"] is DBNull ? string.Empty : row["MobileNo1"]),
                            MobileNo2 = Convert.ToString(row["MobileNo2"] is DBNull ? string.Empty : row["MobileNo2"]),                           
                            AddressLine1 = Convert.ToString(row["AddressLine1"]),
                            AddressLine2 = Convert.ToString(row["AddressLine2"]),                          
                            AadharNo = Convert.ToString(row["AadharNo"]),
                            PanNo = Convert.ToString(row["PanNo"]),
                            OtherDocumentName = Convert.ToString(row["OtherDocument"]),
                            GenderId = Convert.ToInt32(row["GenderId"]is DBNull? 0: row["GenderId"]),
                            Gender = Convert.ToString(row["Gender"]is DBNull? string.Empty: row["Gender"]),                           
                            CountryId = Convert.ToInt32(row["CountryMasterId"]is DBNull? 0: row["CountryMasterId"]),
                            Country = Convert.ToString(row["CountryName"]is DBNull? string.Empty: row["CountryName"]),
                            StateId = Convert.ToInt32(row["StateMasterId"]is DBNull? 0: row["StateMasterId"]),
                            State = Convert.ToString(row["StateName"]is DBNull? string.Empty: row["StateName"]),
                            CityId = Convert.ToInt32(row["CityId"]is DBNull? 0: row["CityId"]),
                            City = Convert.ToString(row["CityName"]is DBNull? string.Empty: row["CityName"]),
                            HaveAppacces = Convert.ToInt32(row["HaveAppacces"]),
                            EmergencyMobileNo = Convert.ToString(row["EmergencyMobileNo"]),
                            StaffCategoryId = Convert.ToInt32(row["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(row["StaffCategory"]),
                            DesignationId= Convert.ToInt32(row["DesignationId"]),
                            DesignationName = Convert.ToString(row["DesignationName"]),
                            DOB = row["DOB"] == DBNull.Value || row["DOB"] == null ? "" : Convert.ToDateTime(row["DOB"]).ToString("dd-MM-yyyy"),
                            BankDetail = Convert.ToString(row["BankDetail"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            MotherName = Convert.ToString(row["MotherName"]),
                            HusbandName = Convert.ToString(row["HusbandName"]),
                            FamilyId = Convert.ToString(row["FamilyId"]),
                            Qualification = Convert.ToString(row["Qualification"]),
                            EmailId = Convert.ToString(row["EmailId"]),
                            OtherDetails = Convert.ToString(row["OtherDetails"]),
                        });
                    }
                }
                ResponseStaff response = new ResponseStaff();
                response.responseCode = final;
                response.responseMessage = message;
                response.responseObject = objStaffList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseStaff GetAutoCompleteStaffNameAndId(BO.Staff objStaff)
        {
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                DataSet ds = new DataSet();
                string[] tablelist = new string[]
                {
                    "StaffMaster","Branch","UserType"
                   
                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);


                spp.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spp.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                // A null scope is sent as SQL NULL; the (object) cast lets both branches of the
                // conditional share one type.
                spp.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? DBNull.Value : (object)objStaff.SchoolId, ParameterDirection.Input);
                spp.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? DBNull.Value : (object)objStaff.BranchId, ParameterDirection.Input);
                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "examptc.LibraryGetAutoCompleteParticularStaffList", ds, tablelist, spp);
                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));

                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Only StaffMasterId and StaffName are read, so other columns the
                        // procedure returns do not affect this mapping.
                        objStaffList.Add(new BO.Staff
                        {
                            StaffId = Convert.ToInt32(row["StaffMasterId"]),
                            StaffName = Convert.ToString(row["StaffName"]), 
                        });
                    }
                }
                ResponseStaff response = new ResponseStaff();
                response.responseCode = final;
                response.responseMessage = message;
                response.responseObject = objStaffList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #region Staff Appointment APIs

        public ResponseStaff SaveUpdateGetAppointmentLtr(BO.Staff objStaff)
        {
            ResponseStaff response = null;
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                DataSet ds = new DataSet();
                string[] tablelist = new string[]
                {
                    "StaffMaster"

                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);

                spp.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // Action is lower-cased before each comparison, so "Save" and "SAVE" both take
                // this branch. A null Action throws at this point and the call returns code "0".
                if (objStaff.Action.ToLower()== "save")
                {                   
                    spp.Add("@Id", DbType.Int32, objStaff.Id, ParameterDirection.Input);
                    spp.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                    spp.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                    spp.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    spp.Add("@Salary", DbType.Int32, objStaff.Salary, ParameterDirection.Input);
                    spp.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    // Dates arrive as dd-MM-yyyy text and are sent on as yyyy-MM-dd strings.
                    // ParseExact with InvariantCulture accepts only that exact layout, so a
                    // slash-separated or year-first value throws a FormatException that ends in
                    // the catch.
                    if (!string.IsNullOrEmpty(objStaff.CurrentDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.CurrentDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@CurrentDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty or null date is sent as SQL NULL rather than as an empty
                        // string.
                        spp.Add("@CurrentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    // FromDate, ToDate and ReportDate use the same conversion independently, so
                    // any of the four dates may be blank while the others carry values.
                    if (!string.IsNullOrEmpty(objStaff.FromDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@FromDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objStaff.ToDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@ToDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objStaff.ReportDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.ReportDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@ReportDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@ReportDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else if (objStaff.Action.ToLower() == "update")
                {
                    // Update sends the same parameters as save, built the same way, so the
                    // procedure can tell the two apart only through @Action. Keeping both lists in
                    // step keeps the parameter set identical for both actions.
                    spp.Add("@Id", DbType.Int32, objStaff.Id, ParameterDirection.Input);
                    spp.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                    spp.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                    spp.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    spp.Add("@Salary", DbType.Int32, objStaff.Salary, ParameterDirection.Input);
                    spp.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objStaff.CurrentDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.CurrentDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@CurrentDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@CurrentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objStaff.FromDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@FromDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objStaff.ToDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@ToDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objStaff.ReportDate))
                    {
                        DateTime aDate2 = DateTime.ParseExact(objStaff.ReportDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spp.Add("@ReportDate", DbType.String, aDate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spp.Add("@ReportDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                }
                else if (objStaff.Action.ToLower() == "get")
                {
                    // For get, only BranchId carries a value; every other input is declared with
                    // DBNull so the procedure receives it as NULL.
                    spp.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    spp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@StaffName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@CurrentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@FromDate ", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@ReportDate", DbType.String, DBNull.Value, ParameterDirection.Input);            
                    spp.Add("@Salary", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spp.Add("@CreatedBy ", DbType.Int32, DBNull.Value, ParameterDirection.Input);                                      
                }
                else if (objStaff.Action.ToLower() == "delete") 
                {
       
                }
                // The value from CommonMethods.GetIPAddress is added for every action, including
                // delete and any unrecognized Action, which otherwise sends only @Action and the
                // outputs.
                spp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);



                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet is used for all actions. The first table is indexed below without
                // a table-count check, so every action needs the procedure to return at least one
                // result set; otherwise Tables[0] throws and the call reports code "0" with that
                // exception's message.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveUpdateGetStaffAppointmentLtr", ds, tablelist, spp);
                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));
                response = new ResponseStaff();


                List<BO.Staff> objStaffList = new List<BO.Staff>();

                if (ds != null)
                {
                    // A non-empty first table sets the procedure's code and message plus
                    // RecordCount, so three rows give RecordCount 3. An empty table replaces the
                    // procedure's output with code "0", RecordCount 0 and a fixed message, and
                    // leaves responseObject unset.
                    if (ds.Tables[0].Rows.Count>0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Dates are copied as the strings the procedure returns, both raw and
                            // Display forms, with no reformatting here. Id, salary and staffId are
                            // converted to int without a DBNull guard and must be non-NULL.
                            objStaffList.Add(new BO.Staff
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                CurrentDate =Convert.ToString(row["CurrentDate"]),
                                FromDate =Convert.ToString(row["FromDate"]),
                                ToDate = Convert.ToString(row["ToDate"]),
                                ReportDate = Convert.ToString(row["ReportDate"]),
                                DisplayCurrentDate = Convert.ToString(row["DisplayCurrentDate"]),
                                DisplayFromDate =Convert.ToString(row["DisplayFromDate"]),
                                DisplayToDate = Convert.ToString(row["DisplayToDate"]),
                                DisplayReportDate = Convert.ToString(row["DisplayReportDate"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                Salary =Convert.ToInt32(row["salary"]),
                                mobile = Convert.ToString(row["mobile"]),
                                staffId =Convert.ToInt32(row["staffId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                address=Convert.ToString(row["address"]),
                                SalaryWord=Convert.ToString(row["SalaryWord"]),
                            });
                        }
                        response.responseCode = final;
                        response.responseMessage = message;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = objStaffList;
                    }
                    else
                    {
                        response.responseMessage = "Recorc not exist in database";
                        response.RecordCount =0;
                        response.responseCode = "0";

                    }
                }
                
            }
            catch (Exception ex)
            {
                // Same failure contract as the other methods: code "0", the exception message and
                // a null responseObject.
                response = new ResponseStaff();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        #endregion

        /// <summary>
        /// Lists staff of one StaffType, optionally within a branch, through GetStaff_StaffTypeWise
        /// and returns id/name pairs in the same shape as the autocomplete lookup.
        /// </summary>
        public ResponseStaff GetStaff_StaffTypeWise(BO.Staff objStaff)
        {
            try
            {
                //--------------------DataBase parameters-------------------------------
                Hashtable hashT = new Hashtable();
                hashT = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(hashT["ConnectionString"].ToString(), true);
                //----------------------------------------------------------------------

                DataSet ds = new DataSet();
                string[] tablelist = new string[]
                {
                    "StaffMaster"

                };
                //--------------------Method parameters-------------------------------
                SpParameters spp = new SpParameters(RdbmsType.SqlServer);


                // StaffType is sent as given and the procedure decides how it is matched; a null
                // BranchId on the next line becomes SQL NULL.
                spp.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);
               
                spp.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? DBNull.Value : (object)objStaff.BranchId, ParameterDirection.Input);
                spp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetStaff_StaffTypeWise", ds, tablelist, spp);
                string final = Convert.ToString(spp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spp.GetOutputParamValue("@Rmessage"));

                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // The staff id is read from the StaffMasterId column, as in the other
                        // lookups, and must be non-NULL for the conversion to succeed.
                        objStaffList.Add(new BO.Staff
                        {
                            StaffId = Convert.ToInt32(row["StaffMasterId"]),
                            StaffName = Convert.ToString(row["StaffName"]),
                           
                        });
                    }
                }
                // When no staff match, an empty list is returned with the procedure's own code;
                // only an exception produces code "0" here.
                ResponseStaff response = new ResponseStaff();
                response.responseCode = final;
                response.responseMessage = message;
                response.responseObject = objStaffList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


    }
}
