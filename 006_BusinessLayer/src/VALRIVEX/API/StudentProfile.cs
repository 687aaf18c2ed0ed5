/*
 * Reads student data from SQL Server stored procedures and returns it to the API layer as
 * ResponseStudentProfileBO replies. Each public method builds its own CommandExecutor from the
 * connection string in the application-level "Setting" table. It passes input parameters plus the
 * @Rmessage and @Rcode outputs, runs one procedure into a DataSet, and maps result tables by
 * position into business objects. The three profile methods read a fixed sequence of result sets,
 * ending with marks tables serialized to JSON, while the lookup methods read one table of names
 * and ids. The methods keep no state between calls, and any exception becomes responseCode "0"
 * carrying the exception message.
 */
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Every public method here follows one pattern: look up the connection string, call a single
    /// stored procedure, and copy rows into typed lists. It then wraps them in a one-element
    /// StudentProfileBO list inside a response that also carries the procedure's code, message and
    /// row count. Callers reach the methods through _getInstance rather than constructing the
    /// class.
    /// </summary>
    public class StudentProfile
    {
        /// <summary>
        /// One instance is shared by every caller; each request builds its own lists rather than
        /// the list properties below.
        /// </summary>
        private static StudentProfile objectStudentProfile;

        /// <summary>
        /// Returns the object held in the static field, creating it on the first read. Every later
        /// read returns that same object, so a value assigned to one of its list properties is
        /// visible to every caller that reads it afterwards.
        /// </summary>
        public static StudentProfile _getInstance
        {
            get
            {
                // The null test is what makes creation lazy: no instance exists until the first
                // caller asks for one.
                if (objectStudentProfile == null)
                {
                    objectStudentProfile = new StudentProfile();
                }
                return objectStudentProfile;
            }
        }
        
        /// <summary>
        /// Turns day-month-year text into year-month-day text for a SQL parameter, or DBNull when
        /// there is nothing usable. The result is typed object so one return type can hold either a
        /// string or DBNull.Value. The input pattern can be overridden through inputFormat.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Null, empty and whitespace-only input all map to DBNull, so a blank form field
            // reaches the database as NULL rather than as an empty string.
            if (string.IsNullOrWhiteSpace(dateStr))
            {
                return DBNull.Value;
            }
            // TryParseExact with the invariant culture accepts only text that matches inputFormat
            // exactly, independent of the server's regional settings. A value in a different order
            // or with a different separator fails here instead of being misread.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
            {
                // The parsed value is returned as formatted text, not as a DateTime, so the
                // receiving parameter gets a culture-neutral year-month-day string.
                return dt.ToString("yyyy-MM-dd");
            }
            // A non-empty string that fails to parse is not reported as an error; it falls through
            // to DBNull exactly like a blank one.
            return DBNull.Value;
        }

        /// <summary>
        /// Sends non-blank text unchanged and replaces null, empty or whitespace-only text with
        /// DBNull. For example, "  " becomes DBNull while " A " is passed through with its spaces
        /// intact.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            return DBNull.Value;
        }
        
        /// <summary>
        /// Unwraps a nullable int, substituting defaultValue when it has no value. With the default
        /// argument, null gives 0 and 5 gives 5. The result is boxed as object so it can be handed
        /// straight to a parameter list.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// These lists are properties of the shared instance. The profile methods do not use them;
        /// each call builds its own lists.
        /// </summary>
        public List<StudentProfileList> objStudentProfileList { get; set; }
        public List<StudentDocuments> objStudentDocuments { get; set; }
        public List<SiblingList> objSiblingList { get; set; }
        public List<StudentFeeList> objStudentFeeList { get; set; }
        public List<StudentTransport> objStudentTransport { get; set; }
        public List<EventList> objEventList { get; set; }

        /// <summary>
        /// Loads the full profile of one student in one branch from SP_GETStudentListWithStudentId.
        /// It reads six required result sets and up to two optional marks tables, and returns them
        /// as one StudentProfileBO inside the response. Result tables are read by index, so the
        /// procedure's result order is the contract this method depends on.
        /// </summary>
        public ResponseStudentProfileBO GetStudentProfile(StudentProfileBO objStudentProfileBO)
        {
            // The DataSet is created here and handed to ExecuteDataSet to fill; every table read
            // below comes from this object.
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";

            // Both marks strings start empty, so a missing or empty marks result set yields "" in
            // the reply rather than null.
            string scholststicmark = "";
            string colonystasticmark = "";
            // The response object is created before the try block so the catch block can write the
            // error code and message into the same instance that is returned.
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();

            try
            {
                Hashtable settings = new Hashtable();
                // The connection string comes from a Hashtable stored under "Setting" in the
                // ASP.NET application state. This requires a live HttpContext. A missing context,
                // missing "Setting" entry or missing "ConnectionString" key raises an exception,
                // which is handled by the catch below and returned as code "0".
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // These names are passed to ExecuteDataSet together with the DataSet. Their order
                // matches the positional reads below: index 0 is the student row, 1 events, 2
                // siblings, 3 documents, 4 transport, 5 fees, 6 and 7 the two marks tables.
                string[] table = { "StudentMaster", "EventList", "Sibling", "document", "Transport", "Fee", "Scholestic", "CoScholestic" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);
                // StudentId and BranchId are the only inputs; together they select which student's
                // data the procedure returns.
                spparamerter.Add("@StudentId", DbType.Int32, objStudentProfileBO.StudentId, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                // The two output parameters start as empty strings and are filled by the
                // procedure. Their values are only meaningful after ExecuteDataSet has run.
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure; from here on ds holds the result tables and the SpParameters
                // object holds the output values.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithStudentId", ds, table, spparamerter);

                List<StudentProfileList> objStudentProfileList = new List<StudentProfileList>();
                // Convert.ToString turns a null output value into "", so status and Rmessage are
                // never null even when the procedure leaves an output unset.
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                // All lists are created empty up front, so a result set with no rows produces an
                // empty list in the reply rather than a null property.
                List<SiblingList> objSiblingList = new List<SiblingList>();
                List<StudentDocuments> objStudentDocuments = new List<StudentDocuments>();
                List<EventList> objEventList = new List<EventList>();
                List<StudentTransport> objStudentTransport = new List<StudentTransport>();
                List<StudentFeeList> objStudentFeeList = new List<StudentFeeList>();

                if (ds != null)
                {
                    // Table 0 holds the student's own row. If the DataSet has no tables at all,
                    // this index raises an exception and the whole call ends in the catch block
                    // with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Each column is read by name, so a column the procedure does not
                            // return raises an ArgumentException and fails the whole call.
                            // Convert.ToString turns a database NULL into "", so optional text
                            // fields arrive as empty strings. StudentMasterId uses
                            // Convert.ToInt32, which throws on NULL, so that column must always
                            // have a value. Country, State and City are read from the CountryName,
                            // StateName and CityName columns.
                            objStudentProfileList.Add(new StudentProfileList
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                CategoryName = Convert.ToString(item["CategoryName"]),
                                Gender = Convert.ToString(item["Gender"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                EmailID = Convert.ToString(item["EmailID"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                Country = Convert.ToString(item["CountryName"]),
                                State = Convert.ToString(item["StateName"]),
                                City = Convert.ToString(item["CityName"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                LandlineNo = Convert.ToString(item["LandlineNo"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                BankAccountNo = Convert.ToString(item["BankAccountNo"]),
                                AadharNumber = Convert.ToString(item["AadharNumber"]),
                                FatherJobName = Convert.ToString(item["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(item["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(item["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(item["MotherMaxQualificationName"]),
                                AnniversaryDate = Convert.ToString(item["AnniversaryDate"]),
                                AdmissionDate = Convert.ToString(item["AdmissionDate"]),
                                SubjectList = Convert.ToString(item["SubjectList"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                Session = Convert.ToString(item["Session"]),
                                DOB = Convert.ToString(item["DOB"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                RollNo = Convert.ToString(item["RollNo"]),
                                Section = Convert.ToString(item["Section"]),

                                AdmissionStatus = Convert.ToString(item["AdmissionStatus"]),
                                FeeGroupName = Convert.ToString(item["FeeGroupName"]),
                                FatherAadharNo = Convert.ToString(item["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(item["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(item["FamilyIdNo"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                Height = Convert.ToString(item["Height"]),
                                Weight = Convert.ToString(item["Weight"]),

                                BloodGroup = Convert.ToString(item["BloodGroup"]),
                                EyeDisease = Convert.ToString(item["EyeDisease"]),
                                SufferingAnyDisease = Convert.ToString(item["SufferingAnyDisease"]),
                                AnyTypeAllergy = Convert.ToString(item["AnyTypeAllergy"]),
                                AnyDisability = Convert.ToString(item["AnyDisability"]),
                                BranchLogo = Convert.ToString(item["BranchLogo"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                AffiliationNo = Convert.ToString(item["AffiliationNo"]),
                                BranchMobileNo = Convert.ToString(item["BranchMobileNo"]),
                                BranchEmailId = Convert.ToString(item["BranchEmailId"]),
                                SRN = Convert.ToString(item["SRN"]),
                                House = Convert.ToString(item["House"]),
                                PEN = Convert.ToString(item["PEN"]),
                                BusName = Convert.ToString(item["BusName"]),
                                BusNo = Convert.ToString(item["BusNo"]),
                                RouteName = Convert.ToString(item["RouteName"]),

                            });
                        }
                    }

                    // Table 1 is copied into EventList entries. AssignDate and both result fields
                    // are kept as text exactly as Convert.ToString renders the stored values.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[1].Rows)
                        {
                            objEventList.Add(new EventList
                            {
                                GameName = Convert.ToString(item["GameName"]),
                                AssignDate = Convert.ToString(item["AssignDate"]),
                                Result = Convert.ToString(item["Result"]),
                                OverAllResult = Convert.ToString(item["OverAllResult"])
                            });
                        }
                    }

                    // Table 2 lists siblings. StudentMasterId is converted to int, so a NULL id in
                    // any sibling row fails the call, while the name, class, section and image
                    // path tolerate NULL as "".
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[2].Rows)
                        {
                            objSiblingList.Add(new SiblingList
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                            });
                        }
                    }

                    // Table 3 supplies document names and stored paths; the path text is passed
                    // through without checking that a file exists.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[3].Rows)
                        {
                            objStudentDocuments.Add(new StudentDocuments
                            {
                                DocumentName = Convert.ToString(item["DocumentName"]),
                                DocumentPath = Convert.ToString(item["DocumentPath"]),
                            });
                        }
                    }

                    // Table 4 supplies the transport assignment. RouteFee and TerminalFee are
                    // stored as strings, so no numeric formatting or rounding is applied here; the
                    // text matches Convert.ToString of the database value.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[4].Rows)
                        {
                            objStudentTransport.Add(new StudentTransport
                            {
                                RouteName = Convert.ToString(item["RouteName"]),
                                TerminalName = Convert.ToString(item["TerminalName"]),
                                TransportName = Convert.ToString(item["TransportName"]),
                                RouteFee = Convert.ToString(item["RouteFee"]),
                                TerminalFee = Convert.ToString(item["TerminalFee"]),
                                ShiftName = Convert.ToString(item["ShiftName"]),
                                RoundNo = Convert.ToString(item["RoundNo"]),
                                DriverName = Convert.ToString(item["DriverName"]),
                                DriverContactNo = Convert.ToString(item["DriverContactNo"]),
                                HelperName = Convert.ToString(item["HelperName"]),
                                HelperContactNo = Convert.ToString(item["HelperContactNo"]),
                            });
                        }
                    }

                    // Table 5 holds fee receipts. Studentid and Receiptno are converted to int and
                    // must be non-NULL in every row, or the call fails. The money columns are kept
                    // as text, including the column spelled Balalnce, which must keep that exact
                    // name to match the result set.
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[5].Rows)
                        {
                            objStudentFeeList.Add(new StudentFeeList
                            {
                                Studentid = Convert.ToInt32(item["Studentid"]),
                                PaidDate = Convert.ToString(item["PaidDate"]),
                                FeeGroup = Convert.ToString(item["FeeGroup"]),
                                Receiptno = Convert.ToInt32(item["Receiptno"]),
                                GrossPayable = Convert.ToString(item["GrossPayable"]),
                                Concession = Convert.ToString(item["Concession"]),
                                DirectDiscount = Convert.ToString(item["DirectDiscount"]),
                                NetPayable = Convert.ToString(item["NetPayable"]),
                                Paid = Convert.ToString(item["Paid"]),
                                Balalnce = Convert.ToString(item["Balalnce"])
                            });
                        }
                    }

                    // The count check lets this method succeed when the procedure returns only six
                    // result sets; in that case the scholastic marks string stays "".
                    if (ds.Tables.Count > 6 && ds.Tables[6].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name. For example, two rows with columns Subject
                        // and Marks become an array of two objects, each with Subject and Marks
                        // properties. The client therefore receives whatever columns the procedure
                        // returns, with no fixed shape enforced here.
                        scholststicmark = JsonConvert.SerializeObject(ds.Tables[6]);
                    }

                    // The same optional handling applies to the eighth result set: if it is absent
                    // or empty, its string stays "".
                    if (ds.Tables.Count > 7 && ds.Tables[7].Rows.Count > 0)
                    {
                        colonystasticmark = JsonConvert.SerializeObject(ds.Tables[7]);
                    }

                    // The reply always wraps the profile in a list with exactly one
                    // StudentProfileBO, even though the student table may hold several rows.
                    List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                    // In this method CoScholesticMarks is always "", and the JSON of result set 7
                    // is placed in AttendanceList instead. Convert.ToString on a string returns it
                    // unchanged.
                    objlist.Add(new StudentProfileBO
                    {
                        ScholesticMarks = scholststicmark,
                        CoScholesticMarks = "",
                        StudentProfileList = objStudentProfileList,
                        StudentDocuments = objStudentDocuments,
                        SiblingList = objSiblingList,
                        StudentFeeList = objStudentFeeList,
                        StudentTransport = objStudentTransport,
                        EventList = objEventList,
                        AttendanceList = Convert.ToString(colonystasticmark),
                    });

                    // The code and message come straight from the procedure's outputs, so an empty
                    // student table still produces whatever code the procedure set, alongside
                    // empty lists.
                    objResponseStudentProfileBO.responseCode = status;
                    // RecordCount counts only the student rows in table 0. For example, one
                    // student row with three siblings and five receipts gives 1, not 9.
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = objlist;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception, from configuration lookup, execution, column access or
                // conversion, is reported as code "0" with the exception's message. RecordCount is
                // forced to 0, and responseObject is not assigned here, so a partial list is never
                // returned.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }
            return objResponseStudentProfileBO;
        }

        /// <summary>
        /// Loads the same profile from the same procedure as GetStudentProfile, but maps a smaller
        /// set of student columns. It puts the seventh result set into CoScholesticMarks instead of
        /// AttendanceList, so clients of this method read the co-scholastic JSON from a different
        /// property.
        /// </summary>
        public ResponseStudentProfileBO GetStudentProfileNew(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            string scholststicmark = "";
            string colonystasticmark = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();

            try
            {
                Hashtable settings = new Hashtable();
                // Same configuration lookup as the other methods; a missing context or setting
                // fails inside the try block and returns code "0".
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster", "EventList", "Sibling", "document", "Transport", "Fee", "Scholestic", "CoScholestic" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);
                spparamerter.Add("@StudentId", DbType.Int32, objStudentProfileBO.StudentId, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // Calls the same procedure as GetStudentProfile, so both methods depend on the
                // same result-set order.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithStudentId", ds, table, spparamerter);

                List<StudentProfileList> objStudentProfileList = new List<StudentProfileList>();
                // Outputs are read after execution; a null output becomes "".
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Table 0 must exist; when it has no rows, the profile list stays empty but
                    // the other tables are still read.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // This mapping stops at BranchEmailId and does not read SRN, House,
                            // PEN, BusName, BusNo or RouteName. Those properties keep their
                            // default values, and the procedure does not need to return those
                            // columns for this method.
                            objStudentProfileList.Add(new StudentProfileList
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                CategoryName = Convert.ToString(item["CategoryName"]),
                                Gender = Convert.ToString(item["Gender"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                EmailID = Convert.ToString(item["EmailID"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                Country = Convert.ToString(item["CountryName"]),
                                State = Convert.ToString(item["StateName"]),
                                City = Convert.ToString(item["CityName"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                LandlineNo = Convert.ToString(item["LandlineNo"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                BankAccountNo = Convert.ToString(item["BankAccountNo"]),
                                AadharNumber = Convert.ToString(item["AadharNumber"]),
                                FatherJobName = Convert.ToString(item["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(item["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(item["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(item["MotherMaxQualificationName"]),
                                AnniversaryDate = Convert.ToString(item["AnniversaryDate"]),
                                AdmissionDate = Convert.ToString(item["AdmissionDate"]),
                                SubjectList = Convert.ToString(item["SubjectList"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                Session = Convert.ToString(item["Session"]),
                                DOB = Convert.ToString(item["DOB"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                RollNo = Convert.ToString(item["RollNo"]),
                                Section = Convert.ToString(item["Section"]),
                                AdmissionStatus = Convert.ToString(item["AdmissionStatus"]),
                                FeeGroupName = Convert.ToString(item["FeeGroupName"]),
                                FatherAadharNo = Convert.ToString(item["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(item["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(item["FamilyIdNo"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                Height = Convert.ToString(item["Height"]),
                                Weight = Convert.ToString(item["Weight"]),

                                BloodGroup = Convert.ToString(item["BloodGroup"]),
                                EyeDisease = Convert.ToString(item["EyeDisease"]),
                                SufferingAnyDisease = Convert.ToString(item["SufferingAnyDisease"]),
                                AnyTypeAllergy = Convert.ToString(item["AnyTypeAllergy"]),
                                AnyDisability = Convert.ToString(item["AnyDisability"]),
                                BranchLogo = Convert.ToString(item["BranchLogo"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                AffiliationNo = Convert.ToString(item["AffiliationNo"]),
                                BranchMobileNo = Convert.ToString(item["BranchMobileNo"]),
                                BranchEmailId = Convert.ToString(item["BranchEmailId"])

                            });
                        }
                    }

                    // Each list is local to this call. When a set is empty, the response carries
                    // an empty list.
                    List<EventList> objEventList = new List<EventList>();
                    List<SiblingList> objSiblingList = new List<SiblingList>();
                    List<StudentDocuments> objStudentDocuments = new List<StudentDocuments>();
                    List<StudentTransport> objStudentTransport = new List<StudentTransport>();
                    List<StudentFeeList> objStudentFeeList = new List<StudentFeeList>();
                    // Event rows are copied the same way as in GetStudentProfile; a missing table
                    // 1 raises an exception handled by the catch block.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow item in ds.Tables[1].Rows)
                        {
                            objEventList.Add(new EventList
                            {
                                GameName = Convert.ToString(item["GameName"]),
                                AssignDate = Convert.ToString(item["AssignDate"]),
                                Result = Convert.ToString(item["Result"]),
                                OverAllResult = Convert.ToString(item["OverAllResult"])
                            });
                        }
                    }

                    // Sibling rows need a non-NULL StudentMasterId, since Convert.ToInt32 throws
                    // on NULL.
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        foreach (DataRow item in ds.Tables[2].Rows)
                        {
                            objSiblingList.Add(new SiblingList
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                            });
                        }
                    }

                    // Document rows carry only a name and a path, both read as text.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[3].Rows)
                        {
                            objStudentDocuments.Add(new StudentDocuments
                            {
                                DocumentName = Convert.ToString(item["DocumentName"]),
                                DocumentPath = Convert.ToString(item["DocumentPath"]),
                            });
                        }
                    }

                    // Transport rows are mapped field by field as text; route and terminal fees
                    // are not parsed as numbers.
                    if (ds.Tables[4].Rows.Count > 0)
                    {

                        foreach (DataRow item in ds.Tables[4].Rows)
                        {
                            objStudentTransport.Add(new StudentTransport
                            {
                                RouteName = Convert.ToString(item["RouteName"]),
                                TerminalName = Convert.ToString(item["TerminalName"]),
                                TransportName = Convert.ToString(item["TransportName"]),
                                RouteFee = Convert.ToString(item["RouteFee"]),
                                TerminalFee = Convert.ToString(item["TerminalFee"]),
                                ShiftName = Convert.ToString(item["ShiftName"]),
                                RoundNo = Convert.ToString(item["RoundNo"]),
                                DriverName = Convert.ToString(item["DriverName"]),
                                DriverContactNo = Convert.ToString(item["DriverContactNo"]),
                                HelperName = Convert.ToString(item["HelperName"]),
                                HelperContactNo = Convert.ToString(item["HelperContactNo"]),
                            });
                        }

                    }
                    // Receipt rows need non-NULL Studentid and Receiptno values for the integer
                    // conversions to succeed.
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[5].Rows)
                        {
                            objStudentFeeList.Add(new StudentFeeList
                            {
                                Studentid = Convert.ToInt32(item["Studentid"]),
                                PaidDate = Convert.ToString(item["PaidDate"]),
                                FeeGroup = Convert.ToString(item["FeeGroup"]),
                                Receiptno = Convert.ToInt32(item["Receiptno"]),
                                GrossPayable = Convert.ToString(item["GrossPayable"]),
                                Concession = Convert.ToString(item["Concession"]),
                                DirectDiscount = Convert.ToString(item["DirectDiscount"]),
                                NetPayable = Convert.ToString(item["NetPayable"]),
                                Paid = Convert.ToString(item["Paid"]),
                                Balalnce = Convert.ToString(item["Balalnce"])
                            });
                        }
                    }

                    // As in GetStudentProfile, the marks tables are optional; fewer than seven or
                    // eight result sets leave the matching string "".
                    if (ds.Tables.Count > 6 && ds.Tables[6].Rows.Count > 0)
                    {
                        scholststicmark = JsonConvert.SerializeObject(ds.Tables[6]);
                    }

                    if (ds.Tables.Count > 7 && ds.Tables[7].Rows.Count > 0)
                    {
                        colonystasticmark = JsonConvert.SerializeObject(ds.Tables[7]);
                    }

                    List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                    // Here the seventh result set goes to CoScholesticMarks and AttendanceList is
                    // not assigned.
                    objlist.Add(new StudentProfileBO
                    {
                        ScholesticMarks = scholststicmark,
                        CoScholesticMarks = colonystasticmark,
                        StudentProfileList = objStudentProfileList,
                        StudentDocuments = objStudentDocuments,
                        SiblingList = objSiblingList,
                        StudentFeeList = objStudentFeeList,
                        StudentTransport = objStudentTransport,
                        EventList = objEventList,
                    });

                    // Code and message pass through from the procedure; RecordCount again counts
                    // only table 0's student rows.
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = objlist;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported exactly as in GetStudentProfile: code "0", the exception
                // message, and a zero count.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }
            return objResponseStudentProfileBO;

        }
        /// <summary>
        /// The lookup methods each declare a local list with this same name, so inside them the
        /// name refers to the local variable and this property is left untouched.
        /// </summary>
        public List<StudentNameandId> objStudentNameandId { get; set; }

        /// <summary>
        /// Returns id and name pairs for an autocomplete list. It filters by name text, session,
        /// branch, school, class and active flag through GetAutoCompleteStudentNameandId. Unlike
        /// the profile methods, an empty result is reported as a failure code with no response
        /// object.
        /// </summary>
        public ResponseStudentProfileBO GetAutoCompleteStudentNameAndId(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
               string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                // The name text is passed as given; only Session goes through the blank-to-DBNull
                // helper.
                spparamerter.Add("@Name", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                // A blank or whitespace session becomes DBNull, so the procedure receives NULL
                // instead of an empty string for an unselected session.
                spparamerter.Add("@Session", DbType.String, GetStringOrDbNull(objStudentProfileBO.Session), ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@ClassId", DbType.Int32, objStudentProfileBO.ClassId, ParameterDirection.Input);
                // IsActive is nullable on the input object; when the caller leaves it unset, 1 is
                // sent, so this lookup defaults to whatever the procedure treats as flag value 1.
                spparamerter.Add("@IsActive", DbType.Int32, objStudentProfileBO.IsActive ?? 1, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // Only one result table is expected, so the table name array has a single entry.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "GetAutoCompleteStudentNameandId", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // The branch taken depends only on whether table 0 has rows; the procedure's
                    // own code does not decide it.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Each row must supply a non-NULL integer StudentId and a StudentName
                            // column; other StudentNameandId properties keep their defaults.
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                            });
                        }
                        // The pairs are wrapped in one StudentProfileBO, matching the
                        // single-element list shape the profile methods return.
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        // On success the procedure's code and message pass through, and
                        // RecordCount equals the number of matching rows; for example, four
                        // matches give 4.
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no matching rows, the procedure's code and message are replaced by
                        // "0" and "Record not exist". RecordCount is 0 because the table is empty.
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        // responseObject is set to null here, so callers must handle null rather
                        // than an empty list when nothing matches.
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    status = "0";
                    Rmessage = "Student record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;

        }

        /// <summary>
        /// Name and id lookup through GetAutoCompleteStudentNameandIdHostelNo. It filters by name,
        /// branch, school and class only; no session or active flag is sent. Success and empty
        /// results are handled as in GetAutoCompleteStudentNameAndId.
        /// </summary>
        public ResponseStudentProfileBO GetAutoCompleteStudentNameAndIdHostelNo(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                spparamerter.Add("@Name", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@ClassId", DbType.Int32, objStudentProfileBO.ClassId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // The procedure name is the only difference from the plain lookup besides the
                // reduced parameter set; rows must still carry StudentId and StudentName columns.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "GetAutoCompleteStudentNameandIdHostelNo", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // When rows exist, the procedure's code is returned; otherwise the code
                    // becomes "0" and the object is null.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                            });
                        }
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // An empty result overwrites the procedure's outputs with "0" and "Record
                        // not exist".
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    status = "0";
                    Rmessage = "Student record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Exceptions yield code "0" and the exception text, with responseObject not
                // assigned.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;

        }
        /// <summary>
        /// Name and id lookup for hostel students through a procedure in the hostel schema. It
        /// takes the same four inputs as the HostelNo variant and returns the same reply shape.
        /// </summary>
        public ResponseStudentProfileBO GetAutoCompleteHostelStudentNameAndId(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                spparamerter.Add("@Name", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@ClassId", DbType.Int32, objStudentProfileBO.ClassId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // The procedure name is schema-qualified and bracketed, so it resolves to the
                // hostel schema rather than the connection's default schema.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[hostel].[GetAutoCompleteHostelStudentNameandId]", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows map to StudentId and StudentName only; a NULL StudentId fails the
                        // conversion and the call.
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                            });
                        }
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // No rows produce code "0", "Record not exist" and a null response object.
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    status = "0";
                    Rmessage = "Student record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Any exception is turned into code "0" with its message.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;

        }

        /// <summary>
        /// Broader student lookup through GetAnotherAutoCompleteStudentNameandId. It filters only
        /// by name, branch and school, with no class filter, and returns admission number, father's
        /// name, address, section and class alongside each id and name.
        /// </summary>
        public ResponseStudentProfileBO GetAnotherAutoCompleteStudentNameAndId(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                spparamerter.Add("@Name", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // The procedure must return every column mapped below, or the missing name raises
                // an exception and the call returns code "0".
                executor.ExecuteDataSet(CommandType.StoredProcedure, "GetAnotherAutoCompleteStudentNameandId", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // AdmissionNo is filled from the AdmissionNumber column, so the
                            // property name and the column name differ. Every field except
                            // StudentId is text and becomes "" when NULL.
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                AdmissionNo = Convert.ToString(item["AdmissionNumber"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                ClassMasterName = Convert.ToString(item["ClassMasterName"]),
                            });
                        }
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // An empty result is reported the same way as in the other lookups: code
                        // "0" and a null object.
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    status = "0";
                    Rmessage = "Student record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Failures return code "0" and the exception message with a zero count.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;

        }


        /// <summary>
        /// Lookup through the GetAutoCompleteAllNameandId procedure, filtering by name, branch,
        /// school and class. Each returned row carries a Flag text alongside the id and name, which
        /// the caller can use to tell the kinds of rows apart.
        /// </summary>
        public ResponseStudentProfileBO GetAnotherAutoCompleteAllNameAndId(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                spparamerter.Add("@Name", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@ClassId", DbType.Int32, objStudentProfileBO.ClassId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // The procedure name here differs from the method name: it has no "Another" in it.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "GetAutoCompleteAllNameandId", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Flag is read as text; a NULL flag becomes "" rather than failing the
                            // call.
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                Flag = Convert.ToString(item["Flag"]),

                            });
                        }
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    // This path's message reads "Record table not found", without the word
                    // "Student" used in the other methods.
                    status = "0";
                    Rmessage = "Record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Exceptions set code "0", the message and a zero count.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;
        }

        /// <summary>
        /// Autocomplete that returns ACID values instead of StudentId, through
        /// GetAutoCompleteStudentNameandACId, filtered by name, branch, school and class.
        /// </summary>
        public ResponseStudentProfileBO GetAutoCompleteStudentNameAndACId(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                spparamerter.Add("@Name", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@ClassId", DbType.Int32, objStudentProfileBO.ClassId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // The result table must contain ACID and StudentName columns; no StudentId column
                // is read.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "GetAutoCompleteStudentNameandACId", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // ACID is converted to int and must be non-NULL in every row.
                            // StudentId is left at its default, so callers of this method identify
                            // entries by ACID.
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                ACID = Convert.ToInt32(item["ACID"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                            });
                        }
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // An empty table gives code "0", "Record not exist" and a null object.
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    status = "0";
                    Rmessage = "Student record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Any exception ends as code "0" with its message.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;

        }
        /// <summary>
        /// Loads an extended profile from SP_GETStudentListWithStudentId2. It reads the same six
        /// leading result sets as GetStudentProfile plus a scholastic marks table, an attendance
        /// table and a list of Doutes entries. Unlike the other profile methods, every one of the
        /// nine result sets is required.
        /// </summary>
        public ResponseStudentProfileBO GetStudentProfileNew2(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            string scholststicmark = "";
            string colonystasticmark = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();

            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // Nine names are passed, in the order the tables are read: the six profile tables,
                // then Scholestic at 6, AttendanceList at 7 and the Doutes list at 8.
                string[] table = { "StudentMaster", "EventList", "Sibling", "document", "Transport", "Fee", "Scholestic", "AttendanceList", "Doutes List" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);
                spparamerter.Add("@StudentId", DbType.Int32, objStudentProfileBO.StudentId, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // This variant calls the procedure with the 2 suffix; the inputs and outputs are
                // the same as the other profile methods.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithStudentId2", ds, table, spparamerter);

                List<StudentProfileList> objStudentProfileList = new List<StudentProfileList>();
                // Output values are read after the procedure has run; null becomes "".
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                List<SiblingList> objSiblingList = new List<SiblingList>();
                List<StudentDocuments> objStudentDocuments = new List<StudentDocuments>();
                List<EventList> objEventList = new List<EventList>();
                List<StudentTransport> objStudentTransport = new List<StudentTransport>();
                List<StudentFeeList> objStudentFeeList = new List<StudentFeeList>();

                // The Doutes list starts empty so that a result set with no rows still appears in
                // the reply as an empty list.
                List<DoutesMasterList> listDoutesMasterList = new List<DoutesMasterList>();
               

                if (ds != null)
                {
                    // The student row mapping is the full set used by GetStudentProfile, including
                    // SRN, House, PEN and the bus and route columns.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            objStudentProfileList.Add(new StudentProfileList
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                CategoryName = Convert.ToString(item["CategoryName"]),
                                Gender = Convert.ToString(item["Gender"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                EmailID = Convert.ToString(item["EmailID"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                Country = Convert.ToString(item["CountryName"]),
                                State = Convert.ToString(item["StateName"]),
                                City = Convert.ToString(item["CityName"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                LandlineNo = Convert.ToString(item["LandlineNo"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                BankAccountNo = Convert.ToString(item["BankAccountNo"]),
                                AadharNumber = Convert.ToString(item["AadharNumber"]),
                                FatherJobName = Convert.ToString(item["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(item["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(item["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(item["MotherMaxQualificationName"]),
                                AnniversaryDate = Convert.ToString(item["AnniversaryDate"]),
                                AdmissionDate = Convert.ToString(item["AdmissionDate"]),
                                SubjectList = Convert.ToString(item["SubjectList"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                Session = Convert.ToString(item["Session"]),
                                DOB = Convert.ToString(item["DOB"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                RollNo = Convert.ToString(item["RollNo"]),
                                Section = Convert.ToString(item["Section"]),

                                AdmissionStatus = Convert.ToString(item["AdmissionStatus"]),
                                FeeGroupName = Convert.ToString(item["FeeGroupName"]),
                                FatherAadharNo = Convert.ToString(item["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(item["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(item["FamilyIdNo"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                Height = Convert.ToString(item["Height"]),
                                Weight = Convert.ToString(item["Weight"]),

                                BloodGroup = Convert.ToString(item["BloodGroup"]),
                                EyeDisease = Convert.ToString(item["EyeDisease"]),
                                SufferingAnyDisease = Convert.ToString(item["SufferingAnyDisease"]),
                                AnyTypeAllergy = Convert.ToString(item["AnyTypeAllergy"]),
                                AnyDisability = Convert.ToString(item["AnyDisability"]),
                                BranchLogo = Convert.ToString(item["BranchLogo"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                AffiliationNo = Convert.ToString(item["AffiliationNo"]),
                                BranchMobileNo = Convert.ToString(item["BranchMobileNo"]),
                                BranchEmailId = Convert.ToString(item["BranchEmailId"]),
                                SRN = Convert.ToString(item["SRN"]),
                                House = Convert.ToString(item["House"]),
                                PEN = Convert.ToString(item["PEN"]),
                                BusName = Convert.ToString(item["BusName"]),
                                BusNo = Convert.ToString(item["BusNo"]),
                                RouteName = Convert.ToString(item["RouteName"]),

                            });
                        }
                    }

                    // Event rows are copied as text.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[1].Rows)
                        {
                            objEventList.Add(new EventList
                            {
                                GameName = Convert.ToString(item["GameName"]),
                                AssignDate = Convert.ToString(item["AssignDate"]),
                                Result = Convert.ToString(item["Result"]),
                                OverAllResult = Convert.ToString(item["OverAllResult"])
                            });
                        }
                    }

                    // Sibling ids must be non-NULL for the integer conversion.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[2].Rows)
                        {
                            objSiblingList.Add(new SiblingList
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                            });
                        }
                    }

                    // Document names and paths are copied as text.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[3].Rows)
                        {
                            objStudentDocuments.Add(new StudentDocuments
                            {
                                DocumentName = Convert.ToString(item["DocumentName"]),
                                DocumentPath = Convert.ToString(item["DocumentPath"]),
                            });
                        }
                    }

                    // Transport details are copied as text, fees included.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[4].Rows)
                        {
                            objStudentTransport.Add(new StudentTransport
                            {
                                RouteName = Convert.ToString(item["RouteName"]),
                                TerminalName = Convert.ToString(item["TerminalName"]),
                                TransportName = Convert.ToString(item["TransportName"]),
                                RouteFee = Convert.ToString(item["RouteFee"]),
                                TerminalFee = Convert.ToString(item["TerminalFee"]),
                                ShiftName = Convert.ToString(item["ShiftName"]),
                                RoundNo = Convert.ToString(item["RoundNo"]),
                                DriverName = Convert.ToString(item["DriverName"]),
                                DriverContactNo = Convert.ToString(item["DriverContactNo"]),
                                HelperName = Convert.ToString(item["HelperName"]),
                                HelperContactNo = Convert.ToString(item["HelperContactNo"]),
                            });
                        }
                    }

                    // Receipt rows need integer Studentid and Receiptno values.
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[5].Rows)
                        {
                            objStudentFeeList.Add(new StudentFeeList
                            {
                                Studentid = Convert.ToInt32(item["Studentid"]),
                                PaidDate = Convert.ToString(item["PaidDate"]),
                                FeeGroup = Convert.ToString(item["FeeGroup"]),
                                Receiptno = Convert.ToInt32(item["Receiptno"]),
                                GrossPayable = Convert.ToString(item["GrossPayable"]),
                                Concession = Convert.ToString(item["Concession"]),
                                DirectDiscount = Convert.ToString(item["DirectDiscount"]),
                                NetPayable = Convert.ToString(item["NetPayable"]),
                                Paid = Convert.ToString(item["Paid"]),
                                Balalnce = Convert.ToString(item["Balalnce"])
                            });
                        }
                    }

                    // There is no table-count check here, unlike GetStudentProfile. If the
                    // procedure returns fewer than seven result sets, this index raises an
                    // exception and the reply is code "0".
                    if (ds.Tables[6].Rows.Count > 0)
                    {
                        scholststicmark = JsonConvert.SerializeObject(ds.Tables[6]);
                    }

                    // Result set 7 is serialized to JSON the same way; an empty table leaves the
                    // string "".
                    if (ds.Tables[7].Rows.Count > 0)
                    {
                        colonystasticmark = JsonConvert.SerializeObject(ds.Tables[7]);
                    }
                    // Result set 8 must also exist. Each of its rows needs non-NULL integer
                    // DoutesMasterId and BranchId values, while the text fields accept NULL as "".
                    if (ds.Tables[8].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[8].Rows)
                        {
                            // UploadDate is kept as text exactly as Convert.ToString renders the
                            // stored value, with no date formatting applied here.
                            listDoutesMasterList.Add(new DoutesMasterList
                            {
                                DoutesMasterId = Convert.ToInt32(item["DoutesMasterId"]),
                                Title = Convert.ToString(item["Title"]),
                                Description = Convert.ToString(item["Description"]),
                                FilePath = Convert.ToString(item["FilePath"]),
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                SentBy = Convert.ToString(item["SentBy"]),
                                StudentImage = Convert.ToString(item["StudentImage"]),
                                SentTo = Convert.ToString(item["SentTo"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                             
                            });
                        }
                    }


                    List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                    // As in GetStudentProfile, CoScholesticMarks is "" and the seventh result
                    // set's JSON goes to AttendanceList; DoutesMasterList carries the rows read
                    // from table 8.
                    objlist.Add(new StudentProfileBO
                    {
                        ScholesticMarks = scholststicmark,
                        CoScholesticMarks = "",
                        StudentProfileList = objStudentProfileList,
                        StudentDocuments = objStudentDocuments,
                        SiblingList = objSiblingList,
                        StudentFeeList = objStudentFeeList,
                        StudentTransport = objStudentTransport,
                        EventList = objEventList,
                        AttendanceList = Convert.ToString(colonystasticmark),
                        DoutesMasterList = listDoutesMasterList,
                    });

                    // The procedure's code and message pass through, and RecordCount is the number
                    // of student rows in table 0.
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = objlist;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing result set, is returned as code "0" with its
                // message and a zero count.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }
            return objResponseStudentProfileBO;
        }

        /// <summary>
        /// Searches students for a grid by name text within a branch and school through
        /// SearchStudentsForGrid. It returns id, name, parents' names, class and section for each
        /// match in the same single-element reply shape as the lookups.
        /// </summary>
        public ResponseStudentProfileBO SearchStudentsForGrid(StudentProfileBO objStudentProfileBO)
        {
            DataSet ds = new DataSet();
            string status = "";
            string Rmessage = "";
            ResponseStudentProfileBO objResponseStudentProfileBO = new ResponseStudentProfileBO();
            try
            {
                Hashtable settings = new Hashtable();
                CommandExecutor executor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] table = { "StudentMaster" };
                SpParameters spparamerter = new SpParameters(RdbmsType.SqlServer);

                // The name goes in a parameter called @StudentName, not @Name as in the
                // autocomplete lookups, and no class filter is sent.
                spparamerter.Add("@StudentName", DbType.String, objStudentProfileBO.StudentName, ParameterDirection.Input);
                spparamerter.Add("@BranchId", DbType.Int32, objStudentProfileBO.BranchId, ParameterDirection.Input);
                spparamerter.Add("@SchoolId", DbType.Int32, objStudentProfileBO.SchoolId, ParameterDirection.Input);
                spparamerter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spparamerter.Add("@Rcode", DbType.String, "", ParameterDirection.Output);
                // The result table must include StudentId, StudentName, FatherName, MotherName,
                // Class and Section columns, or reading them raises an exception.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "SearchStudentsForGrid", ds, table, spparamerter);

                List<StudentNameandId> objStudentNameandId = new List<StudentNameandId>();
                status = Convert.ToString(spparamerter.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spparamerter.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Class and Section are read from columns with exactly those names;
                            // every text field becomes "" when NULL, while StudentId must be a
                            // non-NULL integer.
                            objStudentNameandId.Add(new StudentNameandId
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                Class = Convert.ToString(item["Class"]),
                                Section = Convert.ToString(item["Section"]),
                            });
                        }
                        List<StudentProfileBO> objlist = new List<StudentProfileBO>();
                        objlist.Add(new StudentProfileBO
                        {
                            StudentNameandId = objStudentNameandId,
                        });

                        // On success the procedure's code and message pass through, and
                        // RecordCount equals the number of matches.
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = objlist;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no matches, the reply carries code "0", "Record not exist", a zero
                        // count and a null object, the same as the autocomplete lookups.
                        status = "0";
                        Rmessage = "Record not exist";
                        objResponseStudentProfileBO.responseCode = status;
                        objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentProfileBO.responseObject = null;
                        objResponseStudentProfileBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    status = "0";
                    Rmessage = "Student record table not found";
                    objResponseStudentProfileBO.responseCode = status;
                    objResponseStudentProfileBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseStudentProfileBO.responseObject = null;
                    objResponseStudentProfileBO.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Exceptions produce code "0", the exception message and a zero count, leaving
                // responseObject unassigned.
                objResponseStudentProfileBO.responseCode = "0";
                objResponseStudentProfileBO.responseMessage = ex.Message;
                objResponseStudentProfileBO.RecordCount = 0;
            }

            return objResponseStudentProfileBO;
        }

    }
}
