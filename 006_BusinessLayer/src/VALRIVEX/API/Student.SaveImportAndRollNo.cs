/*
 * Adds, updates, bulk-imports and lists student records, and assigns roll numbers, by calling SQL
 * Server stored procedures. Each public method reads the connection string from the "Setting"
 * hashtable in application state, builds its own CommandExecutor and SpParameters, runs the
 * procedure and copies its @Rcode and @Rmessage outputs into a ResponseStudent whose
 * responseObject is a List<BO.Student>. The single-student saves turn dd-MM-yyyy dates into
 * yyyy-MM-dd and read the saved id back, the import sends all sheet rows as one DataTable, the
 * list method maps one result table into Student objects, and the roll-number method makes one
 * call per entry. These methods keep no state of their own between calls, so they can be called in
 * any order. Each one turns any exception into responseCode "0" carrying the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        public ResponseStudent SaveUpdateStudent(BO.Student objStudent)
        {
            // Stays null until the try block finishes; both the normal path and the catch assign a
            // new ResponseStudent before returning, so the result handed back is never null.
            ResponseStudent ObjResponseStudent = null;
            try
            {
                // The connection string is looked up on every call from the "Setting" hashtable in
                // HttpContext.Current.Application, so the method needs a live ASP.NET request;
                // without one HttpContext.Current is null and the resulting exception comes back
                // as code "0". A missing "ConnectionString" key yields null here, and the cast to
                // string still succeeds.
                string ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // A new executor is created on each call and lives only for the length of this
                // method.
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                // Parameters are only collected here and sent when ExecuteDBQuery runs; every name
                // added must match a parameter declared by SP_AddUpdateStudent.
                SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                // StudentId is InputOutput: the value sent picks the record, and the procedure
                // writes back the id it saved, which is read after execution.
                Parameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                // Text fields are passed exactly as the object holds them; this method makes no
                // null-to-empty substitution for them, unlike the two subject lists below.
                Parameters.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                Parameters.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                Parameters.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                Parameters.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                // Id fields go in as Int32 straight from the object; this method makes no
                // conversion of zero to NULL, so a zero id reaches the procedure as zero.
                Parameters.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                Parameters.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                Parameters.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                Parameters.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                Parameters.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // A null subject list is sent as an empty string instead of DBNull, so the
                // procedure always receives a non-null value for these two.
                Parameters.Add("@SubjectList", DbType.String, (objStudent.SubjectList == null) ? "" : objStudent.SubjectList, ParameterDirection.Input);
                Parameters.Add("@SubjectIdList", DbType.String, (objStudent.SubjectIdList == null) ? "" : objStudent.SubjectIdList, ParameterDirection.Input);
                Parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                Parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                Parameters.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                Parameters.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                Parameters.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                Parameters.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                Parameters.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                Parameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                Parameters.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                Parameters.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                Parameters.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);
                // The job and qualification parameters take the *Name properties of the object, so
                // the procedure receives text for these four, not ids.
                Parameters.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                Parameters.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                Parameters.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                Parameters.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                Parameters.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // These four are always sent as NULL from this method; only the bulk import
                // supplies them.
                Parameters.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameters.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameters.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameters.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                // Dates arrive as "dd-MM-yyyy" and are sent as "yyyy-MM-dd" strings, e.g.
                // "05-03-2012" becomes "2012-03-05". Any other format throws FormatException and
                // the whole save returns code "0" without calling the procedure. A null or empty
                // value is sent as DBNull.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime dtAdmission;
                    // ParseExact with a fixed pattern needs exactly two digits for day and month,
                    // four for the year and dashes as separators, so single-digit days or months,
                    // or slashes, are rejected.
                    dtAdmission = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parameters.Add("@AdmissionDate", DbType.String, dtAdmission.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    Parameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime dtAnnivarsry;
                    dtAnnivarsry = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parameters.Add("@AnniversaryDate", DbType.String, dtAnnivarsry.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    Parameters.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime dtDOB;
                    dtDOB = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parameters.Add("@DOB", DbType.String, dtDOB.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    Parameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                Parameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                Parameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                Parameters.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                // The acting user id is taken from the object passed in; it is not read from the
                // request here.
                Parameters.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The caller's IP address is recorded with each save.
                Parameters.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                Parameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                // FeeGroupId is sent as a string, while the other id fields in this list go as
                // Int32.
                Parameters.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                Parameters.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                Parameters.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                Parameters.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                Parameters.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                Parameters.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                Parameters.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);

                Parameters.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                // ImagePath is passed on as given; this method neither reads nor checks any file
                // at that path.
                Parameters.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);



                // The procedure sets @Rcode and @Rmessage; they are passed straight to the caller
                // unchanged.
                Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure without reading any result set; only the output parameters
                // are used after this line. An exception raised by the call skips the rest of the
                // try, so no StudentId is read and the catch returns code "0".
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStudent", Parameters);
                // Convert.ToString turns a DBNull value into an empty string, so if the value read
                // back for @Rcode or @Rmessage is DBNull the caller sees "" rather than null.
                string responseCode = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));
                // Convert.ToInt32 on this string throws if the procedure returns the id as NULL,
                // since Convert.ToString of DBNull gives an empty string; the catch then reports
                // "0" although the procedure has already run.
                string StudentId = Convert.ToString(Parameters.GetOutputParamValue("@StudentId"));
                // A list is built even though it always holds exactly one element, since every
                // method here hands a List<BO.Student> to responseObject.
                List<BO.Student> objStudentList = new List<BO.Student>();
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(StudentId)
                });
                // The response object is only created after every conversion above has succeeded,
                // so a partly filled success response is never returned.
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = responseCode;
                ObjResponseStudent.responseMessage = responseMessage;
                ObjResponseStudent.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing "Setting" entry or a failed date parse,
                // becomes responseCode "0" with the exception text and a null responseObject.
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = "0";
                ObjResponseStudent.responseMessage = ex.Message;
                ObjResponseStudent.responseObject = null;
                return ObjResponseStudent;
            }
            return ObjResponseStudent;
        }
        /// <summary>
        /// Same as SaveUpdateStudent but also sends FatherEmail and MotherEmail and calls
        /// SP_AddUpdateStudentAmerican. Changes to the shared parameters must be made in both
        /// methods.
        /// </summary>
        public ResponseStudent SaveUpdateStudentAmerican(BO.Student objStudent)
        {
            ResponseStudent ObjResponseStudent = null;
            try
            {
                // The connection string comes from the same application "Setting" entry as in
                // SaveUpdateStudent, with the same need for a live request context.
                string ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                Parameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                Parameters.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                Parameters.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                Parameters.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                // The only parameters added beyond SaveUpdateStudent are this one and MotherEmail.
                Parameters.Add("@FatherEmail", DbType.String, objStudent.FatherEmail, ParameterDirection.Input);
                Parameters.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                Parameters.Add("@MotherEmail", DbType.String, objStudent.MotherEmail, ParameterDirection.Input);
                Parameters.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                Parameters.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                Parameters.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                Parameters.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                Parameters.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // Null subject lists become empty strings exactly as in SaveUpdateStudent.
                Parameters.Add("@SubjectList", DbType.String, (objStudent.SubjectList == null) ? "" : objStudent.SubjectList, ParameterDirection.Input);
                Parameters.Add("@SubjectIdList", DbType.String, (objStudent.SubjectIdList == null) ? "" : objStudent.SubjectIdList, ParameterDirection.Input);
                Parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                Parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                Parameters.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                Parameters.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                Parameters.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                Parameters.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                Parameters.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                Parameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                Parameters.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                Parameters.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                Parameters.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);
                Parameters.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                Parameters.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                Parameters.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                Parameters.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                Parameters.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // These four are sent as NULL here as well.
                Parameters.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameters.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameters.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameters.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                // Same date handling as SaveUpdateStudent: "dd-MM-yyyy" in, "yyyy-MM-dd" out,
                // empty sent as DBNull, any other format throws.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime dtAdmission;
                    dtAdmission = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parameters.Add("@AdmissionDate", DbType.String, dtAdmission.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    Parameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime dtAnnivarsry;
                    dtAnnivarsry = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parameters.Add("@AnniversaryDate", DbType.String, dtAnnivarsry.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    Parameters.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime dtDOB;
                    dtDOB = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parameters.Add("@DOB", DbType.String, dtDOB.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    Parameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // From BranchId to ImagePath the parameters match SaveUpdateStudent one for one,
                // with the same types and sources.
                Parameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                Parameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                Parameters.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                Parameters.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                Parameters.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                Parameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                Parameters.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                Parameters.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                Parameters.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                Parameters.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                Parameters.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                Parameters.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                Parameters.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                Parameters.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                Parameters.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);


                Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name and the two email parameters set this call apart; the
                // outputs are read and the response built exactly as in SaveUpdateStudent.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStudentAmerican", Parameters);
                string responseCode = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));
                // As in SaveUpdateStudent, a NULL id from the procedure makes Convert.ToInt32
                // throw after the save has run.
                string StudentId = Convert.ToString(Parameters.GetOutputParamValue("@StudentId"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(StudentId)
                });
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = responseCode;
                ObjResponseStudent.responseMessage = responseMessage;
                ObjResponseStudent.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = "0";
                ObjResponseStudent.responseMessage = ex.Message;
                ObjResponseStudent.responseObject = null;
                return ObjResponseStudent;
            }
            return ObjResponseStudent;
        }

        /// <summary>
        /// Bulk-imports spreadsheet rows in one procedure call; the response holds a single item
        /// carrying the response code.
        /// </summary>
        public ResponseStudent ImportStudent(BO.Student objStudent)
        {
            ResponseStudent ObjResponseStudent = null;
            try
            {
                // Only BranchId, SchoolId, InsertedUserID and lstExcel are read from objStudent;
                // none of its single-student fields are used by the import.
                string ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);

                // Each column is added by name only, so all 41 are string columns; the integer
                // IndexNo and any non-string entry value are converted to text when the row is
                // added, and a null value is stored as DBNull.
                DataTable user_dt = new DataTable();
                user_dt.Columns.Add("IndexNo");
                user_dt.Columns.Add("StudentName");
                user_dt.Columns.Add("EnrollmentNo");
                // Gender, Class, City, Section, Terminal, Transport, Category and FeeGroupName
                // carry the names from the sheet, where the single-student save sends ids such as
                // GenderId and CityId; this method performs no lookup from name to id.
                user_dt.Columns.Add("Gender");
                user_dt.Columns.Add("Class");
                user_dt.Columns.Add("City");
                user_dt.Columns.Add("MobileNo1");
                user_dt.Columns.Add("MobileNo2");
                user_dt.Columns.Add("LandlineNo");
                user_dt.Columns.Add("Pincode");
                user_dt.Columns.Add("AddressLine1");
                user_dt.Columns.Add("AddressLine2");
                user_dt.Columns.Add("FatherName");
                user_dt.Columns.Add("MotherName");
                // DOB, AnniversaryDate and AdmissionDate are copied as whatever text each entry
                // holds; unlike the single-student saves, no dd-MM-yyyy parsing or reformatting
                // happens in this method.
                user_dt.Columns.Add("DOB");
                user_dt.Columns.Add("RollNo");
                user_dt.Columns.Add("Section");
                user_dt.Columns.Add("FatherJob");
                user_dt.Columns.Add("FatherMaxQualification");
                user_dt.Columns.Add("MotherJob");
                user_dt.Columns.Add("MotherMaxQualification");
                user_dt.Columns.Add("Terminal");
                user_dt.Columns.Add("Transport");
                user_dt.Columns.Add("Category");
                user_dt.Columns.Add("AnniversaryDate");
                user_dt.Columns.Add("AdmissionDate");
                user_dt.Columns.Add("BankAccountNo");
                user_dt.Columns.Add("AadharNumber");
                user_dt.Columns.Add("RegistrationType");
                user_dt.Columns.Add("StudentType");
                user_dt.Columns.Add("InsertedType");
                user_dt.Columns.Add("StudentStatus");
                user_dt.Columns.Add("ParentsAccountNumber");
                user_dt.Columns.Add("AdmissionNumber");
                user_dt.Columns.Add("AdmissionStatus");
                user_dt.Columns.Add("FeeGroupName");
                user_dt.Columns.Add("FamilyIdNo");
                user_dt.Columns.Add("ACID");
                user_dt.Columns.Add("FatherAadharNo");
                user_dt.Columns.Add("MotherAadharNo");
                user_dt.Columns.Add("HouseName");


                // IndexNo is 1-based and follows the order of lstExcel, so a row can be traced
                // back to its position in the uploaded sheet. An empty lstExcel still calls the
                // procedure with an empty table; a null lstExcel throws and is reported as code
                // "0".
                int i = 1;
                foreach (ExcelStudentImport objEntry in objStudent.lstExcel)
                {
                    // The array holds 41 values, one per column in the same order. Rows.Add throws
                    // ArgumentException when given more values than columns and fills missing
                    // trailing columns with their defaults, so adding a column means adding its
                    // value at the same position.
                    user_dt.Rows.Add(new object[]
                    {
                        i,
                        objEntry.StudentName,
                        objEntry.EnrollmentNo,
                        objEntry.Gender,
                        objEntry.Class,
                        objEntry.City,
                        objEntry.MobileNo1,
                        objEntry.MobileNo2,
                        objEntry.LandlineNo,
                        objEntry.Pincode,
                        objEntry.AddressLine1,
                        objEntry.AddressLine2,
                        objEntry.FatherName,
                        objEntry.MotherName,
                        objEntry.DOB,
                        objEntry.RollNo,
                        objEntry.Section,
                        objEntry.FatherJob,
                        objEntry.FatherMaxQualification,
                        objEntry.MotherJob,
                        objEntry.MotherMaxQualification,
                        objEntry.Terminal,
                        objEntry.Transport,
                        objEntry.Category,
                        objEntry.AnniversaryDate,
                        objEntry.AdmissionDate,
                        objEntry.BankAccountNo,
                        objEntry.AadharNumber,
                        objEntry.RegistrationType,
                        objEntry.StudentType,
                        objEntry.InsertedType,
                        objEntry.StudentStatus,
                        objEntry.ParentsAccountNumber,
                        objEntry.AdmissionNumber,
                        objEntry.AdmissionStatus,
                        objEntry.FeeGroupName,
                        objEntry.FamilyIdNo,
                        objEntry.ACID,
                        objEntry.FatherAadharNo,
                        objEntry.MotherAadharNo,
                        objEntry.HouseName
                    });
                    // i is advanced after each row, so with three entries the rows carry IndexNo
                    // 1, 2 and 3 and i ends at 4.
                    i++;
                }
                // The parameter set is built only after the whole table is filled, so a failure
                // while adding rows means the procedure is never called.
                SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                // The DataTable is passed as a table-valued parameter. Its columns are matched by
                // position, so the order of Columns.Add above and the value order in Rows.Add must
                // match each other and the table type the procedure expects.
                Parameters.AddSQL("@lstExcel", SqlDbType.Structured, user_dt, ParameterDirection.Input);
                // BranchId, SchoolId and InsertedUserID are sent as strings here, although the
                // single-student save sends them as Int32.
                Parameters.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                Parameters.Add("@SchoolId", DbType.String, objStudent.SchoolId, ParameterDirection.Input);
                Parameters.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                // The parameter name is spelled "@IPAddress" here but "@IPAddess" in the other
                // methods; each must match its own procedure.
                Parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // All rows go to sp_ImportStudent in this single call, rather than one call per
                // student as AssignRollNo does.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudent", Parameters);
                string responseCode = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // The import's response code is reused as the StudentId of the single returned
                // item, so Convert.ToInt32 throws if the procedure returns a non-numeric code, and
                // the catch then reports "0" even though the import may already have run.
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(responseCode)
                });
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = responseCode;
                ObjResponseStudent.responseMessage = responseMessage;
                ObjResponseStudent.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = "0";
                ObjResponseStudent.responseMessage = ex.Message;
                ObjResponseStudent.responseObject = null;
                return ObjResponseStudent;
            }
            return ObjResponseStudent;
        }

        /// <summary>
        /// Reads students through SP_GETClasswiseStudentList using Action, StudentId, ClassId and
        /// SectionId from objStudent and maps each returned row to a BO.Student. Action is handed
        /// to the procedure unchanged; this method does not interpret it. Unlike the other methods,
        /// it builds the response inside the try and returns directly from both branches.
        /// </summary>
        public ResponseStudent GETClasswiseStudentList(BO.Student objStudent)
        {
            try
            {
                string ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                // Created empty here and filled in place by ExecuteDataSet below.
                DataSet objDs = new DataSet();
                // The first result set is named "StudentMaster"; the loop below still reads it by
                // index.
                string[] lstTables = { "StudentMaster" };
                SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                // StudentId is input only here, unlike the save methods, so nothing is written
                // back to it.
                Parameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                Parameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                Parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                Parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills objDs from the procedure's result sets; the output parameters are read
                // only after this call returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETClasswiseStudentList", objDs, lstTables, Parameters);
                string responseCode = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (objDs != null)
                {
                    // Rows are read only when exactly one table comes back; any other count
                    // returns an empty list with the procedure's code and message.
                    if (objDs.Tables.Count == 1)
                    {
                        // Each row must have the columns StudentMasterId, StudentName,
                        // EnrollmentNo, Gender, DOB, ClassSubjectList, IsActive and BatchNo; a
                        // missing column makes the row indexer throw, and the whole call returns
                        // code "0".
                        foreach (DataRow rw in objDs.Tables[0].Rows)
                        {
                            // Convert.ToString gives "" for a NULL text column, but
                            // Convert.ToInt32 throws on a NULL StudentMasterId or IsActive, which
                            // discards the rows already mapped. DOB is turned back into
                            // dd-MM-yyyy, the same format the save methods accept, so a value read
                            // here can be sent back to a save unchanged; a NULL DOB becomes an
                            // empty string.
                            objStudentList.Add(new BO.Student()
                            {
                                StudentId = Convert.ToInt32(rw["StudentMasterId"]),
                                StudentName = Convert.ToString(rw["StudentName"]),
                                EnrollmentNo = Convert.ToString(rw["EnrollmentNo"]),
                                Gender = Convert.ToString(rw["Gender"]),
                                DOB = (rw["DOB"] == DBNull.Value) ? "" : Convert.ToDateTime(rw["DOB"]).ToString("dd-MM-yyyy"),
                                SubjectList = Convert.ToString(rw["ClassSubjectList"]),
                                IsActive = Convert.ToInt32(rw["IsActive"]),
                                Session = Convert.ToString(rw["BatchNo"]),
                            });
                        }
                    }
                }

                ResponseStudent ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = responseCode;
                ObjResponseStudent.responseMessage = responseMessage;
                ObjResponseStudent.responseObject = objStudentList;
                return ObjResponseStudent;
            }
            catch (Exception ex)
            {
                ResponseStudent ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = "0";
                ObjResponseStudent.responseMessage = ex.Message;
                ObjResponseStudent.responseObject = null;
                return ObjResponseStudent;
            }
        }
        /// <summary>
        /// Assigns roll numbers one student at a time and reports which ones returned code "0".
        /// </summary>
        public ResponseStudent AssignRollNo(BO.Student objStudent, BO.Common objCommon)
        {
            ResponseStudent ObjResponseStudent = null;
            try
            {
                string RollNoList = "";
                // The connection string is read once before the loop and reused by each entry's
                // executor.
                string ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // A null AssignRollNoList throws and returns code "0"; an empty one makes no calls
                // and returns code "1" with an empty RollNoList.
                foreach (AssignRollNo obj in objStudent.AssignRollNoList)
                {
                    // A new executor is built for every entry, so each roll number goes in its own
                    // call; an exception part way through leaves earlier assignments in place and
                    // discards the collected list.
                    CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                    SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                    // Each entry carries its own StudentId, RollNo and ClassId, so one request can
                    // assign roll numbers in more than one class.
                    Parameters.Add("@StudentId", DbType.Int32, obj.StudentId, ParameterDirection.Input);
                    // RollNo is sent as Int32 here, while the save methods send it as a string.
                    Parameters.Add("@RollNo", DbType.Int32, obj.RollNo, ParameterDirection.Input);
                    Parameters.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
                    // The user id comes from objCommon, not objStudent, and the same value is sent
                    // with every entry.
                    Parameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                    Parameters.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignRollNo", Parameters);
                    // Only @Rcode is read back; each call's @Rmessage is discarded, so the
                    // procedure's message for an entry never reaches the caller.
                    string responseCode = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                    // Collects roll numbers whose call returned "0" as their response code. Each
                    // is prepended, so the list reads newest first with a trailing comma; for roll
                    // numbers 3 then 7 both returning "0" the result is "7,3,". An empty string
                    // means no call returned "0".
                    if (responseCode == "0")
                    {
                        RollNoList = obj.RollNo + "," + RollNoList;
                    }
                }
                // The result is a one-item list whose only filled field is RollNoList; no
                // StudentId is returned.
                List<BO.Student> objStudentList = new List<BO.Student>();
                objStudentList.Add(new BO.Student
                {
                    RollNoList = Convert.ToString(RollNoList)
                });
                ObjResponseStudent = new ResponseStudent();
                // The overall code is always "1" once the loop finishes, whatever each procedure
                // call returned; per-student outcomes appear only in RollNoList.
                ObjResponseStudent.responseCode = "1";
                // The message is a fixed string, not any procedure's @Rmessage.
                ObjResponseStudent.responseMessage = "Sucess";
                ObjResponseStudent.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                ObjResponseStudent = new ResponseStudent();
                ObjResponseStudent.responseCode = "0";
                ObjResponseStudent.responseMessage = ex.Message;
                ObjResponseStudent.responseObject = null;
                return ObjResponseStudent;
            }
            return ObjResponseStudent;
        }
    }
}
