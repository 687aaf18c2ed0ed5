/*
 * Runs student list queries against SQL Server stored procedures and returns the results in a
 * ResponseStudent envelope. Each public method reads the connection string from application state,
 * builds its own CommandExecutor, binds filter values from a BO.Student into SpParameters, fills a
 * DataSet, and then reads the @Rcode and @Rmessage output parameters. Results come back in one of
 * two shapes. One is a list of BO.Student objects mapped column by column from the single returned
 * table. The other is a one-item list whose dtasstring holds that whole table serialized to JSON.
 * Every exception inside a method is caught and returned as code "0" with the exception message
 * and a null responseObject, so callers get a response object instead of a thrown error.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using System.Web;


namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {

        /// <summary>
        /// Returns the hostel names for one branch. Only BranchId is sent to
        /// dbo.GetHostelNamesOfDalhousie, and each row of the single result table becomes a
        /// BO.Student that carries just HostelName and BranchId. The response code comes from the
        /// procedure's output parameter, not from the row count, so an empty list can arrive with
        /// whatever code the procedure set.
        /// </summary>
        public ResponseStudent GetHostelNameForDalhousie(BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // This needs a live HttpContext and a "Setting" Hashtable in application state. If
                // either is missing, the indexing or the cast throws inside the try, and the
                // caller receives code "0" rather than an exception.
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The table name is handed to ExecuteDataSet together with the DataSet, but the
                // code below reads the result by index 0, so the lookup does not depend on this
                // name.
                string[] strTableName = { "StudentMaster" };
                DataSet dsHostelList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);

                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // The output parameters are seeded with 0 and an empty string to fix their types
                // and directions; the procedure's values are read back only after ExecuteDataSet
                // returns.
                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetHostelNamesOfDalhousie", dsHostelList, strTableName, sqlparam);

                // Convert.ToString returns an empty string for null or DBNull, so responseCode and
                // responseMessage are never null even if the procedure leaves an output unset.
                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));


                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsHostelList != null)
                {
                    // Rows are mapped only when exactly one table comes back. Zero or several
                    // tables leave the list empty, while the procedure's code and message are
                    // still returned.
                    if (dsHostelList.Tables.Count == 1)
                    {
                        foreach (DataRow row in dsHostelList.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull BranchId, and the DataRow indexer
                            // throws on a missing column, so one bad row fails the whole call into
                            // the catch instead of being skipped. A DBNull HostelName becomes an
                            // empty string.
                            objStudentList.Add(new BO.Student
                            {
                                HostelName = Convert.ToString(row["HostelName"]),
                                BranchId= Convert.ToInt32(row["BranchId"])
                            });
                        }
                    }
                }


                return new ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };              

            }

            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                // Any failure yields responseCode "0", the exception text and a null
                // responseObject, so callers must check responseObject for null before iterating
                // it.
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs the Dalhousie student list report for a branch, class, section, house and hostel
        /// filter. It returns the whole result table as one JSON string instead of typed objects,
        /// so the column set is decided by the procedure and can change without any change here.
        /// </summary>
        public ResponseStudent GetStudentListReportForDalhousie(BO.Student objStudent)
        {
            ResponseStudent objResponseStudent = null;
            try
            {
                // result starts empty, so when the procedure does not return exactly one table,
                // the wrapper below carries an empty dtasstring rather than null.
                string result = string.Empty;
                Hashtable ht = new Hashtable();
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableName = { "StudentMaster" };
                DataSet dsStudentList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);

                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sqlparam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlparam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlparam.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                sqlparam.Add("@HostelName", DbType.String, objStudent.HostelName, ParameterDirection.Input);

                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                // This procedure is called with the examptc schema prefix, while the label and
                // hostel methods call procedures in dbo.
                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetStudentListReportForDalhousie]", dsStudentList, strTableName, sqlparam);

                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                // dsStudentList is created above and passed to ExecuteDataSet by value, so it
                // cannot be null here. On the success path this block always runs and the method
                // never returns null.
                if (dsStudentList != null)
                {

                    if (dsStudentList.Tables.Count == 1)
                    {
                        // Newtonsoft writes a DataTable as an array of objects keyed by column
                        // name. Two rows with columns StudentName and RollNo become
                        // [{"StudentName":..,"RollNo":..},{..}], and a table with no rows becomes
                        // exactly "[]".
                        result = JsonConvert.SerializeObject(dsStudentList.Tables[0]);
                    }

                    // The JSON travels in a one-element list: a single BO.Student whose only
                    // populated member is dtasstring. Callers read responseObject[0].dtasstring
                    // and parse it themselves.
                    List<BO.Student> lst = new List<BO.Student>();
                    lst.Add(new BO.Student
                    {
                        dtasstring = result == "[]" ? "" : result
                    });
                    objResponseStudent = new ResponseStudent();
                    objResponseStudent.responseCode = responseCode;
                    objResponseStudent.responseMessage = responseMessage;
                    objResponseStudent.responseObject = lst;
                }

                return objResponseStudent;


            }
            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                // Errors follow the same shape as the typed-list methods: code "0", the exception
                // message and a null responseObject.
                objResponseStudent = new ResponseStudent();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                return objResponseStudent;

            }
        }


        /// <summary>
        /// Fetches student data for labels, filtered by branch, class, section, gender, house, fee
        /// group, hostel, admission number, admission status and concession. The result table comes
        /// back as one JSON string in the same single-item wrapper as the report method above.
        /// </summary>
        public ResponseStudent GetStudentDataForLables(BO.Student objStudent)
        {
            ResponseStudent objResponseStudent = null;
            try
            {
                string result = string.Empty;
                Hashtable ht = new Hashtable();
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableName = { "StudentMaster" };
                DataSet dsStudentList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);

                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sqlparam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlparam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlparam.Add("@Gender", DbType.Int32, objStudent.Gender, ParameterDirection.Input);
                sqlparam.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                // @FeeGroupId is filled from the FeeGroup property, not from FeeGroupId. Like
                // @HostelId, @AdmissionNum and @AdmissionStatus, it is declared as a string, so
                // the value reaches the procedure as text.
                sqlparam.Add("@FeeGroupId", DbType.String, objStudent.FeeGroup, ParameterDirection.Input);
                sqlparam.Add("@HostelId", DbType.String, objStudent.HostelId, ParameterDirection.Input);
                sqlparam.Add("@AdmissionNum", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                sqlparam.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                // Only ConcessionId goes through GetStringOrDbNull; every other input is bound
                // exactly as it stands on objStudent.
                sqlparam.Add("@ConcessionId", DbType.String, GetStringOrDbNull(objStudent.ConcessionId), ParameterDirection.Input);

                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDataForLables", dsStudentList, strTableName, sqlparam);

                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                if (dsStudentList != null)
                {

                    if (dsStudentList.Tables.Count == 1)
                    {
                        // The single table becomes a JSON array of row objects; its columns are
                        // whatever dbo.GetStudentDataForLables selects.
                        result = JsonConvert.SerializeObject(dsStudentList.Tables[0]);
                    }

                    List<BO.Student> lst = new List<BO.Student>();
                    lst.Add(new BO.Student
                    {
                        dtasstring = result == "[]" ? "" : result
                    });
                    objResponseStudent = new ResponseStudent();
                    objResponseStudent.responseCode = responseCode;
                    objResponseStudent.responseMessage = responseMessage;
                    objResponseStudent.responseObject = lst;
                }

                // The success path always returns a populated ResponseStudent, because the DataSet
                // null check above cannot fail.
                return objResponseStudent;


            }
            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                objResponseStudent = new ResponseStudent();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                return objResponseStudent;

            }
        }


        /// <summary>
        /// Returns label data for registered students of one branch. Only BranchId is sent to
        /// dbo.GetRegStudentDataForLables, and the table is returned as JSON in dtasstring, with
        /// "[]" collapsed to an empty string as in GetStudentDataForLables.
        /// </summary>
        public ResponseStudent GetRegStudentDataForLables(BO.Student objStudent)
        {
            ResponseStudent objResponseStudent = null;
            try
            {
                string result = string.Empty;
                Hashtable ht = new Hashtable();
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableName = { "StudentMaster" };
                DataSet dsStudentList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);

                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetRegStudentDataForLables", dsStudentList, strTableName, sqlparam);

                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                if (dsStudentList != null)
                {

                    // The Tables.Count test, not the null check, decides whether result holds JSON
                    // or stays empty.
                    if (dsStudentList.Tables.Count == 1)
                    {
                        result = JsonConvert.SerializeObject(dsStudentList.Tables[0]);
                    }

                    List<BO.Student> lst = new List<BO.Student>();
                    lst.Add(new BO.Student
                    {
                        dtasstring = result == "[]" ? "" : result
                    });
                    objResponseStudent = new ResponseStudent();
                    objResponseStudent.responseCode = responseCode;
                    objResponseStudent.responseMessage = responseMessage;
                    objResponseStudent.responseObject = lst;
                }

                return objResponseStudent;


            }
            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                objResponseStudent = new ResponseStudent();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                // Failures return code "0" with the exception message and a null responseObject.
                return objResponseStudent;

            }
        }

        /// <summary>
        /// Lists deactivated students for a school, filtered by action, class, section, branch,
        /// student and an optional date range, and maps every column of the single result table
        /// onto a typed BO.Student. Dates use dd-MM-yyyy text in both directions: the range filters
        /// are parsed from it, and DOB, anniversary and admission dates are written back in it.
        /// </summary>
        public ResponseStudent GetDeActiveStudentListWithSchoolID(BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableName = { "StudentMaster" };
                DataSet dsStudentList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);
                sqlparam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sqlparam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlparam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sqlparam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                sqlparam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);

                // FromDate must be exactly two-digit day, two-digit month and four-digit year
                // separated by hyphens. ParseExact reorders it into year-month-day text, so a
                // value starting "09-04-" is sent as the year followed by "-04-09". Any other
                // form, such as a single-digit day or slashes, throws FormatException, and the
                // method returns code "0".
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime date = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sqlparam.Add("@FromDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty FromDate binds DBNull, so the parameter reaches the
                    // procedure as SQL NULL rather than as an empty string.
                    sqlparam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate follows the same format rule as FromDate. The two are handled
                // independently, so either may be given alone.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime date = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sqlparam.Add("@ToDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sqlparam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);


                // The date parameters are bound as strings in yyyy-MM-dd form, not as DateTime
                // values.
                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetDeActiveStudentListWithSchoolId", dsStudentList, strTableName, sqlparam);

                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));


                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsStudentList != null)
                {
                    if (dsStudentList.Tables.Count == 1)
                    {
                        // Each row becomes one BO.Student, with columns read by name. Every column
                        // named in the mapping must be present in the result; a missing one makes
                        // the indexer throw and turns the whole call into code "0".
                        foreach (DataRow row in dsStudentList.Tables[0].Rows)
                        {
                            // Integer columns such as GenderId, CityId, StateMasterId, CategoryId,
                            // TransportId and TerminalId have no DBNull guard, so they must be
                            // non-null in every row. FeeGroupId and ACID fall back to 0 on DBNull.
                            // DOB, anniversaryDate and AdmissionDate become null on DBNull,
                            // otherwise dd-MM-yyyy text. String columns turn DBNull into empty
                            // strings, and DeactivatedDateTime is copied as raw text without the
                            // dd-MM-yyyy formatting used for the other dates.
                            objStudentList.Add(new BO.Student
                            {
                                StudentId = Convert.ToInt32(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                Gender = Convert.ToString(row["Gender"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
                                CityName = Convert.ToString(row["CityName"]),
                                CityId = Convert.ToInt32(row["CityId"]),
                                State = Convert.ToString(row["StateName"]),
                                StateId = Convert.ToInt32(row["StateMasterId"]),
                                CountryName = Convert.ToString(row["CountryName"]),
                                CountryId = Convert.ToInt32(row["CountryMasterId"]),
                                Pincode = Convert.ToString(row["Pincode"]),
                                DOB =row["DOB"]== DBNull.Value || row["DOB"]==null ? null : Convert.ToDateTime(row["DOB"]).ToString("dd-MM-yyyy"),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                LandlineNo = Convert.ToString(row["LandlineNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                SubjectList = Convert.ToString(row["ClassSubjectList"]),
                                ClassName = Convert.ToString(row["ClassMasterName"]),
                                ClassId = Convert.ToInt32(row["ClassMasterId"]),
                                IsActive = Convert.ToInt32(row["IsActive"]),
                                HaveAppacces = Convert.ToInt32(row["HaveAppacces"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                Section= Convert.ToString(row["SectionName"]),
                                SectionId= Convert.ToInt32(row["SectionId"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                AdmissionNo = Convert.ToString(row["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(row["AadharNumber"]),
                                BankAccountNo = Convert.ToString(row["ParentsAccountNumber"]),
                                AnniversaryDate = row["anniversaryDate"] == DBNull.Value || row["anniversaryDate"] == null ? null : Convert.ToDateTime(row["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                AdmissionDate = row["AdmissionDate"] == DBNull.Value || row["AdmissionDate"] == null ? null : Convert.ToDateTime(row["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransportId = Convert.ToInt32(row["TransportId"]),
                                TransportName = Convert.ToString(row["TransportName"]),
                                TerminalId = Convert.ToInt32(row["TerminalId"]),
                                TerminalName = Convert.ToString(row["TerminalName"]),
                                FatherJobName = Convert.ToString(row["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(row["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(row["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(row["MotherMaxQualificationName"]),

                                AdmissionStatus = Convert.ToString(row["AdmissionStatus"]),
                                FeeGroupId = row["FeeGroupId"] == DBNull.Value || row["FeeGroupId"]==null ? 0: Convert.ToInt32(row["FeeGroupId"].ToString()),
                                FeeGroupName = Convert.ToString(row["FeeGroup"]),
                                FatherAadharNo = Convert.ToString(row["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(row["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(row["FamilyIdNo"]),
                                ACID = row["ACID"] == DBNull.Value || row["ACID"] == null ? 0 : Convert.ToInt32(row["ACID"].ToString()),
                                HouseName= Convert.ToString(row["HouseName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                StudentType = Convert.ToString(row["StudentType"]),
                                SRNNo = Convert.ToString(row["SRNNo"]),
                                SubCategory = Convert.ToString(row["SubCategory"]),
                                AppDownload = Convert.ToString(row["AppDownload"]),
                                DeActiveStatus= Convert.ToString(row["DeActiveStatus"]),
                                DeActivateRemarks = Convert.ToString(row["DeActiveRemarks"]),
                                DeactivatedBy = Convert.ToString(row["DeactivatedBy"]),
                                DeactivatedDateTime= Convert.ToString(row["DeactivatedDateTime"]),

                            });
                        }
                    }
                }


                // The procedure's code and message are returned with the mapped list, which is
                // empty rather than null when no rows or not exactly one table came back.
                return new ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };


            }

            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns the filtered student list for a school through
        /// SP_GETStudentListWithFilterWithSchoolID2. It takes the same inputs as the
        /// deactivated-student query minus the date range, and maps each row with a wider column
        /// set that adds registration numbers, company code, username and a DND flag.
        /// </summary>
        public ResponseStudent GetStudentListWithFilterWithSchoolID2(BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableName = { "StudentMaster" };
                DataSet dsStudentList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);
                sqlparam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sqlparam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlparam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sqlparam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                sqlparam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                // No date filters are sent here, so the only inputs are action, class, section,
                // branch, student and school.
                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);


                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterWithSchoolID2", dsStudentList, strTableName, sqlparam);

                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));


                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsStudentList != null)
                {
                    if (dsStudentList.Tables.Count == 1)
                    {
                        // The result must contain every column the mapping reads, including IsDND,
                        // RegistrationNox, CbseRegNo, CbseRegNo2, CompanyCode and Username. Any
                        // absent column throws and the call returns code "0".
                        foreach (DataRow row in dsStudentList.Tables[0].Rows)
                        {
                            // AdmissionNo and AdmissionNumber are both filled from the
                            // AdmissionNumber column, so either member gives the same value. IsDnd
                            // is true only when IsDND is non-null and converts to true; DBNull
                            // gives false. Password is always set to an empty string and no
                            // password column is read, so the response never carries one. Dates
                            // follow the same null-or-dd-MM-yyyy rule as in the
                            // deactivated-student mapping.
                            objStudentList.Add(new BO.Student
                            {
                                StudentId = Convert.ToInt32(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                Gender = Convert.ToString(row["Gender"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
                                CityName = Convert.ToString(row["CityName"]),
                                CityId = Convert.ToInt32(row["CityId"]),
                                State = Convert.ToString(row["StateName"]),
                                StateId = Convert.ToInt32(row["StateMasterId"]),
                                CountryName = Convert.ToString(row["CountryName"]),
                                CountryId = Convert.ToInt32(row["CountryMasterId"]),
                                Pincode = Convert.ToString(row["Pincode"]),
                                DOB =row["DOB"]== DBNull.Value || row["DOB"]==null ? null : Convert.ToDateTime(row["DOB"]).ToString("dd-MM-yyyy"),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                LandlineNo = Convert.ToString(row["LandlineNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                SubjectList = Convert.ToString(row["ClassSubjectList"]),
                                ClassName = Convert.ToString(row["ClassMasterName"]),
                                ClassId = Convert.ToInt32(row["ClassMasterId"]),
                                IsActive = Convert.ToInt32(row["IsActive"]),
                                HaveAppacces = Convert.ToInt32(row["HaveAppacces"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                Section= Convert.ToString(row["SectionName"]),
                                SectionId= Convert.ToInt32(row["SectionId"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                AdmissionNo = Convert.ToString(row["AdmissionNumber"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(row["AadharNumber"]),
                                BankAccountNo = Convert.ToString(row["ParentsAccountNumber"]),
                                AnniversaryDate = row["anniversaryDate"] == DBNull.Value || row["anniversaryDate"] == null ? null : Convert.ToDateTime(row["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                AdmissionDate = row["AdmissionDate"] == DBNull.Value || row["AdmissionDate"] == null ? null : Convert.ToDateTime(row["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransportId = Convert.ToInt32(row["TransportId"]),
                                TransportName = Convert.ToString(row["TransportName"]),
                                TerminalId = Convert.ToInt32(row["TerminalId"]),
                                TerminalName = Convert.ToString(row["TerminalName"]),
                                FatherJobName = Convert.ToString(row["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(row["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(row["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(row["MotherMaxQualificationName"]),
                                
                                AdmissionStatus = Convert.ToString(row["AdmissionStatus"]),
                                FeeGroupId = row["FeeGroupId"] == DBNull.Value || row["FeeGroupId"]==null ? 0: Convert.ToInt32(row["FeeGroupId"].ToString()),
                                FeeGroupName = Convert.ToString(row["FeeGroup"]),
                                FatherAadharNo = Convert.ToString(row["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(row["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(row["FamilyIdNo"]),
                                ACID = row["ACID"] == DBNull.Value || row["ACID"] == null ? 0 : Convert.ToInt32(row["ACID"].ToString()),
                                HouseName= Convert.ToString(row["HouseName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                StudentType = Convert.ToString(row["StudentType"]),
                                SRNNo = Convert.ToString(row["SRNNo"]),
                                SubCategory = Convert.ToString(row["SubCategory"]),
                                IsDnd = (row["IsDND"] != DBNull.Value && row["IsDND"] !=null && Convert.ToBoolean(row["IsDND"])) ? true:false,
                                AppDownload = Convert.ToString(row["AppDownload"]),
                                RegistrationNox = Convert.ToString(row["RegistrationNox"]),
                                CbseRegNo = Convert.ToString(row["CbseRegNo"]),
                                CbseRegNo2 = Convert.ToString(row["CbseRegNo2"]),
                                CompanyCode = Convert.ToString(row["CompanyCode"]),
                                Username = Convert.ToString(row["Username"]),
                                Password = string.Empty,


                            });
                        }
                    }
                }


                // An empty list still comes back with the procedure's code and message when the
                // table has no rows.
                return new ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };


            }

            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Returns students filtered by action, branch, class, section and school from
        /// SP_GETStudentListWithFilterFeePaidFeeNotPaidwithSchoolId. The result is one JSON string
        /// in dtasstring, plus a RecordCount taken from the result table, instead of typed objects.
        /// </summary>
        public ResponseStudent GetStudentListWithFilterFeePaidFeeNotPaidWithSchoolId(BO.Student objStudent)
        {
            // result is declared before the try but is only written inside it; it stays empty
            // unless exactly one table is returned.
            string result = string.Empty;
            ResponseStudent objResponseStudent = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ceDBHelperSCA = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableName = { "StudentMaster" };
                DataSet dsStudentList = new DataSet();

                SpParameters sqlparam = new SpParameters(RdbmsType.SqlServer);
                sqlparam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sqlparam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sqlparam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sqlparam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sqlparam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);

               

                sqlparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlparam.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);


                ceDBHelperSCA.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterFeePaidFeeNotPaidwithSchoolId", dsStudentList, strTableName, sqlparam);

                string responseCode = Convert.ToString(sqlparam.GetOutputParamValue("@Rcode"));


                string responseMessage = Convert.ToString(sqlparam.GetOutputParamValue("@Rmessage"));

                // objStudentList is not declared in this method, so this assigns a fresh empty
                // list to a member of the class, replacing whatever an earlier call on the same
                // instance left there.
                objStudentList = new List<BO.Student>();

                if (dsStudentList != null)
                {

                    if (dsStudentList.Tables.Count == 1)
                    {
                        result = JsonConvert.SerializeObject(dsStudentList.Tables[0]);
                    }

                    List<BO.Student> lst = new List<BO.Student>();
                    lst.Add(new BO.Student
                    {
                        dtasstring = result == "[]" ? "" : result
                    });
                    objResponseStudent = new ResponseStudent();
                    objResponseStudent.responseCode = responseCode;
                    // RecordCount is the row count of Tables[0], which equals the number of
                    // elements in the JSON array. If the procedure returned no table at all, this
                    // index throws and the catch reports code "0", whereas the other JSON methods
                    // return an empty dtasstring in that case.
                    objResponseStudent.RecordCount = dsStudentList.Tables[0].Rows.Count;
                    objResponseStudent.responseObject = lst;
                }

                return objResponseStudent;


            }

            catch (Exception ex)
            {
                var st = new StackTrace(ex, true);
                // Errors return code "0", the exception message and a null responseObject, and
                // RecordCount is left unset.
                objResponseStudent = new ResponseStudent();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                return objResponseStudent;
            }
        }

    }
}
