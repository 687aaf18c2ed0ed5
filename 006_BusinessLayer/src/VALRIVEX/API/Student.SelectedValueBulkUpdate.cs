/*
 * Sends student data between callers and SQL Server stored procedures: a filtered student list
 * comes back as JSON, a batch of per-column changes goes in as one table-valued parameter, and
 * single student records are added or changed. Each public method reads the connection string from
 * the application-wide "Setting" Hashtable, builds its own CommandExecutor and SpParameters, runs
 * one procedure, then reads the @Rcode and @Rmessage output parameters. On success the caller gets
 * a ResponseStudent whose responseObject is a list holding exactly one BO.Student. On any
 * exception the method instead returns responseCode "0", the exception message and a null
 * responseObject. No state is shared between calls, but every method needs a current HTTP context
 * whose Application store already holds "Setting" with a "ConnectionString" entry.
 */
using System;
using System.Collections.Generic;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;
using System.Collections;
using System.Security.Cryptography;
using dal;
using System.Data;
using System.Diagnostics;


namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student:Common
    {
        /// <summary>
        /// Runs SP_GETStudentListWithSelectedValue with seven string filters and returns the first
        /// result table as a JSON string. The caller reads it from the dtasstring property of the
        /// single Student in responseObject. The filters are passed through unchanged, so their
        /// format is whatever the procedure expects.
        /// </summary>
        public ResponseStudent GETStudentListWithSelectedValue(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string strJson = string.Empty;
            try
            {
                // This lookup runs inside the try block. A missing HTTP context, a missing
                // "Setting" entry or a missing connection string therefore throws, and the caller
                // receives code "0" instead of an unhandled exception.
                Hashtable Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor CmdExec = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableName = { "StudentMaster" };

                SpParameters sqlParams = new SpParameters(RdbmsType.SqlServer);
                // Each filter is bound as a string even when it names an id. A null property is
                // handed to SpParameters as it stands, with no substitution here.
                sqlParams.Add("@SchoolIdSelected", DbType.String, objStudent.SchoolIdSelected, ParameterDirection.Input);
                sqlParams.Add("@ClassIdSelected", DbType.String, objStudent.ClassIdSelected, ParameterDirection.Input);
                sqlParams.Add("@SectionIdSelected", DbType.String, objStudent.SectionIdSelected, ParameterDirection.Input);
                sqlParams.Add("@BranchIdSelected", DbType.String, objStudent.BranchIdSelected, ParameterDirection.Input);
                sqlParams.Add("@ActiveStatusSelected", DbType.String, objStudent.ActiveStatusSelected, ParameterDirection.Input);
                sqlParams.Add("@AdmissionStatusSelected", DbType.String, objStudent.AdmissionStatusSelected, ParameterDirection.Input);
                sqlParams.Add("@SelectedvaluesSelected", DbType.String, objStudent.SelectedvaluesSelected, ParameterDirection.Input);

                // @Rcode and @Rmessage are output-only. The 0 and "" given here only seed the
                // parameters, and the values the procedure writes are read back after execution.
                sqlParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The TableName array names the first result table "StudentMaster" inside
                // dsResult. Only Tables[0] is read below, so any further result sets the procedure
                // returns are ignored.
                CmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithSelectedValue", dsResult, TableName, sqlParams);
                // Output values can be read only after ExecuteDataSet has returned, so these reads
                // must stay below the call. Convert.ToString turns a null into an empty string
                // rather than throwing.
                string returnCode = Convert.ToString(sqlParams.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(sqlParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // The table is serialized only when it has rows. With zero rows strJson stays
                // string.Empty, so callers must treat an empty dtasstring as "no students" rather
                // than as an empty JSON array.
                if (dsResult!= null && dsResult.Tables[0].Rows.Count > 0)
                {
                    // convert dataset to json
                   strJson = JsonConvert.SerializeObject(dsResult.Tables[0]);

                }
                // The JSON is wrapped in a one-item list, so the response shape matches the other
                // methods, which also return a Student list. A caller should always read index 0.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    dtasstring = strJson,
                });
                return new ResponseStudent
                {
                    responseCode = returnCode,
                    responseMessage = returnMessage,
                    responseObject = objStudentList
                };
            }

            catch(Exception ex)
            {
                StackTrace st = new StackTrace();
                // Every failure, including a connection or procedure error, collapses to code "0"
                // with the exception text, so callers cannot tell the failure kinds apart by code.
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends every StudentBulkUpdationSelected entry of objStudent to
        /// [dbo].[UpdateStudentInBulkWithSelectedValue] in a single call as a table-valued
        /// parameter. Each entry names a student, a column name and the new value for it, and the
        /// procedure applies all of them in one round trip.
        /// </summary>
        public ResponseStudent UpdateStudentInBulkWithSelectedValue(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            // The response is assigned in both the success path and the catch path, so the null
            // here is never what the method returns.
            ResponseStudent response = null;
            try
            {

                Hashtable Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor CmdExec = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableName = { "Question" };

                DataTable dt = new DataTable();
                // count numbers the rows from 1 in list order. With three items the Row column
                // holds 1, 2 and 3, which gives the procedure each change's position in the
                // original list.
                int count = 1;
                // These columns have no declared type, so they default to string. SqlClient maps
                // DataTable columns to a table-valued parameter by position, so this order
                // (StudentId, columnName, columnValue, BranchId, ClassId, Row) must match the
                // table type the procedure declares.
                dt.Columns.Add("StudentId");
                dt.Columns.Add("columnName");
                dt.Columns.Add("columnValue");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("Row");

                // If StudentBulkUpdationSelected is null, the foreach throws and the catch returns
                // code "0". An empty list is not rejected here, and a table with zero rows is sent
                // to the procedure.
                foreach (BusinessLayer.VALRIVEX.BO.StudentBulkUpdationSelected item in objStudent.StudentBulkUpdationSelected)
                {
                    // The values are passed positionally, so their order here must match the
                    // column order added above.
                    dt.Rows.Add(item.StudentId, item.columnName, item.columnValue, item.BranchId, item.ClassId, count);
                    count++;
                }
                
                SpParameters sqlParams = new SpParameters(RdbmsType.SqlServer);

                // The DataTable is bound as SqlDbType.Structured through AddSQL rather than Add,
                // because the DbType overload used elsewhere in this file has no table-valued
                // type.
                sqlParams.AddSQL("@StudentList", System.Data.SqlDbType.Structured, dt, ParameterDirection.Input);


                sqlParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling dsResult, so only the output
                // parameters carry results back.
                CmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[UpdateStudentInBulkWithSelectedValue]", sqlParams);
                string returnCode = Convert.ToString(sqlParams.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(sqlParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // The StudentId placed in the response is the numeric result code, not a student's
                // id. If the code text cannot be parsed as an integer, Convert.ToInt32 throws and
                // the catch branch answers instead.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    StudentId = Convert.ToInt32(returnCode),
                });
                response = new ResponseStudent();
                response.responseCode = returnCode;
                response.responseMessage = returnMessage;
                response.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // The catch discards any partial work on the C# side. Whether the database changes
                // made before the failure are kept depends on the procedure, not on this method.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }

        public ResponseStudent SaveUpdateStudentNewHoly(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            ResponseStudent response = null;
            try
            {

                Hashtable Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor CmdExec = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableName = { "StudentMaster" };

                SpParameters sqlParams = new SpParameters(RdbmsType.SqlServer);

                // Parameters are bound by name, so the order of these Add calls does not have to
                // follow the procedure's parameter order. Each name, though, must match one the
                // procedure declares.
                sqlParams.Add("@ShiftRemarks", DbType.String, objStudent.ShiftRemarks, ParameterDirection.Input);

                // @StudentId is InputOutput. The caller's id goes in, and the procedure can write
                // an id back that is read after execution. For a new record, that written-back
                // value is the only place the caller learns the id.
                sqlParams.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                sqlParams.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                sqlParams.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                sqlParams.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                sqlParams.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                sqlParams.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                sqlParams.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                sqlParams.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                sqlParams.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                sqlParams.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // SubjectList and SubjectIdList are the only text fields turned from null into ""
                // before sending. Every other string property is passed as it is.
                sqlParams.Add("@SubjectList", DbType.String, objStudent.SubjectList == null ? "" : objStudent.SubjectList, ParameterDirection.Input);
                sqlParams.Add("@SubjectIdList", DbType.String, objStudent.SubjectIdList == null ? "" : objStudent.SubjectIdList, ParameterDirection.Input);
                sqlParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlParams.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                sqlParams.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                sqlParams.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                sqlParams.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                sqlParams.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                sqlParams.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                sqlParams.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                sqlParams.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                sqlParams.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);
                sqlParams.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                sqlParams.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                sqlParams.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                sqlParams.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                sqlParams.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // RegistrationType, StudentType, InsertedType and StudentStatus are sent as DBNull
                // on every call, whatever the Student object holds.
                sqlParams.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParams.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParams.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParams.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParams.Add("@SiblingAdmissionNo", DbType.String, objStudent.SiblingAdmissionNo, ParameterDirection.Input);

                // A null or empty AdmissionDate is sent as DBNull. Any other value must be exactly
                // in dd-MM-yyyy form, or ParseExact throws a FormatException that the catch turns
                // into code "0" with the parse error as the message.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    // The date is re-emitted as yyyy-MM-dd text. For example, "05-03-2021" parses
                    // as 5 March 2021 and is sent as "2021-03-05". The invariant culture keeps the
                    // parse independent of the server's regional settings.
                    DateTime date = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string formattedDate = date.ToString("yyyy-MM-dd");
                    sqlParams.Add("@AdmissionDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sqlParams.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // AnniversaryDate follows the same rule as AdmissionDate: empty becomes DBNull,
                // and anything else must be dd-MM-yyyy or the whole save is abandoned.
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime date = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string formattedDate = date.ToString("yyyy-MM-dd");
                    sqlParams.Add("@AnniversaryDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sqlParams.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // DOB is converted the same way, so one badly formatted date among the three stops
                // the procedure from running at all.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime date = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string formattedDate = date.ToString("yyyy-MM-dd");
                    sqlParams.Add("@DOB", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sqlParams.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sqlParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sqlParams.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                sqlParams.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                sqlParams.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress at save time, not from
                // the Student object.
                sqlParams.Add("@IPAddess", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sqlParams.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                sqlParams.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                sqlParams.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                sqlParams.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                sqlParams.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                sqlParams.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                sqlParams.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                sqlParams.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                sqlParams.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                sqlParams.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                sqlParams.Add("@UseTransport", DbType.String, objStudent.UseTransport, ParameterDirection.Input);
                sqlParams.Add("@UseCafeteria", DbType.String, objStudent.UseCafeteria, ParameterDirection.Input);
                sqlParams.Add("@BusNo", DbType.String, objStudent.BusNo, ParameterDirection.Input);
                sqlParams.Add("@SiblingName", DbType.String, objStudent.SiblingName, ParameterDirection.Input);
                sqlParams.Add("@SiblingClass", DbType.String, objStudent.SiblingClass, ParameterDirection.Input);
                sqlParams.Add("@FatherImage", DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                sqlParams.Add("@MotherImage", DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                sqlParams.Add("@GuardianImage1", DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                sqlParams.Add("@GuardianImage2", DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);

                sqlParams.Add("@EmailId", DbType.String, objStudent.EmailId, ParameterDirection.Input);
                sqlParams.Add("@AnnualIncome", DbType.String, objStudent.AnnualIncome, ParameterDirection.Input);
                sqlParams.Add("@HostelNo", DbType.String, objStudent.HostelNo, ParameterDirection.Input);
                sqlParams.Add("@RegistrationNoix", DbType.String, objStudent.RegistrationNoix, ParameterDirection.Input);
                sqlParams.Add("@RegistrationNox", DbType.String, objStudent.RegistrationNox, ParameterDirection.Input);
                sqlParams.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                sqlParams.Add("@CBSERollNoX", DbType.String, objStudent.CBSERollNoX, ParameterDirection.Input);
                sqlParams.Add("@CBSERollNoXII", DbType.String, objStudent.CBSERollNoXII, ParameterDirection.Input);
                // PermanentEducationNum is bound as Int64, unlike the other numeric ids in this
                // call, which are Int32.
                sqlParams.Add("@PermanentEducationNum", DbType.Int64, objStudent.PermanentEducationNum, ParameterDirection.Input);
                // The Check* flags are bound as booleans, one per document type.
                sqlParams.Add("@CheckBirthCertificate", DbType.Boolean, objStudent.CheckBirthCertificate, ParameterDirection.Input);
                sqlParams.Add("@CheckFamilyId", DbType.Boolean, objStudent.CheckFamilyId, ParameterDirection.Input);
                sqlParams.Add("@CheckTC", DbType.Boolean, objStudent.CheckTC, ParameterDirection.Input);
                sqlParams.Add("@CheckStudentImage", DbType.Boolean, objStudent.CheckStudentImage, ParameterDirection.Input);
                sqlParams.Add("@CheckResult", DbType.Boolean, objStudent.CheckResult, ParameterDirection.Input);
                sqlParams.Add("@CheckAadharCard", DbType.Boolean, objStudent.CheckAadharCard, ParameterDirection.Input);
                sqlParams.Add("@CheckPENNo", DbType.Boolean, objStudent.CheckPENNo, ParameterDirection.Input);
                sqlParams.Add("@CheckSRNNo", DbType.Boolean, objStudent.CheckSRNNo, ParameterDirection.Input);

                sqlParams.Add("@FeeId", DbType.Int32, objStudent.FeeId, ParameterDirection.Input);
                sqlParams.Add("@Amount", DbType.Int32, objStudent.Amount, ParameterDirection.Input);




                sqlParams.Add("@ApaarId", DbType.String, objStudent.ApaarId, ParameterDirection.Input);
                sqlParams.Add("@Relegion", DbType.String, objStudent.Relegion, ParameterDirection.Input);

                // The result outputs are added after all inputs. Because binding is by name, their
                // position does not matter to the procedure.
                sqlParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                CmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStudentNewwithSibling", sqlParams);
                string returnCode = Convert.ToString(sqlParams.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(sqlParams.GetOutputParamValue("@Rmessage"));
                // The id is read from the InputOutput parameter after execution, so it reflects
                // what the procedure assigned or kept, not necessarily the id the caller sent.
                string returnStudentId = Convert.ToString(sqlParams.GetOutputParamValue("@StudentId"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // If the procedure leaves @StudentId empty, Convert.ToInt32 fails and the catch
                // branch replaces the whole response with code "0", even though the procedure has
                // already run.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    StudentId = Convert.ToInt32(returnStudentId),
                });
                response = new ResponseStudent();
                response.responseCode = returnCode;
                response.responseMessage = returnMessage;
                response.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // The failure response carries no id, so a caller cannot tell from it whether a
                // record was written before the exception.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }

        /// <summary>
        /// Update Student details for DBC
        /// </summary>
        /// <param name="objStudent"></param>
        /// <returns></returns>
        public ResponseStudent UpdateStudentDBC(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // As in the other save paths, both branches assign response, so this null is never
            // returned.
            ResponseStudent response = null;
            try
            {
                Hashtable Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor CmdExec = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableName = { "StudentMaster" };

                SpParameters sqlParams = new SpParameters(RdbmsType.SqlServer);

                sqlParams.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                sqlParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @StudentId is InputOutput here too, and the value written back is the id
                // reported to the caller.
                sqlParams.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                sqlParams.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                sqlParams.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                sqlParams.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                sqlParams.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                sqlParams.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                sqlParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlParams.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                sqlParams.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                sqlParams.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                sqlParams.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                sqlParams.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                sqlParams.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                sqlParams.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                sqlParams.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                sqlParams.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                sqlParams.Add("@EmailId", DbType.String, objStudent.EmailId, ParameterDirection.Input);
                sqlParams.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                sqlParams.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                sqlParams.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                sqlParams.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                sqlParams.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                sqlParams.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                sqlParams.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                sqlParams.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                sqlParams.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                sqlParams.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                sqlParams.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                sqlParams.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);

                // Dates use the same dd-MM-yyyy to yyyy-MM-dd conversion as
                // SaveUpdateStudentNewHoly. Null or empty becomes DBNull, and a malformed value
                // throws before SP_UpdateStudentDBC is called.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime date = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string formattedDate = date.ToString("yyyy-MM-dd");
                    sqlParams.Add("@DOB", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sqlParams.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // AdmissionDate is parsed after DOB. A malformed DOB therefore fails first and
                // hides any error in the later dates.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime date = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string formattedDate = date.ToString("yyyy-MM-dd");
                    sqlParams.Add("@AdmissionDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sqlParams.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // AnniversaryDate is the last of the three dates, and any of them can abort the
                // update on its own.
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime date = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    string formattedDate = date.ToString("yyyy-MM-dd");
                    sqlParams.Add("@AnniversaryDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sqlParams.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                sqlParams.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                sqlParams.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The IP address is captured on the server through CommonMethods for every update,
                // the same way as in the full save.
                sqlParams.Add("@IPAddess", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Output parameters
                sqlParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the fields added above are sent. This procedure takes far fewer parameters
                // than SP_AddUpdateStudentNewwithSibling, so sibling, document-check and fee data
                // are not part of this update.
                CmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UpdateStudentDBC", sqlParams);

                string returnCode = Convert.ToString(sqlParams.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(sqlParams.GetOutputParamValue("@Rmessage"));
                // The id comes from the InputOutput parameter after execution. The update can
                // still fail to be reported if this value does not convert to an integer below.
                string returnStudentId = Convert.ToString(sqlParams.GetOutputParamValue("@StudentId"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // The response list again holds a single Student with only StudentId set. Other
                // properties keep their defaults and carry no data from the database.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    StudentId = Convert.ToInt32(returnStudentId),
                });

                response = new ResponseStudent
                {
                    responseCode = returnCode,
                    responseMessage = returnMessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                // Any exception, whether from missing settings, date parsing, the procedure or id
                // conversion, ends here with code "0" and the exception message.
                response = new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return response;
            }
            return response;
        }


    }
}
