/*
 * Loads a branch's details together with student or staff details by running SQL Server stored
 * procedures through the dal command executor, then shapes the returned result sets into a
 * ResponseIcardRecordBO. The record methods follow one path: read the connection string from the
 * application's "Setting" table, bind input ids plus the @Rcode and @Rmessage output parameters,
 * fill a DataSet, and copy rows into BranchRecord and StudentRecord lists or into JSON strings.
 * That data is wrapped in a single IcardRecordBO inside the response. Staff rows travel in
 * StudentRecord objects as well. The list-building methods reset the shared per-thread lists
 * before filling them, and every record method turns any exception into a response with code "0"
 * and the exception message.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Web;
namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Stateless apart from the per-thread lists below, so one shared instance from _getInstance
    /// can serve every caller. Each public record method builds its own executor, parameters and
    /// DataSet per call.
    /// </summary>
    public class ICardRecord
    {
        /// <summary>
        /// Backing field for _getInstance. It is null until the first read of that property and
        /// then keeps the created instance for the life of the application domain.
        /// </summary>
        private static ICardRecord objectICardRecord;
        /// <summary>
        /// Lazily creates one shared instance with no locking, so two first calls at once can each
        /// build their own object. The objBranchRecord and objStudentRecord properties, which every
        /// method overwrites, are kept per thread, so concurrent requests on it do not share them.
        /// </summary>
        public static ICardRecord _getInstance
        {
            get
            {
                if (objectICardRecord == null)
                {
                    objectICardRecord = new ICardRecord();
                }
                return objectICardRecord;
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only text such as "   " becomes DBNull.Value, so a parameter
        /// built from it is sent as SQL NULL. Any other text is returned untouched and is not
        /// trimmed. The return type is object so that both kinds fit one signature.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// A null argument yields defaultValue, which is 0 unless the caller passes another number.
        /// The int comes back boxed as object, ready to be used as a parameter value.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Turns a day-month-year text with dashes into year-month-day text. Blank input and text
        /// that does not match the format both give DBNull.Value, so a bad date becomes NULL and
        /// never throws.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr)) return DBNull.Value;

            DateTime parsedDate;
            // TryParseExact with the invariant culture accepts only the exact layout in
            // inputFormat. Slashes, a time part or a swapped order all fail here and fall through
            // to the DBNull return.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture,
                                      DateTimeStyles.None, out parsedDate))
            {
                // The result is a string, not a DateTime, so whatever receives it gets text in
                // year-month-day order.
                return parsedDate.ToString("yyyy-MM-dd"); // Convert to SQL-safe format
            }
            return DBNull.Value;
        }
        /// <summary>
        /// Tolerant column reader for rows whose result set may or may not carry a column. A
        /// missing column and a database NULL both yield an empty string, while the dr["name"]
        /// indexer would throw on a missing column.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // Contains is checked first because indexing a DataRow by an unknown column name
            // throws an ArgumentException. The DBNull test then maps NULL values to the
            // empty-string result.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return string.Empty;

            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Tolerant integer reader. A missing column or a NULL gives 0, so a caller cannot tell
        /// those cases apart from a real zero.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return 0;

            // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 gives 2
            // and 3.5 gives 4. Text that is not a number throws a FormatException, which the
            // record methods' catch blocks turn into code "0".
            return Convert.ToInt32(dr[columnName]);
        }
        /// <summary>
        /// Per-thread state; each method replaces these lists before filling them, and the same
        /// list objects are then returned to the caller.
        /// </summary>
        private List<BranchRecord> objBranchRecord { get { return threadBranchRecord; } set { threadBranchRecord = value; } }

        /// <summary>
        /// In the staff methods this list holds staff rows, filled through the StaffId, StaffName
        /// and related properties of StudentRecord.
        /// </summary>
        private List<StudentRecord> objStudentRecord { get { return threadStudentRecord; } set { threadStudentRecord = value; } }

        /// <summary>
        /// ThreadStatic fields have no initializer here, so on every thread they start as null
        /// until a record method assigns a new list. A static initializer would run on only one
        /// thread, and the other threads would still see null.
        /// </summary>
        [ThreadStatic]
        private static List<BranchRecord> threadBranchRecord;

        [ThreadStatic]
        private static List<StudentRecord> threadStudentRecord;
        /// <summary>
        /// Fetches every student for one branch, class and section along with the branch's details.
        /// It maps the widest set of student columns in this class, including transport, admission,
        /// house, hostel and the ApaarID column.
        /// </summary>
        public ResponseIcardRecordBO GETStudentListForIcard(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                // The connection string comes from the Hashtable stored under "Setting" in the
                // ASP.NET application state. This works only inside a web request. Without one,
                // HttpContext.Current is null, the lookup throws, and the catch returns code "0".
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // These names are handed to ExecuteDataSet together with the DataSet. The code
                // below reads result tables by position only, index 0 for branch rows and index 1
                // for person rows.
                string[] Tables = new string[]{"BranchMaster", "StudentMaster"};
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // SectionId, BranchId and ClassId are bound as Int32 exactly as the caller
                // supplied them. No range or zero check happens in this method, so the procedure
                // decides how to treat a zero id.
                sp.Add("@SectionId", DbType.Int32, objIcardRecordBO.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objIcardRecordBO.ClassId, ParameterDirection.Input);

                // The 0 and "" are only starting values for the output parameters. The procedure's
                // own values are read back after ExecuteDataSet returns.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


              // Runs the procedure and fills ds. It must complete before the output parameters are
              // read, because their values are set only by this execution.
              ce.ExecuteDataSet(CommandType.StoredProcedure,Convert.ToString("elrarex1.GetStudentIcardRecordCommon"), ds, Tables, sp);

                // Rcode is read as a string so it can be copied straight into responseCode. This
                // method does not interpret its value.
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                // New list objects are assigned on every call. A response returned earlier on the
                // same thread therefore keeps its own lists and is not changed by this call.
                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Branch rows are read only when at least two result sets came back. A single
                    // result set leaves the branch list empty.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each column is read through the strict indexer, so a column missing
                            // from the result set throws and fails the whole call. A NULL value
                            // becomes an empty string through Convert.ToString.
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                Session = Convert.ToString(dr["Session"]),
                            });
                        }
                    }
                    // Student rows are read only when exactly two result sets came back. With
                    // three or more, the branch list is still filled but the student list stays
                    // empty.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // StudentId and TransportId go through Convert.ToInt32, so a NULL in
                            // either column throws an InvalidCastException and the whole call ends
                            // in the catch block. The "houseName" lookup still finds a column
                            // named HouseName, because DataRow name lookup falls back to a
                            // case-insensitive match.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Village = Convert.ToString(dr["Village"]),
                                Route = Convert.ToString(dr["Route"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                AdmisionType = Convert.ToString(dr["AdmisionType"]),
                                AdmissionDate = Convert.ToString(dr["AdmissionDate"]),
                                BusNo = Convert.ToString(dr["BusNo"]),
                                Game= Convert.ToString(dr["Game"]),
                                HouseName = Convert.ToString(dr["houseName"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                ApaarId = Convert.ToString(dr["ApaarID"]),
                            });
                        }
                    }
                    // RecordCount is the row count of the second result set even when the student
                    // loop was skipped. For example, with three result sets and 25 rows in the
                    // second, the count is 25 and the student list is empty. With fewer than two
                    // result sets this line throws and the catch takes over.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                // The response always carries a list with exactly one IcardRecordBO, which holds
                // both the branch list and the student list.
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // The procedure's code and message are passed on unchanged on success, so the
                // caller decides what a given Rcode means.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // On failure the response gets code "0" and the exception text, and responseObject
                // is null. RecordCount keeps any value assigned before the exception, because this
                // catch reuses the same response object.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
               
                return objResponseBO;
            }

        }

        /// <summary>
        /// Same inputs and flow as GETStudentListForIcard but calls the DBC procedure. Student rows
        /// are mapped only up to Gender, so transport, admission, house and hostel fields on each
        /// StudentRecord keep their default values.
        /// </summary>
        public ResponseIcardRecordBO GETStudentListForIcardDBC(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                // Needs the same "Setting" entry in application state and an active web request as
                // the other record methods.
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@SectionId", DbType.Int32, objIcardRecordBO.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objIcardRecordBO.ClassId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Only the procedure name differs from GETStudentListForIcard. The parameter set
                // and the two-result-set shape expected below are the same.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("elrarex1.GetStudentIcardRecordCommonDBC"), ds, Tables, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // At least two result sets are needed before any branch row is read, as in the
                    // other branch-and-person methods.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                Session = Convert.ToString(dr["Session"]),
                            });
                        }
                    }
                    // Student rows are read only when exactly two result sets are present.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Of all the fields read, StudentId is the only one converted to int,
                            // so a NULL StudentId makes the call fail. Other NULL values become
                            // empty strings.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Gender = Convert.ToString(dr["Gender"]),
                            });
                        }
                    }
                    // The count comes from the second result set, whether or not the loop above
                    // ran.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // Rcode and Rmessage from the DBC procedure are returned as they are.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and no payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }

        /// <summary>
        /// Same parameters, branch mapping and shortened student mapping as
        /// GETStudentListForIcardDBC, but calls GetPenPictureDetails instead.
        /// </summary>
        public ResponseIcardRecordBO GETStudentListForPenPicture(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@SectionId", DbType.Int32, objIcardRecordBO.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objIcardRecordBO.ClassId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure must return branch rows first and student rows second, because the
                // reads below depend on that order.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("elrarex1.GetPenPictureDetails"), ds, Tables, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Branch rows are read once there are two or more result sets.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                Session = Convert.ToString(dr["Session"]),
                            });
                        }
                    }
                    // Student rows are read only with exactly two result sets, so any extra result
                    // set leaves this list empty.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // The mapping is identical to the DBC method's. A column missing from
                            // this procedure's output throws and ends in the catch block.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Gender = Convert.ToString(dr["Gender"]),
                            });
                        }
                    }
                    // RecordCount reflects the second result set's row count.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // The procedure's code and message are passed through.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and a null payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }
        //methode to get staffDetails for Icard
        public ResponseIcardRecordBO GETStaffListForIcard(IcardRecordBO objIcardRecordBO)
        {
            // Fetches branch details with either all staff of a branch or one staff member,
            // depending on StaffId. Staff rows are stored in StudentRecord objects. The branch
            // mapping here has no Session field.
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Only BranchId is bound before the branch is chosen, because the all-staff
                // procedure takes no staff id.
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // A StaffId of 0 selects the all-staff procedure. Any other value, for example 12,
                // adds @StaffId = 12 and calls the single-staff procedure instead.
                if (objIcardRecordBO.StaffId == 0)
                {
                    ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("Icard.GetStaffIcardRecordCommon"), ds, Tables, sp);

                }
                else
                {
                    // @StaffId is added after the output parameters, so it comes last in the
                    // parameter list, unlike the fixed order in other methods.
                    sp.Add("@StaffId", DbType.Int32, objIcardRecordBO.StaffId, ParameterDirection.Input);
                    ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("Icard.GetParticularStaffIcardRecordCommon"), ds, Tables, sp);


                }
                // Output values are read after whichever of the two procedures ran.
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Branch rows need at least two result sets, as elsewhere.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Session is not read here, so BranchRecord.Session stays at its
                            // default for staff results.
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            });
                        }
                    }
                    // Staff rows are read only with exactly two result sets.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // StaffId is converted to int, so a NULL there throws. The AadharNo
                            // column fills AadharNumber. MedicalConditions, Allergies and
                            // BloodGroup use GetString, so those three columns may be absent
                            // without failing the call, while every other column must exist.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                  JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                  FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AadharNumber = Convert.ToString(dr["AadharNo"]),
                                MedicalConditions = GetString(dr, "MedicalConditions"),
                                Allergies = GetString(dr, "Allergies"),
                                BloodGroup = GetString(dr, "BloodGroup"),                            
                            });
                        }
                    }
                    // RecordCount is the number of staff rows in the second result set.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // The code and message of whichever procedure ran are returned.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and no payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }


        public ResponseIcardRecordBO GETSingleStudentListForIcard(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                // Connection settings come from application state, so this method also needs an
                // active web request.
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@SectionId", DbType.Int32, objIcardRecordBO.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objIcardRecordBO.ClassId, ParameterDirection.Input);
                // @studentId is a single Int32 taken from the lowercase studentId property, which
                // is a different member from the StudentId values used in
                // GETStudentListForIcardByStudentId.
                sp.Add("@studentId", DbType.Int32, objIcardRecordBO.studentId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure is expected to return branch rows first and student rows second.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("elrarex1.GetSingleStudentIcardRecordCommon"), ds, Tables, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Branch rows need at least two result sets.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                Session = Convert.ToString(dr["Session"]),
                            });
                        }
                    }
                    // Student rows need exactly two result sets.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // StudentId and TransportId are the integer columns here, and a NULL
                            // in either fails the call. Admission, house, hostel and ApaarID
                            // fields are not read.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Village = Convert.ToString(dr["Village"]),
                                Route = Convert.ToString(dr["Route"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                            });
                        }
                    }
                    // The count comes from the second result set, even if the loop above was
                    // skipped.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // The procedure's code and message are passed through unchanged.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and no payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }


        //methode to get staffDetails for Icard
        public ResponseIcardRecordBO GETSingleStaffListForIcard(IcardRecordBO objIcardRecordBO)
        {
            // Fetches one staff member's data with the branch details through a single procedure,
            // always sending StaffId. Unlike GETStaffListForIcard, it does not switch procedures
            // on a zero id.
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                // StaffId is always bound, including 0. What a zero id returns is up to the
                // procedure.
                sp.Add("@StaffId", DbType.Int32, objIcardRecordBO.StaffId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is the only execution difference from GETStaffListForIcard's
                // single-staff path.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("Icard.GetStaffIcardRecordWithStaffID"), ds, Tables, sp);
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Branch rows need at least two result sets.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            });
                        }
                    }
                    // Staff rows need exactly two result sets.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Here DOB is also read through GetString, so a missing DOB column
                            // gives an empty string, unlike GETStaffListForIcard, where a missing
                            // DOB column throws.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                DOB = GetString(dr,"DOB"),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AadharNumber = Convert.ToString(dr["AadharNo"]),
                                MedicalConditions = GetString(dr, "MedicalConditions"),
                                Allergies = GetString(dr, "Allergies"),
                                BloodGroup = GetString(dr, "BloodGroup"),
                            });
                        }
                    }
                    // RecordCount is the number of staff rows in the second result set.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // The procedure's code and message are returned unchanged.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and no payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }

        /// <summary>
        /// Fetches branch details and a chosen set of students. It first turns the caller's
        /// StudentRecordList into a two-column table and sends it as one structured parameter, then
        /// maps rows the same way as GETSingleStudentListForIcard.
        /// </summary>
        public ResponseIcardRecordBO GETStudentListForIcardByStudentId(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                // The columns are added without a type, so each one is a string column. The RowNo
                // and StudentId numbers are stored as their text forms, for example 1 becomes "1".
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("RowNo");
                dataTable.Columns.Add("StudentId");

                int rowNo = 1;
                // A null StudentRecordList throws here, and the catch returns code "0". An empty
                // list sends an empty table. The ids 40, 7 and 40 produce the rows (1, 40), (2, 7)
                // and (3, 40): duplicates are kept and RowNo follows list order.
                foreach (StudentRecord sr in objIcardRecordBO.StudentRecordList)
                {
                    dataTable.Rows.Add(new object[] {
                                        rowNo,  // RowNo
                                        sr.StudentId  // StudentId
                                    });
                    rowNo++;
                }

                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@SectionId", DbType.Int32, objIcardRecordBO.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objIcardRecordBO.ClassId, ParameterDirection.Input);
                // The table is passed with AddSQL as SqlDbType.Structured, which is how SQL Server
                // receives a table-valued parameter.
                sp.AddSQL("@studentId", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Runs the procedure with the id table and the three scalar ids. Branch rows are
                // expected first and student rows second.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("elrarex1.GetStudentIcardRecordCommonByStudentId"), ds, Tables, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Branch rows need at least two result sets.
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBranchRecord.Add(new BranchRecord()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                Session = Convert.ToString(dr["Session"]),
                            });
                        }
                    }
                    // Student rows need exactly two result sets.
                    if (ds.Tables.Count == 2)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // The mapping matches GETSingleStudentListForIcard. A NULL in
                            // StudentId or TransportId fails the whole call.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                Village = Convert.ToString(dr["Village"]),
                                Route = Convert.ToString(dr["Route"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                            });
                        }
                    }
                    // RecordCount counts the rows in the second result set, not the number of ids
                    // sent.
                    objResponseBO.RecordCount = ds.Tables[1].Rows.Count;
                }
                else
                {
                    objResponseBO.RecordCount = 0;
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    BranchRecordList = objBranchRecord,
                    StudentRecordList = objStudentRecord,
                });
                // The procedure's code and message are passed through.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and no payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }

        //methode to get staffDetails for Icard
        public ResponseIcardRecordBO GETStaffListForIcard_Gardatix2024(IcardRecordBO objIcardRecordBO)
        {
            // Fetches staff data for a branch and staff category and returns both result sets as
            // JSON text instead of typed records. RecordCount is never set, so it stays at its
            // default value.
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                // Both strings start empty. An empty result set therefore comes back as an empty
                // string, not as a JSON array such as "[]".
                string staffInfoalldata = string.Empty, StaffinfoImagesList = string.Empty;
                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                // StaffCategoryId is bound as Int32 as given. Filtering by category is left to the
                // procedure.
                sp.Add("@StaffCategoryId", DbType.Int32, objIcardRecordBO.StaffCategoryId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("Icard.GetStaffIcardRecordCommon_Gardatix2024"), ds, Tables, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                // Both thread lists are replaced with empty lists, but neither is placed in this
                // method's response.
                objBranchRecord = new List<BranchRecord>();
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Tables[0] and Tables[1] are indexed directly, so this method needs at least
                    // two result sets. With fewer, the indexer throws and the catch returns code
                    // "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name, so callers must parse the text to get the
                        // fields.
                        staffInfoalldata = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        StaffinfoImagesList = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[1]); ;
                    }
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                // The single IcardRecordBO carries only the two JSON strings: dtasstring holds the
                // first result set and dtasstring2 the second.
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    dtasstring= staffInfoalldata,
                    dtasstring2=StaffinfoImagesList
                });
                // The procedure's code and message are returned unchanged.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and no payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }

        /// <summary>
        /// Returns a short staff listing for a branch and staff category. It expects one result set
        /// and reads only id, name, gender, mobile, category and designation.
        /// </summary>
        public ResponseIcardRecordBO GETStaffListForCommonIcard(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // A single table name is given because this procedure is expected to return one
                // result set.
                string[] Tables = new string[] { "StaffMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@StaffCategoryId", DbType.Int32, objIcardRecordBO.StaffCategoryId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                
                // The procedure is in the dbo schema, unlike the Icard and elrarex1 procedures
                // used by the other methods.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("dbo.getStaffListForICard"), ds, Tables, sp);
                
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                // Only the student list is replaced. The thread's branch list keeps whatever an
                // earlier call left in it and is not part of this response.
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // Rows are read only with exactly one result set. Any other count leaves the
                    // list empty, and the call still returns the procedure's code.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StaffId is converted to int, so a NULL there throws. The other five
                            // columns become empty strings when NULL, but each must exist in the
                            // result set.
                            objStudentRecord.Add(new StudentRecord()
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                              
                               StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),

                            });
                        }
                    }
                }

            List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
            // The wrapper sets only StudentRecordList. BranchRecordList is left unset, and
            // RecordCount is not assigned anywhere in this method.
            objIcardRecordBOList.Add(new IcardRecordBO()
            {
                StudentRecordList = objStudentRecord,
            });
            // Rcode and Rmessage come from the procedure, as in the other methods.
            objResponseBO.responseCode = Rcode;
            objResponseBO.responseMessage = Rmessage;
            objResponseBO.responseObject = objIcardRecordBOList;
            return objResponseBO;


        }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Unlike the other methods, the catch here builds a fresh response, so nothing
                // assigned before the failure carries over into what the caller receives.
                objResponseBO = new ResponseIcardRecordBO();
                objResponseBO.responseCode = "0";
               objResponseBO.responseMessage = ex.Message;
               objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }

        /// <summary>
        /// Like GETStaffListForIcard_Gardatix2024, but it also binds StaffId and calls a different
        /// procedure. Both result sets are returned as JSON strings, and RecordCount is never set.
        /// </summary>
        public ResponseIcardRecordBO GETStaffListForCommonIcardDetails(IcardRecordBO objIcardRecordBO)
        {
            ResponseIcardRecordBO objResponseBO = new ResponseIcardRecordBO();


            try
            {
                string staffInfoalldata = string.Empty, StaffinfoImagesList = string.Empty;
                Hashtable hashInput = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "BranchMaster", "StudentMaster" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objIcardRecordBO.BranchId, ParameterDirection.Input);
                sp.Add("@StaffCategoryId", DbType.Int32, objIcardRecordBO.StaffCategoryId, ParameterDirection.Input);
                // StaffId is sent even when it is 0. How a zero id is treated is left to the
                // procedure.
                sp.Add("@StaffId", DbType.Int32, objIcardRecordBO.StaffId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//Output Parameters
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure must return at least two result sets, because both are indexed
                // below without a count check.
                ce.ExecuteDataSet(CommandType.StoredProcedure, Convert.ToString("Icard.GETStaffListForCommonIcardDetails"), ds, Tables, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                objBranchRecord = new List<BranchRecord>();
                // The thread lists are reset here but not returned, because the response carries
                // only the JSON strings.
                objStudentRecord = new List<StudentRecord>();
                if (ds != null)
                {
                    // An empty first result set leaves staffInfoalldata as an empty string, not
                    // "[]".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        staffInfoalldata = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    // Tables[1] throws if only one result set came back. An empty second set
                    // leaves StaffinfoImagesList empty.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        StaffinfoImagesList = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[1]); ;
                    }
                }

                List<IcardRecordBO> objIcardRecordBOList = new List<IcardRecordBO>();
                // dtasstring holds the first result set and dtasstring2 the second, each as a JSON
                // array of row objects.
                objIcardRecordBOList.Add(new IcardRecordBO()
                {
                    dtasstring = staffInfoalldata,
                    dtasstring2 = StaffinfoImagesList,
                });
                // The procedure's code and message are passed through.
                objResponseBO.responseCode = Rcode;
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseObject = objIcardRecordBOList;
                return objResponseBO;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Failures end here with code "0", the exception message and a null payload.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;

                return objResponseBO;
            }

        }
    }



}
