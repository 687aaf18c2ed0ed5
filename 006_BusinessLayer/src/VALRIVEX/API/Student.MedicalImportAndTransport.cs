/*
 * Moves student data between callers and SQL Server stored procedures: it saves or reads
 * per-student medical details, bulk-imports students from spreadsheet rows, and reads student
 * lists with transport or extended profile fields. Every method takes the same path: read the
 * connection string from the application's "Setting" hashtable, build an SpParameters list, run a
 * procedure through CommandExecutor, read the @Rcode and @Rmessage outputs, and map returned rows
 * onto BO objects. Collections go to the database as a DataTable sent as a structured table-valued
 * parameter. Results always come back in a ResponseStudent, and any exception becomes code "0"
 * with the exception message and a null responseObject, so callers must check responseCode instead
 * of catching. The methods share no instance state and can be called in any order, but each needs
 * a current HttpContext with the setting loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System.Web;
using BusinessLayer.VALRIVEX.API;

namespace BusinessLayer.VALRIVEX.API
{
    
    public partial class Student : Common
    {
        #region -----GetSaveStudentMedicalDetails------
        /// <summary>
        /// Sends the posted medical rows to GetSaveStudentMedicalDetails with branch, class,
        /// section and Action, then returns the rows the procedure reads back. With Action "save"
        /// (compared case-insensitively) the procedure's own code and message are passed through;
        /// with any other Action the response gets a fixed code "1" and "Show Record", so a read
        /// never shows the procedure's message. The returned list always holds one Student whose
        /// StudentMedicalDetails carries every returned row.
        /// </summary>
        public ResponseStudent GetSaveStudentMedicalDetails(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Stays null until a branch below assigns it; every path assigns it before returning.
            ResponseStudent response = null;
            try
            {
                Hashtable hash = new Hashtable();
                // The connection string comes from a Hashtable stored under
                // Application["Setting"]; if there is no current request or the key is missing,
                // the index or cast throws and the catch returns code "0".
                string conString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // Names the DataSet table that ExecuteDataSet fills; the reads below use
                // ds.Tables[0] by index rather than by this name.
                string[] tName = { "SchoolMaster" };

                // Columns added with only a name are string columns, so every value is stored as
                // text, and SQL Server maps a table-valued parameter by column position, so this
                // order must match the table type behind @StudentMedicalDetails.
                DataTable myDataTable = new DataTable();
                myDataTable.Columns.Add("StudentId");
                myDataTable.Columns.Add("Weight");
                myDataTable.Columns.Add("Height");
                myDataTable.Columns.Add("BloodGroup");
                myDataTable.Columns.Add("RemarksTerm1");

                int i = 1;
                // Each medical entry becomes one row; an empty list sends an empty table, and a
                // null list makes foreach throw, which ends in the catch with code "0".
                foreach (var obj in objStudent.StudentMedicalDetails)
                {
                    // Values go in the same order as the columns above, StudentId, Weight, Height,
                    // BloodGroup, RemarksTerm1; swapping Weight and Height here would store each
                    // in the other's column without any error.
                    myDataTable.Rows.Add(obj.StudentId, obj.Weight, obj.Height, obj.BloodGroup, obj.RemarksTerm1);
                    i += 1;
                }

                SpParameters _Params = new SpParameters(RdbmsType.SqlServer);
                // BranchId, ClassId and SectionId are sent as Int32 and pick the group of students
                // the procedure works on.
                _Params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                _Params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                _Params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // Action is also read back at the response step, where "save" decides whether the
                // procedure's code and message are passed through.
                _Params.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is needed for the table parameter because
                // DbType has no structured member.
                _Params.AddSQL("@StudentMedicalDetails", SqlDbType.Structured, myDataTable, ParameterDirection.Input);
                // The session id is recorded as the creating user of the saved rows.
                _Params.Add("@CreatedBy", DbType.Int32, objStudent.SessionId, ParameterDirection.Input);
                _Params.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The status code and message are output parameters, read back with
                // GetOutputParamValue only after the procedure has run.
                _Params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _Params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet fills ds with the procedure's result set and sets the output
                // parameter values used just below.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetSaveStudentMedicalDetails", ds, tName, _Params);

                // Convert.ToString turns a null or DBNull output into an empty string, so code is
                // empty rather than null when the procedure leaves @Rcode unset.
                string code = Convert.ToString(_Params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(_Params.GetOutputParamValue("@Rmessage"));

                // Filled only when the first result table has rows; otherwise the response still
                // carries an empty list.
                List<BO.StudentMedicalDetails> objStudentMedicalDetails = new List<BO.StudentMedicalDetails>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // StudentId goes through Convert.ToInt32, which throws on DBNull, so that
                        // column must never be null; the text columns map DBNull to an empty
                        // string instead.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentMedicalDetails.Add(new BO.StudentMedicalDetails
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                RemarksTerm1 = Convert.ToString(dr["RemarksTerm1"])
                            });
                        }
                    }

                    // The rows are wrapped in a single Student so the response keeps
                    // ResponseStudent's list-of-Student shape; callers read the medical rows from
                    // the first element's StudentMedicalDetails.
                    List<BusinessLayer.VALRIVEX.BO.Student> lstStdnt = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    lstStdnt.Add(new BusinessLayer.VALRIVEX.BO.Student { StudentMedicalDetails = objStudentMedicalDetails });

                    response = new ResponseStudent();
                    response.responseObject = lstStdnt;

                    if (ds.Tables.Count > 0)
                    {
                        // Action.ToLower() throws if Action is null, ending in the catch. For
                        // example, Action "Save" becomes "save" and passes the procedure's code
                        // and message through, while Action "Get" gets code "1" and "Show Record".
                        if (objStudent.Action.ToLower() == "save")
                        {
                            response.responseCode = code;
                            response.responseMessage = message;
                        }
                        else
                        {
                            response.responseCode = "1";
                            response.responseMessage = "Show Record";
                        }
                        // RecordCount is the row count of the first table, which equals the number
                        // of entries in StudentMedicalDetails.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Reached only when the procedure returned no table; the response keeps
                        // the empty wrapped list with code "0".
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    response = new ResponseStudent();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether a database error, a missing setting or a bad conversion,
                // becomes code "0" with the exception text, and whatever was built so far is
                // dropped.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


        #endregion


        #region  -------Import Student-------
        public ResponseStudent ImportStudentNew(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = null;
            try
            {
                Hashtable hash = new Hashtable();
                string conString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                string[] tName = { "Question" };

                // The 48 columns are sent by position, so adding a spreadsheet field means adding
                // a column here, a value at the same position in the Rows.Add call, and the same
                // column in the table type behind @lstExcel.
                DataTable myDataTable = new DataTable();
                myDataTable.Columns.Add("IndexNo");
                myDataTable.Columns.Add("StudentName");
                myDataTable.Columns.Add("EnrollmentNo");
                myDataTable.Columns.Add("Gender");
                myDataTable.Columns.Add("Class");
                myDataTable.Columns.Add("City");
                myDataTable.Columns.Add("MobileNo1");
                myDataTable.Columns.Add("MobileNo2");
                myDataTable.Columns.Add("LandlineNo");
                myDataTable.Columns.Add("Pincode");
                myDataTable.Columns.Add("AddressLine1");
                myDataTable.Columns.Add("AddressLine2");
                myDataTable.Columns.Add("FatherName");
                myDataTable.Columns.Add("MotherName");
                myDataTable.Columns.Add("DOB");
                myDataTable.Columns.Add("RollNo");
                myDataTable.Columns.Add("Section");
                myDataTable.Columns.Add("FatherJob");
                myDataTable.Columns.Add("FatherMaxQualification");
                myDataTable.Columns.Add("MotherJob");
                myDataTable.Columns.Add("MotherMaxQualification");
                myDataTable.Columns.Add("Terminal");
                myDataTable.Columns.Add("Transport");
                myDataTable.Columns.Add("Category");
                myDataTable.Columns.Add("AnniversaryDate");
                myDataTable.Columns.Add("AdmissionDate");
                myDataTable.Columns.Add("BankAccountNo");
                myDataTable.Columns.Add("AadharNumber");
                myDataTable.Columns.Add("RegistrationType");
                myDataTable.Columns.Add("StudentType");
                myDataTable.Columns.Add("InsertedType");
                myDataTable.Columns.Add("StudentStatus");
                myDataTable.Columns.Add("ParentsAccountNumber");
                myDataTable.Columns.Add("AdmissionNumber");
                myDataTable.Columns.Add("AdmissionStatus");
                myDataTable.Columns.Add("FeeGroupName");
                myDataTable.Columns.Add("FamilyIdNo");
                myDataTable.Columns.Add("ACID");
                myDataTable.Columns.Add("FatherAadharNo");
                myDataTable.Columns.Add("MotherAadharNo");
                myDataTable.Columns.Add("HouseName");
                myDataTable.Columns.Add("UseTransport");
                myDataTable.Columns.Add("UseCafeteria");
                myDataTable.Columns.Add("BusNo");
                myDataTable.Columns.Add("SRNNo");
                myDataTable.Columns.Add("SiblingName");
                myDataTable.Columns.Add("SiblingClass");
                myDataTable.Columns.Add("SubCategory");
              
                // Numbers the rows from 1 in list order and goes into IndexNo; three entries get
                // IndexNo 1, 2 and 3.
                int i = 1;
                foreach (var obj in objStudent.lstExcel)
                {
                    // The values follow the column list one for one, with the counter first;
                    // Rows.Add throws ArgumentException if more values than columns are given,
                    // which ends in the catch.
                    myDataTable.Rows.Add(i, obj.StudentName, obj.EnrollmentNo, obj.Gender, obj.Class, obj.City, obj.MobileNo1, obj.MobileNo2, obj.LandlineNo, obj.Pincode, obj.AddressLine1,
                        obj.AddressLine2, obj.FatherName, obj.MotherName, obj.DOB, obj.RollNo, obj.Section, obj.FatherJob, obj.FatherMaxQualification,
                        obj.MotherJob, obj.MotherMaxQualification, obj.Terminal, obj.Transport, obj.Category, obj.AnniversaryDate, obj.AdmissionDate, obj.BankAccountNo, obj.AadharNumber, obj.RegistrationType,
                        obj.StudentType, obj.InsertedType, obj.StudentStatus, obj.ParentsAccountNumber, obj.AdmissionNumber, obj.AdmissionStatus, obj.FeeGroupName,obj.FamilyIdNo,obj.ACID,obj.FatherAadharNo,obj.MotherAadharNo, obj.HouseName,obj.UseTransport,obj.UseCafeteria,obj.BusNo,obj.SRNNo,obj.SiblingName, obj.SiblingClass, obj.SubCategory);
                    i += 1;
                }

                SpParameters _Params = new SpParameters(RdbmsType.SqlServer);
                // The whole spreadsheet goes to the procedure in this one structured parameter, so
                // all rows are handed over in a single call.
                _Params.AddSQL("@lstExcel", SqlDbType.Structured, myDataTable, ParameterDirection.Input);
                // BranchId, SchoolId and InsertedUserID are sent as strings here, unlike the Int32
                // ids the other methods send.
                _Params.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                _Params.Add("@SchoolId", DbType.String, objStudent.SchoolId, ParameterDirection.Input);
                _Params.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                _Params.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _Params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _Params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without filling ds; only the output parameters
                // are read afterwards.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudentNew", _Params);

                // As in the other methods, a null or DBNull output becomes an empty string here.
                string code = Convert.ToString(_Params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(_Params.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();                
                // StudentId is taken from @Rcode, so a code of "5" gives StudentId 5, while an
                // empty or non-numeric code makes Convert.ToInt32 throw and the call returns code
                // "0" with the conversion error as its message.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    StudentId = Convert.ToInt32(code),                      
                });

                // Code and message pass straight through from the procedure; the list always holds
                // exactly one Student.
                response = new ResponseStudent();
                response.responseCode = code;
                response.responseMessage = message;
                response.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // Any failure, including a rejected table parameter or a database error, returns
                // code "0" and the exception message with a null responseObject.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        #endregion


        #region ---------GetStudentListWithTransportDetails----------
        /// <summary>
        /// Reads students from SP_GETStudentListTransportDetails, filtered by Action, school,
        /// class, section, branch and student id, and maps each row, including route, round, shift
        /// and transport number, onto a Student. Rows are mapped only when the procedure returns
        /// exactly one table. Code and message come straight from the procedure, and RecordCount is
        /// the first table's row count.
        /// </summary>
        public ResponseStudent GetStudentListWithTransportDetails(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = null;
            try
            {
                Hashtable hash = new Hashtable();
                // Same connection lookup as the other methods; it throws outside a request and the
                // catch turns that into code "0".
                string conString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // The single result set is loaded under this table name, though the mapping below
                // reads it by index 0.
                string[] tName = { "StudentMaster" };

                SpParameters _Params = new SpParameters(RdbmsType.SqlServer);
                // All six values are sent without checks; how Action and zero ids narrow the list
                // is decided inside the procedure.
                _Params.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                _Params.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                _Params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                _Params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                _Params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                _Params.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                _Params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _Params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListTransportDetails", ds, tName, _Params);

                // Read after the call, with null outputs turned into empty strings.
                string code = Convert.ToString(_Params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(_Params.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // Exactly one table is required: with two or more tables no rows are mapped and an
                // empty list is returned with the procedure's code.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Ids such as GenderId, CityId, SectionId, FeeGroupId and ACID fall back
                        // to 0 on DBNull, but ClassMasterId, IsActive, HaveAppacces, BranchId,
                        // CategoryId, TransportId and TerminalId are converted directly, so those
                        // columns must never be DBNull or the call returns code "0". Dates are
                        // formatted as two-digit day, two-digit month and four-digit year joined
                        // by hyphens, staying null on DBNull. Some properties read differently
                        // named columns: AdmissionNo from AdmissionNumber, BankAccountNo from
                        // ParentsAccountNumber, FeeGroupName from FeeGroup. Password is always set
                        // to null instead of being read, while Username is copied.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = dr["GenderId"] == DBNull.Value || dr["GenderId"] == null ? 0 : Convert.ToInt32(dr["GenderId"].ToString()),
                            CityName = Convert.ToString(dr["CityName"]),
                            CityId = dr["CityId"] == DBNull.Value || dr["CityId"] == null ? 0 : Convert.ToInt32(dr["CityId"].ToString()),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString()),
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
                            SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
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
                            AppDownload = Convert.ToString(dr["AppDownload"]),
                            BranchAddress = Convert.ToString(dr["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dr["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dr["SchoolCode"]),
                            UDISECode = Convert.ToString(dr["UDISECode"]),
                            BranchLogo = Convert.ToString(dr["BranchLogo"]),
                            CurrentBatch = Convert.ToString(dr["CurrentBatch"]),
                            UseTransport = Convert.ToString(dr["UseTransport"]),
                            UseCafeteria = Convert.ToString(dr["UseCafeteria"]),
                            BusNo = Convert.ToString(dr["BusNo"]),
                            SiblingName = Convert.ToString(dr["SiblingName"]),
                            SiblingClass = Convert.ToString(dr["SiblingClass"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            SchoolLoginCode = Convert.ToString(dr["SchoolLoginCode"]),
                            Username = Convert.ToString(dr["Username"]),
                            Password = null,
                            RouteName = Convert.ToString(dr["RouteName"]),
                            RoundNo = Convert.ToString(dr["RoundNo"]),
                            ShiftName = Convert.ToString(dr["ShiftName"]),
                            TransportNo = Convert.ToString(dr["TransportNo"])
                        });
                    }
                }

                response = new ResponseStudent();
                // RecordCount counts the first table's rows, so it equals the mapped list's length
                // whenever exactly one table came back.
                response.RecordCount = ds.Tables[0].Rows.Count;
                response.responseCode = code;
                response.responseMessage = message;
                response.responseObject = objStudentList;               
                
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any failure, including a missing column or a null in a directly converted id,
                // returns code "0" with the exception message and a null responseObject.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        #endregion                

        #region ---------GetStudentListWithFilter3----------
        /// <summary>
        /// Takes the same six request values and the same single-table rule as the transport
        /// listing but calls a different procedure with a wider row mapping. It adds Date, email,
        /// annual income, hostel number, registration and board roll numbers, session, parent and
        /// guardian image paths, PermanentEducationNum, LetterNo and ApaarId, and leaves out route,
        /// round, shift and transport number. Unlike the transport listing it does not set
        /// RecordCount, so callers count the returned list themselves.
        /// </summary>
        public ResponseStudent GetStudentListWithFilter3(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = null;
            try
            {
                Hashtable hash = new Hashtable();
                // Same connection lookup as the other methods; without a request or the setting it
                // throws and the catch answers with code "0".
                string conString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                string[] tName = { "StudentMaster" };

                SpParameters _Params = new SpParameters(RdbmsType.SqlServer);
                // The filters are passed unchanged to the procedure, which alone decides how
                // Action and each id narrow the result.
                _Params.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                _Params.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                _Params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                _Params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                _Params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                _Params.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                _Params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _Params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter3_15June2024", ds, tName, _Params);

                // Read after the call; a null or DBNull output becomes an empty string.
                string code = Convert.ToString(_Params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(_Params.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // Only a single returned table is mapped; any other table count leaves the list
                // empty while code and message still come from the procedure.
                if (ds != null && ds.Tables.Count == 1)
                {
                    // Date is copied with Convert.ToString, so a date value keeps the current
                    // culture's default text form instead of the fixed day-month-year format used
                    // for DOB and the other dates. PermanentEducationNum and LetterNo are
                    // converted directly with Convert.ToInt64 and Convert.ToInt32, so like
                    // ClassMasterId and CategoryId they must never be DBNull. Text columns such as
                    // EmailId or ApaarId map DBNull to an empty string, and Password is always
                    // null.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            Date = Convert.ToString(dr["Date"]),
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = dr["GenderId"] == DBNull.Value || dr["GenderId"] == null ? 0 : Convert.ToInt32(dr["GenderId"].ToString()),
                            CityName = Convert.ToString(dr["CityName"]),
                            CityId = dr["CityId"] == DBNull.Value || dr["CityId"] == null ? 0 : Convert.ToInt32(dr["CityId"].ToString()),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString()),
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
                            SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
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
                            AppDownload = Convert.ToString(dr["AppDownload"]),
                            BranchAddress = Convert.ToString(dr["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dr["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dr["SchoolCode"]),
                            UDISECode = Convert.ToString(dr["UDISECode"]),
                            BranchLogo = Convert.ToString(dr["BranchLogo"]),
                            CurrentBatch = Convert.ToString(dr["CurrentBatch"]),
                            UseTransport = Convert.ToString(dr["UseTransport"]),
                            UseCafeteria = Convert.ToString(dr["UseCafeteria"]),
                            BusNo = Convert.ToString(dr["BusNo"]),
                            SiblingName = Convert.ToString(dr["SiblingName"]),
                            SiblingClass = Convert.ToString(dr["SiblingClass"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            SchoolLoginCode = Convert.ToString(dr["SchoolLoginCode"]),
                            Username = Convert.ToString(dr["Username"]),
                            Password = null,
                            EmailId = Convert.ToString(dr["EmailId"]),
                            AnnualIncome = Convert.ToString(dr["annualincome"]),
                            HostelNo = Convert.ToString(dr["hostelno"]),
                            RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                            RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                            Session = Convert.ToString(dr["Session"]),
                            CBSERollNo = Convert.ToString(dr["CBSERollNo"]),
                            FatherImage = Convert.ToString(dr["FatherImage"]),
                            MotherImage = Convert.ToString(dr["MotherImage"]),
                            CBSERollNoX = Convert.ToString(dr["CBSERollNoX"]),
                            CBSERollNoXII = Convert.ToString(dr["CBSERollNoXII"]),
                            GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                            GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                            PermanentEducationNum = Convert.ToInt64(dr["PermanentEducationNum"]),
                            LetterNo = Convert.ToInt32(dr["LetterNo"]),
                            ApaarId=Convert.ToString(dr["ApaarId"]),
                        });
                    }
                }


                // Code and message pass straight through; an empty list comes back when no rows
                // match or more than one table was returned.
                response = new ResponseStudent();
                response.responseCode = code;
                response.responseMessage = message;
                response.responseObject = objStudentList;
            }
            
            catch(Exception ex)
                {
                StackTrace st = new StackTrace();
                // Any failure, such as a missing column or an unconvertible value in any row,
                // discards the partial list and returns code "0" with the exception message.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                    return response;
                }
            // Every successful path through the try reaches this return with response already
            // assigned.
            return response;
            

        }
        #endregion
    }
}
