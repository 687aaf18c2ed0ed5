/*
 * Finds students, or a set of phone numbers, to receive a circular, sends the message through
 * CommonSMSFunction, and stores the send history in SQL Server. Each public method takes a
 * CircularBO, reads the connection string from the application-wide "Setting" hashtable, runs a
 * stored procedure through dal.CommandExecutor, and maps the rows of Tables[0] into CircularList,
 * BusList or TransportNotificationReport objects. Several list methods go through private helpers
 * that append a one-row Rcode/Rmessage table after the procedure's tables, so those callers read
 * status from Tables[1]; the other methods read the output parameters directly. SaveCircular and
 * SaveRouteSMS build an eleven-column recipient table, send to it, then pass a seven-column subset
 * to a history procedure. Every method that returns a response object catches its own exceptions
 * and reports them as code "0" with the exception text.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Globalization;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.CommonClass;
using System.Diagnostics;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Keeps the last mapped lists on the instance as well as in the returned response, so the
    /// fields below hold the result of the most recent call on this instance.
    /// </summary>
    public class Circular
    {
        #region GetCircularList

        /// <summary>
        /// A field initializer on a [ThreadStatic] field would run only for the first thread, which
        /// is why the getter below creates the instance on demand instead. A thread that serves
        /// many requests in turn keeps reusing the same instance.
        /// </summary>
        [ThreadStatic]
        private static Circular objectCircular;
        /// <summary>
        /// Assigned by the student list, report and save methods. The response wraps this same list
        /// object, not a copy, so the property and the caller's responseObject point to one list
        /// until a later call assigns a new one.
        /// </summary>
        public List<CircularList> objCircularList { get; set; }
        /// <summary>
        /// Filled only by GetBusListByBranchId and GetBusListNameByBranchId. Each of them fills
        /// only one field of BusList: BusNo in the first, BusName in the second.
        /// </summary>
        public List<BusList> objBusList { get; set; }

        /// <summary>
        /// This is a lazily created instance, one per thread. Because methods write
        /// objCircularList and objBusList on the instance, concurrent requests on different
        /// threads do not share those fields.
        /// </summary>
        public static Circular _getInstance
        {
            get
            {
                // A [ThreadStatic] field starts as null on every thread that has not used it yet,
                // so this test runs the first time each thread asks for the instance.
                if (objectCircular == null)
                {
                    objectCircular = new Circular();
                }
                return objectCircular;
            }
        }

        public ResponseCircularBO GetCirculareList(CircularBO objCircularBo)
        {
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                // CircularBO holds these ids as plain ints, so the wrappers are never null here. A
                // missing id arrives as 0, and the helper's "> 0" test is what turns it into a
                // NULL parameter.
                int? branchId = new int?(objCircularBo.BranchId);
                int? classId = new int?(objCircularBo.ClassId);
                int? sectionId = new int?(objCircularBo.SectionId);
                int? subjectId = new int?(objCircularBo.SubjectId);

                // Tables[0] holds the procedure's student rows, and Tables[1] holds the status
                // table that the helper appends once the procedure has run.
                DataSet ds = returnStudentRecord(branchId, classId, sectionId, "", subjectId);

                objCircularList = new List<CircularList>();

                // Status is read before any row check. If the DataSet holds only the appended
                // status table, Tables[1] does not exist and this line throws, which the catch
                // reports as code "0".
                string Rcode = ds.Tables[1].Rows[0]["Rcode"].ToString(); // result table
                string Rmessage = ds.Tables[1].Rows[0]["Rmessage"].ToString();

                // An empty Tables[0] takes the else branch. That branch sets the message and a
                // count of 0 but leaves responseCode with whatever value a new ResponseCircularBO
                // starts with.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Columns are looked up by name, so a renamed column throws ArgumentException.
                    // Convert.ToString turns DBNull into "", but Convert.ToInt32 and
                    // Convert.ToInt64 on DBNull throw InvalidCastException. In every case the
                    // catch returns code "0".
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // The lookup for "usedApp" still finds a column named UsedApp, because
                        // DataColumnCollection falls back to a case-insensitive match. RollNo is
                        // read with ToInt64 here, while most other mappers use ToInt32. A roll
                        // number beyond the Int32 range therefore loads here but throws
                        // OverflowException in those other mappers.
                        objCircularList.Add(new CircularList
                        {
                            StudentId = Convert.ToInt32(row["StudentId"]),
                            StudentName = Convert.ToString(row["StudentName"]),
                            ImagePath = Convert.ToString(row["ImagePath"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            ClassName = Convert.ToString(row["ClassName"]),
                            ClassId = Convert.ToInt32(row["ClassId"]),
                            SectionName = Convert.ToString(row["SectionName"]),
                            SectionId = Convert.ToInt32(row["SectionId"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"]),
                            MobileNo2 = Convert.ToString(row["MobileNo2"]),
                            UsedApp = Convert.ToString(row["usedApp"]),
                            UsedSMS = Convert.ToString(row["UsedSMS"]),
                            RALVINEX = Convert.ToString(row["RALVINEX"]),
                            RollNo = Convert.ToInt64(row["RollNo"]),
                            EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                            AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                        });
                    }

                    // The rows go back as a one-element list of CircularBO whose NewCircularList
                    // carries every mapped student, so callers read
                    // responseObject[0].NewCircularList.
                    var obj = new List<CircularBO>();
                    obj.Add(new CircularBO { NewCircularList = objCircularList });

                    // Rcode is text taken from the Int16 output parameter: an output of 1 becomes
                    // "1", and a NULL output becomes "", because Convert.ToString renders DBNull
                    // as an empty string.
                    objRes.responseCode = Rcode;
                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = obj;
                    objRes.responseMessage = Rmessage;
                }
                else
                {
                    objRes.responseMessage = Rmessage;
                    objRes.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // This overwrites the code, count and message, but responseObject is assigned only
                // as the last step of the success branch, so a failure during mapping leaves it
                // unset.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }
        /// <summary>
        /// Like GetCirculareList, but it also filters by staff id and admission status, calls
        /// getStudentlistForCircularBySTaffId, and sends no table-valued class list.
        /// </summary>
        public ResponseCircularBO GetCirculareListForHostelByStaffId(CircularBO objCircularBo)
        {
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                int? branchId = new int?(objCircularBo.BranchId);
                int? classId = new int?(objCircularBo.ClassId);
                int? sectionId = new int?(objCircularBo.SectionId);
                int? subjectId = new int?(objCircularBo.SubjectId);
                int? staffId = new int?(objCircularBo.StaffId);
                // The admission status goes to @Adm unchanged. Unlike the last method in this
                // class, it is not run through GetStringOrDbNull, so null or blank values reach
                // the parameter as they are.
                string admissionStatus = objCircularBo.AdmissionStatus;
                DataSet ds = new DataSet();
                ds = returnStudentRecordByStaffId(branchId, classId, sectionId, subjectId, staffId, admissionStatus);
                objCircularList = new List<CircularList>();

                string Rcode = "";
                string Rmessage = "";

                // As in GetCirculareList, the status row comes from the table appended by the
                // helper, and indexing it throws when only that table is present.
                Rcode = ds.Tables[1].Rows[0]["Rcode"].ToString();
                Rmessage = ds.Tables[1].Rows[0]["Rmessage"].ToString();

                if (ds != null)
                {
                    // On zero rows, only the message and a count of 0 are set; the code from Rcode
                    // is applied only when at least one student came back.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // The mapping matches GetCirculareList except that RollNo goes through
                            // ToInt32. A NULL in any integer column stops the whole list and
                            // returns code "0".
                            objCircularList.Add(new CircularList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed database call inside
                // returnStudentRecordByStaffId, ends up here, because that helper has no handler
                // of its own.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }

        //============================================
        //======// Get StudentList for Schedule ======
        //===========================================

        public ResponseCircularBO GetCirculareListForSchedule(CircularBO objCircularBo)
        {
            // Student list for a scheduled circular. The same flow as GetCirculareList, plus a fee
            // group id, which returnStudentRecordForSchedule turns into NULL when it is 0 or less,
            // just as it does class, section and subject.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                int? branchId = new int?(objCircularBo.BranchId);
                int? classId = new int?(objCircularBo.ClassId);
                int? sectionId = new int?(objCircularBo.SectionId);
                int? subjectId = new int?(objCircularBo.SubjectId);
                // Like the other ids, FeeGroupId is a plain int on CircularBO, so leaving it unset
                // means 0, which the helper sends as NULL.
                int? feeGroupId = new int?(objCircularBo.FeeGroupId);

                // An empty class list again leaves @ClassIdList as an empty table, so only the
                // single ids narrow the result.
                DataSet ds = returnStudentRecordForSchedule(branchId, classId, sectionId, "", subjectId, feeGroupId);

                objCircularList = new List<CircularList>();

                string Rcode = "";
                string Rmessage = "";

                // If the DataSet holds only the status table, Tables[1] is missing and the catch
                // returns code "0".
                Rcode = ds.Tables[1].Rows[0]["Rcode"].ToString(); // result table
                Rmessage = ds.Tables[1].Rows[0]["Rmessage"].ToString();

                if (ds != null)
                {
                    // Only a non-empty result copies Rcode into the response; the else branch
                    // keeps the default code.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            objCircularList.Add(new CircularList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        // RecordCount is the number of rows in Tables[0], which equals the number
                        // of entries in the wrapped list because every row produces one
                        // CircularList or the loop throws.
                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }

        /// <summary>
        /// Lists the students on a transport route. Branch and route go to
        /// returnStudentRecordByRouteId with no "&gt; 0" test, so a route id of 0 reaches the
        /// procedure as 0 rather than NULL.
        /// </summary>
        public ResponseCircularBO GetStudentListByRouteId(CircularBO objCircularBo)
        {
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                int? branchId = new int?(objCircularBo.BranchId);
                int? routeId = new int?(objCircularBo.RouteId);
                DataSet ds = new DataSet();
                // The helper appends the status table, so Tables[1] here is the Rcode/Rmessage row
                // and not a procedure result.
                ds = returnStudentRecordByRouteId(branchId, routeId);
                objCircularList = new List<CircularList>();

                string Rcode = "";
                string Rmessage = "";

                // A DataSet holding only the status table makes this index throw, which the catch
                // reports as code "0".
                Rcode = ds.Tables[1].Rows[0]["Rcode"].ToString();
                Rmessage = ds.Tables[1].Rows[0]["Rmessage"].ToString();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // The same sixteen-field mapping as the other student lists. Integer
                            // columns must be non-NULL, while text columns may be NULL and become
                            // "".
                            objCircularList.Add(new CircularList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The response carries only the exception text; the procedure's own message is
                // lost on this path.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }

        //===========================================
        //========// GetStudentListForNotification =====
        //===========================================

        public ResponseCircularBO GetStudentListForNotification(CircularBO objCircularBo)
        {
            // Loads the students named in objCircularBo.studentidList so a notification can be
            // addressed to them. The procedure runs inline here, and status comes from the output
            // parameters, not from an appended table.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                int? branchId = new int?(objCircularBo.BranchId);
                int? TransportShiftRouteRelationId = new int?(objCircularBo.TransportShiftRouteRelationId);

                DataSet ds = new DataSet();
                objCircularList = new List<CircularList>();

                string Rcode = "";
                string Rmessage = "";

                string[] tables = { "Student Master" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);

                objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
                // The whole id list travels as one string parameter; this method does not split or
                // check its format.
                objSpParam.Add("@studentidList", System.Data.DbType.String, objCircularBo.studentidList, ParameterDirection.Input);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // After this call the code reads ds.Tables[0], so the procedure must return at
                // least one result set. Otherwise the index throws and the catch returns code "0".
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentListForNotification", ds, tables, objSpParam);

                // Output parameters are read only after ExecuteDataSet returns, which is when
                // their values have been set.
                Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // When no rows come back, the else branch sets the message and a zero count,
                    // and responseCode keeps its initial value.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            objCircularList.Add(new CircularList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        // Both code and message come from the output parameters, so a procedure
                        // that returns rows and a failure code passes both on together.
                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing Application["Setting"], a missing ConnectionString key or a null
                // HttpContext.Current all throw before the procedure runs, and each ends here with
                // code "0".
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }

        //===========================================
        //========// GetStudentListByRoundId  =======
        //===========================================

        public ResponseCircularBO GetStudentListByRoundId(CircularBO objCircularBo)
        {
            // Lists the students for one transport round, identified by a
            // TransportShiftRouteRelationId, through returnStudentRecordByRoundId and
            // getStudentlistForRound.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                int? branchId = new int?(objCircularBo.BranchId);
                int? TransportShiftRouteRelationId = new int?(objCircularBo.TransportShiftRouteRelationId);
                DataSet ds = new DataSet();
                // The id goes to the procedure as is, so a value of 0 is sent as 0.
                ds = returnStudentRecordByRoundId(branchId, TransportShiftRouteRelationId);
                objCircularList = new List<CircularList>();

                string Rcode = "";
                string Rmessage = "";

                // Reads the appended status row. It throws if the procedure returned no table,
                // because the status table then sits at index 0.
                Rcode = ds.Tables[1].Rows[0]["Rcode"].ToString();
                Rmessage = ds.Tables[1].Rows[0]["Rmessage"].ToString();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Rows must supply every column named here, including MobileNo2 and
                            // AdmissionNumber, or the lookup throws.
                            objCircularList.Add(new CircularList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Code "0" is the failure marker used by every catch in this class.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }

        // Helper functions
        private DataSet returnStudentRecord(int? branchId, int? classId, int? sectionId, string classList, int? subjectId)
        {
            // Builds the single-column table sent as @ClassIdList. Every value is stored as a
            // string, and the server-side table type decides how it is converted.
            var dt = new DataTable();
            dt.Columns.Add("classId"); // match TVP structure

            // Only an exactly empty string skips the split. For "3,5" the table gets rows "3" and
            // "5". Split keeps empty entries, so "3,,5" adds a blank middle row. A null classList
            // passes this test, and Split then throws NullReferenceException.
            if (classList != string.Empty)
            {
                string[] values = classList.Split(',');
                for (int i = 0; i < values.Length; i++)
                {
                    dt.Rows.Add(values[i]);
                }
            }

            // Settings come from Application state on each call. HttpContext.Current is null
            // outside a request thread, so this helper works only while a request is being
            // handled.
            Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
            string ConnectionString = Setting["ConnectionString"].ToString();
            dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

            var ds = new DataSet();
            string[] tables = { "Student Master" };
            dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);

            // A lifted comparison on int? is false for null, so null, 0 and negative values all
            // become DBNull. For example, classId 7 is sent as 7, while classId 0 or null is sent
            // as NULL.
            if (classId > 0)
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, classId, ParameterDirection.Input);
            else
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            if (sectionId > 0)
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, sectionId, ParameterDirection.Input);
            else
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            if (subjectId > 0)
                objSpParam.Add("@SubjectId", System.Data.DbType.Int32, subjectId, ParameterDirection.Input);
            else
                objSpParam.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            // Branch has no "> 0" test, so a 0 branch id reaches the procedure as 0 rather than
            // NULL.
            objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
            objSpParam.Add("@ActionResult", System.Data.DbType.String, "", ParameterDirection.Input);
            // The table goes through AddSQL as a Structured parameter even when it has no rows, so
            // the parameter is always present. SqlClient maps a DataTable to a table type by
            // column position, so the single column lines up with the type's only column.
            objSpParam.AddSQL("@ClassIdList", System.Data.SqlDbType.Structured, dt, ParameterDirection.Input);
            objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
            objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

            // Call SP
            Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentlistForCircular", ds, tables, objSpParam);

            // The output values are read after the call. A NULL output becomes "" through
            // Convert.ToString.
            string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

            // Packs the status into a one-row table so callers receive rows and status in a single
            // DataSet. The untyped columns hold the strings as they are, so the callers' ToString
            // calls give back the same text.
            var resultTable = new DataTable();
            resultTable.Columns.Add("Rcode");
            resultTable.Columns.Add("Rmessage");
            resultTable.Rows.Add(Rcode, Rmessage);

            // Appended after whatever the procedure returned, so it is Tables[1] only when exactly
            // one result table came back. With two result tables, the callers' Tables[1] would be
            // the second procedure table instead.
            ds.Tables.Add(resultTable);
            return ds;
        }
        // Helper functions
        private object GetStringOrDbNull(string value)
        {
            // Blank input becomes DBNull: "  " gives DBNull, while "A" stays "A". A null string
            // also gives DBNull.
            if (!string.IsNullOrWhiteSpace(value))
                return value;
            return DBNull.Value;
        }
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            // Returns the value itself when present and the default only for null. For 5 it
            // returns 5, and for null it returns 0, not DBNull.
            return value.GetValueOrDefault(defaultValue);
        }

        /// <summary>
        /// Builds the parameters for getStudentlistForCircularBySTaffId, sends NULL for class,
        /// section or subject when they are 0 or less, and appends the Rcode/Rmessage table after
        /// the results.
        /// </summary>
        private DataSet returnStudentRecordByStaffId(int? branchId, int? classId, int? sectionId, int? subjectId, int? staffId, string admissionStatus)
        {
            Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
            string ConnectionString = Setting["ConnectionString"].ToString();
            dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

            DataSet ds = new DataSet();
            string[] tables = { "Student Master" };

            dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);

            // Inputs
            if (classId > 0)
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, classId, ParameterDirection.Input);
            else
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            if (sectionId > 0)
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, sectionId, ParameterDirection.Input);
            else
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            if (subjectId > 0)
                objSpParam.Add("@SubjectId", System.Data.DbType.Int32, subjectId, ParameterDirection.Input);
            else
                objSpParam.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            // Admission status goes in unchanged, next to branch and staff, neither of which is
            // checked against 0.
            objSpParam.Add("@Adm", System.Data.DbType.String, admissionStatus, ParameterDirection.Input);
            objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
            objSpParam.Add("@StaffId", System.Data.DbType.Int32, staffId, ParameterDirection.Input);

            objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
            objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

            // The procedure name is schema-qualified and bracketed; the executor receives it as
            // written.
            Communicator.ExecuteDataSet(
                CommandType.StoredProcedure,
                "[RALVINEX].[getStudentlistForCircularBySTaffId]",
                ds,
                tables,
                objSpParam
            );

            // The output values are taken after the call and turned into the status table below,
            // which the caller reads at Tables[1].
            string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

            DataTable result = new DataTable();
            result.Columns.Add("Rcode");
            result.Columns.Add("Rmessage");
            result.Rows.Add(Rcode, Rmessage);
            ds.Tables.Add(result);

            return ds;
        }

        /// <summary>
        /// The same steps as returnStudentRecord, with an extra FeeGroupId parameter, running
        /// getStudentlistForScheduleCircular.
        /// </summary>
        private DataSet returnStudentRecordForSchedule(int? branchId, int? classId, int? sectionId, string classList, int? subjectId, int? feeGroupId)
        {
            var ClassIdList = new DataTable();
            ClassIdList.Columns.Add("classId"); // match TVP structure

            // Same split rule as returnStudentRecord: "" gives an empty table, "4,9" gives two
            // rows, and null throws on Split.
            if (classList != string.Empty)
            {
                string[] values = classList.Split(',');
                for (int i = 0; i < values.Length; i++)
                {
                    ClassIdList.Rows.Add(values[i]);
                }
            }

            Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
            string ConnectionString = Setting["ConnectionString"].ToString();
            dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

            var ds = new DataSet();
            string[] tables = { "Student Master" };
            dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);

            if (classId > 0)
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, classId, ParameterDirection.Input);
            else
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            if (sectionId > 0)
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, sectionId, ParameterDirection.Input);
            else
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            if (subjectId > 0)
                objSpParam.Add("@SubjectId", System.Data.DbType.Int32, subjectId, ParameterDirection.Input);
            else
                objSpParam.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            // A fee group of 0 or less is sent as NULL, using the same lifted comparison as the
            // other ids.
            if (feeGroupId > 0)
                objSpParam.Add("@FeeGroupId", System.Data.DbType.Int32, feeGroupId, ParameterDirection.Input);
            else
                objSpParam.Add("@FeeGroupId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

            objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
            objSpParam.Add("@ActionResult", System.Data.DbType.String, "", ParameterDirection.Input);
            // This table-valued parameter has the same single-column layout as in
            // returnStudentRecord, so both procedures can use the same table type.
            objSpParam.AddSQL("@ClassIdList", System.Data.SqlDbType.Structured, ClassIdList, ParameterDirection.Input);
            objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
            objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

            // Call SP
            Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentlistForScheduleCircular", ds, tables, objSpParam);

            string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

            var resultTable = new DataTable();

            resultTable.Columns.Add("Rcode");
            resultTable.Columns.Add("Rmessage");
            resultTable.Rows.Add(Rcode, Rmessage);

            // The status table is appended last, so the caller's Tables[1] lookup depends on the
            // procedure returning exactly one result set.
            ds.Tables.Add(resultTable);
            return ds;
        }

        /// <summary>
        /// Sends branch and round relation ids to getStudentlistForRound without any NULL
        /// conversion, then appends the status table.
        /// </summary>
        private DataSet returnStudentRecordByRoundId(int? branchId, int? TransportShiftRouteRelationId)
        {
            Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
            string ConnectionString = Setting["ConnectionString"].ToString();
            dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

            var ds = new DataSet();
            string[] tables = { "Student Master" };
            dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);


            objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
            objSpParam.Add("@TransportShiftRouteRelationId", System.Data.DbType.Int32, TransportShiftRouteRelationId, ParameterDirection.Input);
            objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
            objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

            // The single entry in tables names the first result table; the status table added
            // afterwards is not named.
            Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentlistForRound", ds, tables, objSpParam);

            string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

            var resultTable = new DataTable();
            resultTable.Columns.Add("Rcode");
            resultTable.Columns.Add("Rmessage");
            resultTable.Rows.Add(Rcode, Rmessage);

            ds.Tables.Add(resultTable);
            return ds;
        }

        /// <summary>
        /// Sends branch and route ids to getStudentlistForRoute without any NULL conversion, then
        /// appends the status table.
        /// </summary>
        private DataSet returnStudentRecordByRouteId(int? branchId, int? routeId)
        {
            Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
            string ConnectionString = Setting["ConnectionString"].ToString();
            dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

            var ds = new DataSet();
            string[] tables = { "Student Master" };
            dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);


            objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
            objSpParam.Add("@RouteId", System.Data.DbType.Int32, routeId, ParameterDirection.Input);
            objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
            objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

            // Unlike the class-based helpers, this one has no table-valued parameter, only the two
            // ids and the two outputs.
            Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentlistForRoute", ds, tables, objSpParam);

            string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

            var resultTable = new DataTable();
            resultTable.Columns.Add("Rcode");
            resultTable.Columns.Add("Rmessage");
            resultTable.Rows.Add(Rcode, Rmessage);

            ds.Tables.Add(resultTable);
            return ds;
        }


        #endregion

        #region GetCircularReport

        //======================================================
        //=========== // GetCircularReport // ===================
        //========================================================
        public ResponseCircularBO GetCircularReport(CircularBO objCircularBo)
        {
            // Reports sent circulars for a branch, either between two dates or by an Action value
            // the procedure interprets. Dates are converted from dd-MM-yyyy text to yyyy-MM-dd
            // strings before they are sent.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                string[] tables = { "Student Master" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is both sent to the procedure and tested below, so a null Action throws
                // at ToLower and the catch returns code "0".
                objSpParam.Add("@Action", System.Data.DbType.String, objCircularBo.Action, ParameterDirection.Input);
                // The comparison is case-insensitive through ToLower, so "Date" and "DATE" also
                // take the date branch.
                if (objCircularBo.Action.ToLower() == "date")
                {
                    // ParseExact accepts only two-digit day and month with a four-digit year. A
                    // value such as "5-3-24" throws FormatException, which the catch turns into
                    // code "0".
                    DateTime fromdate = DateTime.ParseExact(objCircularBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime Todate = DateTime.ParseExact(objCircularBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed date is sent as yyyy-MM-dd text through a String parameter, not
                    // as a DbType.Date value.
                    objSpParam.Add("@FromDate", System.Data.DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSpParam.Add("@ToDate", System.Data.DbType.String, Todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else
                {
                    // For any other action both dates go as NULL, and the procedure decides the
                    // range from Action alone.
                    objSpParam.Add("@FromDate", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@ToDate", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The branch id is typed as String here, even though CircularBO holds it as an
                // int.
                objSpParam.Add("@BranchId", System.Data.DbType.String, objCircularBo.BranchId, ParameterDirection.Input);

                // The output @Rmessage is seeded with the request's Message, so that text is its
                // starting value before the procedure sets it.
                objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                DataSet ds = new DataSet();
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetCircularReport", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));


                // Code and message are set before the row check, so an empty result still reports
                // the procedure's own status.
                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;

                // Nothing is mapped on zero rows: RecordCount and responseObject stay at their
                // initial values, and objCircularList keeps whatever an earlier call on this
                // instance left in it.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    objCircularList = new List<CircularList>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // The report row adds CircularId, the stored message, media paths and the
                        // per-recipient send results. The "UploadDate" column feeds uploadDate as
                        // text.
                        objCircularList.Add(new CircularList
                        {
                            CircularId = Convert.ToInt32(row["CircularId"]),
                            StudentId = Convert.ToInt32(row["StudentId"]),
                            RollNo = Convert.ToInt32(row["RollNo"]),
                            StudentName = Convert.ToString(row["StudentName"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"]),
                            EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                            ImagePath = Convert.ToString(row["ImagePath"]),
                            ClassName = Convert.ToString(row["ClassName"]),
                            SectionName = Convert.ToString(row["SectionName"]),
                            Message = Convert.ToString(row["Message"]),
                            CircularImagePath = Convert.ToString(row["CircularImagePath"]),
                            AudioPath = Convert.ToString(row["AudioPath"]),
                            VideoPath = Convert.ToString(row["VideoPath"]),
                            Title = Convert.ToString(row["Title"]),
                            SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                            SentSMS = Convert.ToString(row["SentSMS"]),
                            SMSResponse = Convert.ToString(row["SMSResponse"]),
                            SentNotification = Convert.ToString(row["SentNotification"]),
                            NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                            uploadDate = Convert.ToString(row["UploadDate"]),
                        });
                    }

                    var obj = new List<CircularBO>();
                    obj.Add(new CircularBO { NewCircularList = objCircularList });

                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = obj;
                }
            }
            catch (Exception ex)
            {
                // Because code and message are set before the rows are mapped, a mapping error
                // here overwrites the procedure's status with code "0".
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }


        #endregion

        #region Add Circular Section

        /// <summary>
        /// Save circular API method to save and send SMS and Notification
        /// </summary>
        /// <param name="objCircularBo"> object contains students id in NewCircularList </param>
        /// <returns> success if records Saved and failed if exception occured</returns>
        /// 
        public ResponseCircularBO SaveCircular(CircularBO objCircularBo)
        {
            // Builds recipients in one of four ways chosen by ActionResult, sends the SMS and
            // notifications, then stores the circular and the per-recipient results through
            // RALVINEX.AddCircular. The procedure's rows come back as the response.
            ResponseCircularBO objRes = new ResponseCircularBO();
            int? BranchId = objCircularBo.BranchId;
            int? classId = new int?(objCircularBo.ClassId);
            int? SectionId = new int?(objCircularBo.SectionId);
            int? subjectId = new int?(objCircularBo.SubjectId);

            string option = "";

            DataTable studentRecord = new DataTable();
            try
            {
                // A null ActionResult throws at the first ToLower below and is reported as code
                // "0". An unrecognised value leaves studentRecord with no rows, so nothing is sent
                // or saved.
                option = objCircularBo.ActionResult;

                if (option.ToLower() == "mobile")
                {
                    // In "mobile" mode recipients come from a comma-separated MobileNoList and all
                    // carry StudentId "0"; see returnMobileNoDt.
                    studentRecord = returnMobileNoDt(objCircularBo.MobileNoList, objCircularBo.Message, objCircularBo.Title);
                }
                else if (option.ToLower() == "branch")
                {
                    DataSet branchRecord = new DataSet();
                    // In "branch" mode class and section are passed as null, so the helper sends
                    // both as NULL and the whole branch is selected, still filtered by subject
                    // when subjectId is above 0.
                    branchRecord = returnStudentRecord(new int?(objCircularBo.BranchId), null, null, "", subjectId);
                    // Only Tables[0], the student rows, is used; the appended status table is
                    // ignored in this mode.
                    studentRecord = returnSMSStudentRecord(branchRecord.Tables[0], objCircularBo.Message, objCircularBo.Title);
                }
                else if (option.ToLower() == "classid")
                {
                    DataSet branchRecord = new DataSet();
                    // In "classid" mode ClassIdList is split on commas into the table-valued
                    // parameter. For example "2,6" selects classes 2 and 6. A null ClassIdList
                    // makes the helper throw.
                    branchRecord = returnStudentRecord(new int?(objCircularBo.BranchId), null, null, objCircularBo.ClassIdList, subjectId);
                    studentRecord = returnSMSStudentRecord(branchRecord.Tables[0], objCircularBo.Message, objCircularBo.Title);
                }
                else if (option.ToLower() == "student")
                {
                    // In "student" mode the recipients come from the request itself. The eleven
                    // columns are in the same order as in returnMobileNoDt and
                    // returnSMSStudentRecord, so the sender gets the same layout in every mode.
                    studentRecord.Columns.Add("StudentId");
                    studentRecord.Columns.Add("MobileNo1");
                    studentRecord.Columns.Add("SentMessageTemplate");
                    studentRecord.Columns.Add("Title");
                    studentRecord.Columns.Add("UsedApp");
                    studentRecord.Columns.Add("UsedSMS");
                    studentRecord.Columns.Add("RALVINEX");
                    studentRecord.Columns.Add("SentSMS");
                    studentRecord.Columns.Add("SMSResponse");
                    studentRecord.Columns.Add("SentNotification");
                    studentRecord.Columns.Add("NotificationResponse");

                    foreach (CircularList circularList in objCircularBo.NewCircularList)
                    {
                        // The last four values start empty and hold the send results. A null
                        // NewCircularList throws at the foreach, and the catch turns that into
                        // code "0".
                        studentRecord.Rows.Add(circularList.StudentId, circularList.MobileNo1, circularList.SentMessageTemplate, circularList.Title,circularList.UsedApp,circularList.UsedSMS,circularList.RALVINEX,"","","","");
                    }
                }

                // An empty recipient table skips both sending and saving, and the response comes
                // back with only its initial values.
                if (studentRecord.Rows.Count > 0)
                {                    
                    // The database write happens only after sending. If sending throws, the
                    // exception reaches the catch below, nothing is recorded, and the response
                    // carries code "0" with the exception message.
                    DataSet result = sendSMSandNotification(studentRecord, objCircularBo.ComposeSMSOption, objCircularBo.PageName, objCircularBo.SentType, objCircularBo.BranchId);
                    DataTable resultTable = new DataTable();

                    // Saving happens only when the sender returns a DataSet whose first table has
                    // rows. That table must contain the seven columns that
                    // returndbExecutableColumnOnly reads.
                    if (result != null && result.Tables[0].Rows.Count > 0)
                    {
                        // Only the seven columns the history table type expects are passed on.
                        // Title and the App, SMS and RALVINEX flags are dropped.
                        resultTable = returndbExecutableColumnOnly(result.Tables[0]);
                        Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                        string ConnectionString = Setting["ConnectionString"].ToString();
                        dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);
                        string[] tables = { "Student Master" };
                        dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                        // Class and section are saved as NULL when they are 0 or less, whichever
                        // mode built the recipient list.
                        if (classId > 0)
                            objSpParam.Add("@ClassId", System.Data.DbType.Int32, classId, ParameterDirection.Input);
                        else
                            objSpParam.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

                        if (SectionId > 0)
                            objSpParam.Add("@SectionId", System.Data.DbType.Int32, SectionId, ParameterDirection.Input);
                        else
                            objSpParam.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);

                        objSpParam.Add("@BranchId", System.Data.DbType.Int32, objCircularBo.BranchId, ParameterDirection.Input);
                        objSpParam.Add("@CreatedBy", System.Data.DbType.Int32, objCircularBo.CreatedBy, ParameterDirection.Input);
                        // The caller's IP address from CommonMethods.GetIPAddress is stored with
                        // the circular.
                        objSpParam.Add("@ipAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        objSpParam.AddSQL("@tpCircularSutudentHistory", System.Data.SqlDbType.Structured, resultTable, ParameterDirection.Input);
                        // Null media paths are stored as a single space, while an empty string
                        // passes through as empty.
                        objSpParam.Add("@ImagePath", System.Data.DbType.String, objCircularBo.ImagePath == null ? " " : objCircularBo.ImagePath, ParameterDirection.Input);
                        objSpParam.Add("@AudioPath", System.Data.DbType.String, objCircularBo.AudioPath == null ? " " : objCircularBo.AudioPath, ParameterDirection.Input);
                        objSpParam.Add("@VideoPath", System.Data.DbType.String, objCircularBo.VideoPath == null ? " " : objCircularBo.VideoPath, ParameterDirection.Input);
                        objSpParam.Add("@title", System.Data.DbType.String, objCircularBo.Title, ParameterDirection.Input);
                        objSpParam.Add("@Message", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Input);
                        // As in GetCircularReport, the output @Rmessage starts out holding the
                        // request's Message text.
                        objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                        objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                        // execute spss
                        DataSet ds = new DataSet();
                        Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddCircular", ds, tables, objSpParam);

                        string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                        string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                        // Code and message are set before the rows are mapped, so an empty result
                        // from AddCircular still reports the procedure's status with RecordCount
                        // left at its initial value.
                        objRes.responseCode = Rcode;
                        objRes.responseMessage = Rmessage;

                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            objCircularList = new List<CircularList>();
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                // Maps the saved history rows the same way as GetCircularReport,
                                // minus the upload date.
                                objCircularList.Add(new CircularList
                                {
                                    CircularId = Convert.ToInt32(row["CircularId"]),
                                    StudentId = Convert.ToInt32(row["StudentId"]),
                                    RollNo = Convert.ToInt32(row["RollNo"]),
                                    StudentName = Convert.ToString(row["StudentName"]),
                                    FatherName = Convert.ToString(row["FatherName"]),
                                    MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                    EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                    ImagePath = Convert.ToString(row["ImagePath"]),
                                    ClassName = Convert.ToString(row["ClassName"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    Message = Convert.ToString(row["Message"]),
                                    CircularImagePath = Convert.ToString(row["CircularImagePath"]),
                                    AudioPath = Convert.ToString(row["AudioPath"]),
                                    VideoPath = Convert.ToString(row["VideoPath"]),
                                    Title = Convert.ToString(row["Title"]),
                                    SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                                    SentSMS = Convert.ToString(row["SentSMS"]),
                                    SMSResponse = Convert.ToString(row["SMSResponse"]),
                                    SentNotification = Convert.ToString(row["SentNotification"]),
                                    NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                });
                            }

                            var obj = new List<CircularBO>();
                            obj.Add(new CircularBO { NewCircularList = objCircularList });

                            objRes.RecordCount = ds.Tables[0].Rows.Count;
                            objRes.responseObject = obj;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure after sending, such as a failed AddCircular call, also lands here, so
                // the messages may already have gone out even though the response reports code
                // "0".
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }

        /// <summary>
        /// Save circular API method to save and send SMS and Notification
        /// </summary>
        /// <param name="objCircularBo"> object contains studnet id in NewCircularList </param>
        /// <returns> success if records Saved and failed if exception occured</returns>
        /// 
        public ResponseCircularBO SaveRouteSMS(CircularBO objCircularBo)
        {
            // Sends a route-wide SMS or notification to the students listed in NewCircularList,
            // then stores it through RALVINEX.AddRouteSMS. Recipients always come from the
            // request, whatever ActionResult holds.
            ResponseCircularBO objRes = new ResponseCircularBO();
            int? BranchId = objCircularBo.BranchId;
            int? RouteId = objCircularBo.RouteId;            
            string option = "";

            DataTable studentRecord = new DataTable();
            try
            {
                option = objCircularBo.ActionResult;

                // The same eleven-column layout as the other recipient builders, so
                // returndbExecutableColumnOnly can read the result the same way.
                studentRecord.Columns.Add("StudentId");
                studentRecord.Columns.Add("MobileNo1");
                studentRecord.Columns.Add("SentMessageTemplate");
                studentRecord.Columns.Add("Title");
                studentRecord.Columns.Add("UsedApp");
                studentRecord.Columns.Add("UsedSMS");
                studentRecord.Columns.Add("RALVINEX");
                studentRecord.Columns.Add("SentSMS");
                studentRecord.Columns.Add("SMSResponse");
                studentRecord.Columns.Add("SentNotification");
                studentRecord.Columns.Add("NotificationResponse");

                // A null NewCircularList throws here and is reported as code "0"; an empty list
                // leaves no rows, so nothing is sent.
                foreach (CircularList circularList in objCircularBo.NewCircularList)
                {
                    studentRecord.Rows.Add(circularList.StudentId, circularList.MobileNo1, circularList.SentMessageTemplate, circularList.Title, circularList.UsedApp, circularList.UsedSMS, circularList.RALVINEX, "", "", "", "");
                }
                // These fixed values go to the sender alongside the request's own PageName. They
                // are the same values that sendSMSandNotification passes for circulars.
                string PageName = "Circular/Notice";
                string PageURL = "Circular_List";
                if (studentRecord.Rows.Count > 0)
                {                    
                    // Sending comes before saving, so a sender exception skips AddRouteSMS
                    // entirely.
                    DataSet result = sendSMSandNotificationRouteWise(studentRecord, objCircularBo.ComposeSMSOption, objCircularBo.PageName, objCircularBo.SentType, objCircularBo.BranchId, PageName, PageURL);
                    DataTable resultTable = new DataTable();

                    if (result != null && result.Tables[0].Rows.Count > 0)
                    {
                        // Only the seven history columns go to the table-valued parameter, in the
                        // order that returndbExecutableColumnOnly defines.
                        resultTable = returndbExecutableColumnOnly(result.Tables[0]);
                        Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                        string ConnectionString = Setting["ConnectionString"].ToString();
                        dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);
                        string[] tables = { "Student Master" };
                        dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                        // Branch and route are sent without the "> 0" test, so 0 values reach the
                        // procedure as 0.
                        objSpParam.Add("@BranchId", System.Data.DbType.Int32, objCircularBo.BranchId, ParameterDirection.Input);
                        objSpParam.Add("@RouteId", System.Data.DbType.Int32, objCircularBo.RouteId, ParameterDirection.Input);
                        objSpParam.Add("@CreatedBy", System.Data.DbType.Int32, objCircularBo.CreatedBy, ParameterDirection.Input);
                        objSpParam.Add("@ipAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        objSpParam.AddSQL("@tpCircularSutudentHistory", System.Data.SqlDbType.Structured, resultTable, ParameterDirection.Input);
                        // Unlike AddCircular, no image, audio or video paths are sent for a route
                        // message.
                        objSpParam.Add("@title", System.Data.DbType.String, objCircularBo.Title, ParameterDirection.Input);
                        objSpParam.Add("@Message", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Input);
                        objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                        objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                        // execute spss
                        DataSet ds = new DataSet();
                        Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddRouteSMS", ds, tables, objSpParam);

                        string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                        string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                        // The procedure's status is applied even when it returns no rows.
                        objRes.responseCode = Rcode;
                        objRes.responseMessage = Rmessage;

                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            objCircularList = new List<CircularList>();
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                // Uses the same history mapping as SaveCircular, so AddRouteSMS
                                // must return the same columns, including CircularId and the media
                                // paths.
                                objCircularList.Add(new CircularList
                                {
                                    CircularId = Convert.ToInt32(row["CircularId"]),
                                    StudentId = Convert.ToInt32(row["StudentId"]),
                                    RollNo = Convert.ToInt32(row["RollNo"]),
                                    StudentName = Convert.ToString(row["StudentName"]),
                                    FatherName = Convert.ToString(row["FatherName"]),
                                    MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                    EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                    ImagePath = Convert.ToString(row["ImagePath"]),
                                    ClassName = Convert.ToString(row["ClassName"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    Message = Convert.ToString(row["Message"]),
                                    CircularImagePath = Convert.ToString(row["CircularImagePath"]),
                                    AudioPath = Convert.ToString(row["AudioPath"]),
                                    VideoPath = Convert.ToString(row["VideoPath"]),
                                    Title = Convert.ToString(row["Title"]),
                                    SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                                    SentSMS = Convert.ToString(row["SentSMS"]),
                                    SMSResponse = Convert.ToString(row["SMSResponse"]),
                                    SentNotification = Convert.ToString(row["SentNotification"]),
                                    NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                });
                            }

                            var obj = new List<CircularBO>();
                            obj.Add(new CircularBO { NewCircularList = objCircularList });

                            objRes.RecordCount = ds.Tables[0].Rows.Count;
                            objRes.responseObject = obj;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from building, sending or saving comes here, including one
                // rethrown by sendSMSandNotificationRouteWise.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }

        /// <summary>
        /// Any exception from the sender is passed on to the caller, which reports it as code "0"
        /// and skips recording the send.
        /// </summary>
        private DataSet sendSMSandNotificationRouteWise(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string PageName, string PageURL)
        {
            DataSet result = new DataSet();
            DataTable resultTable = new DataTable();
            DataTable changedRecord = studentRecord.Clone();
            try
            {
                CommonSMSFunction objSend = new CommonSMSFunction();
                // Passes the request's pageName together with the fixed PageName and PageURL from
                // SaveRouteSMS. The caller then reads Tables[0] of whatever comes back.
                result = objSend.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, PageName, PageURL);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Cuts a recipient table down to the seven history columns. SqlClient matches a DataTable
        /// to a table type by position, so this order, not the order of the input table, is what
        /// AddCircular and AddRouteSMS receive.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable dt)
        {
            DataTable dtExecutableColumnOnly = new DataTable();
            dtExecutableColumnOnly.Columns.Add("StudentId");
            dtExecutableColumnOnly.Columns.Add("MobileNo1");
            dtExecutableColumnOnly.Columns.Add("SMSResponse");
            dtExecutableColumnOnly.Columns.Add("SentSMS");
            dtExecutableColumnOnly.Columns.Add("SentNotification");
            dtExecutableColumnOnly.Columns.Add("NotificationResponse");
            dtExecutableColumnOnly.Columns.Add("SentMessageTemplate");

            // Each value goes through ToString, so a DBNull becomes "" and every history value is
            // non-null text. A missing source column throws ArgumentException.
            foreach (DataRow dr in dt.Rows)
            {
                dtExecutableColumnOnly.Rows.Add(dr["StudentId"].ToString(), dr["MobileNo1"].ToString(), dr["SMSResponse"].ToString(), dr["SentSMS"].ToString(), dr["SentNotification"].ToString(), dr["NotificationResponse"].ToString(), dr["SentMessageTemplate"].ToString());
            }

            return dtExecutableColumnOnly;
        }

        /// <summary>
        /// Builds recipients from a comma-separated list of phone numbers. Each entry gets
        /// StudentId "0" and the flags UsedApp "N", UsedSMS "Y" and RALVINEX "Y". Entries are
        /// trimmed, but empty ones are kept. For example, "98,  ,97" yields three rows, one of them
        /// blank. A null MobileNo throws.
        /// </summary>
        public DataTable returnMobileNoDt(string MobileNo, string message, string title)
        {
            DataTable dt=new DataTable();
            dt.Columns.Add("StudentId");
            dt.Columns.Add("MobileNo1");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("Title");
            dt.Columns.Add("UsedApp");
            dt.Columns.Add("UsedSMS");
            dt.Columns.Add("RALVINEX");
            dt.Columns.Add("SentSMS");
            dt.Columns.Add("SMSResponse");
            dt.Columns.Add("SentNotification");
            dt.Columns.Add("NotificationResponse");

            // An empty MobileNo gives a single empty entry from Split, so one blank recipient row
            // is produced and the send goes ahead.
            string[] mobileNoString = MobileNo.Split(',');
            for (int i = 0; i < mobileNoString.Length; i++)
            {
                // Every row carries the same message and title. The trailing four values start
                // empty for the send results.
                dt.Rows.Add("0", mobileNoString[i].Trim(), message, title,"N","Y","Y","", "", "", "");
            }

            return dt;
        }

        /// <summary>
        /// Turns student rows from returnStudentRecord into the eleven-column recipient layout,
        /// giving every row the same message and title. Source rows must have StudentId, MobileNo1,
        /// UsedApp, UsedSMS and RALVINEX columns.
        /// </summary>
        public DataTable returnSMSStudentRecord(DataTable dt, string message, string title)
        {
            DataTable dtSMSStudentRecord = new DataTable();
            dtSMSStudentRecord.Columns.Add("StudentId");
            dtSMSStudentRecord.Columns.Add("MobileNo1");
            dtSMSStudentRecord.Columns.Add("SentMessageTemplate");
            dtSMSStudentRecord.Columns.Add("Title");
            dtSMSStudentRecord.Columns.Add("UsedApp");
            dtSMSStudentRecord.Columns.Add("UsedSMS");
            dtSMSStudentRecord.Columns.Add("RALVINEX");
            dtSMSStudentRecord.Columns.Add("SentSMS");
            dtSMSStudentRecord.Columns.Add("SMSResponse");
            dtSMSStudentRecord.Columns.Add("SentNotification");
            dtSMSStudentRecord.Columns.Add("NotificationResponse");

            foreach (DataRow dr in dt.Rows)
            {
                // MobileNo1 is copied as the raw cell value, not through ToString, so a NULL
                // number stays DBNull while the flag columns become "".
                dtSMSStudentRecord.Rows.Add(dr["StudentId"].ToString(), dr["MobileNo1"], message, title, dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
            }
            return dtSMSStudentRecord;
        }

        /// <summary>
        /// Sends to the recipient table through CommonSMSFunction and returns its DataSet. Any
        /// exception passes to the caller, which then saves nothing.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet result = new DataSet();
            DataTable resultTable = new DataTable();
            DataTable changedRecord = studentRecord.Clone();
            try
            {
                CommonSMSFunction objSend = new CommonSMSFunction();
                // The last two arguments are fixed for circulars; SaveRouteSMS passes the same two
                // values through sendSMSandNotificationRouteWise.
                result = objSend.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Circular/Notice", "Circular_List");
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace for SaveCircular's catch, which
                // reports it as code "0".
                throw;
            }
            return result;
        }
        #endregion


        /// <summary>
        /// Lists the students assigned to one bus, using returnStudentRecordByBusId. The status
        /// comes from the appended Tables[1], as in the other helper-based lists.
        /// </summary>
        public ResponseCircularBO GetStudentListByBusId(CircularBO objCircularBo)
        {
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                int? branchId = new int?(objCircularBo.BranchId);
                // A bus id of 0 is sent as 0, because the bus helper applies no "> 0" test.
                int? BusId = new int?(objCircularBo.BusId);
                DataSet ds = new DataSet();
                ds = returnStudentRecordByBusId(branchId, BusId);
                objCircularList = new List<CircularList>();

                string Rcode = "";
                string Rmessage = "";

                // If the procedure returned no table, the status table sits at index 0 and this
                // index throws, ending in code "0".
                Rcode = ds.Tables[1].Rows[0]["Rcode"].ToString();
                Rmessage = ds.Tables[1].Rows[0]["Rmessage"].ToString();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // The same student mapping as the route and round lists. Integer
                            // columns must be non-NULL for the list to load.
                            objCircularList.Add(new CircularList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Database and mapping failures share this single path, and responseObject stays
                // unset on it.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }

        #region GetCircularList
        //==========================================
        //========= GetStudent Record ByBusId ======
        //==========================================

        private DataSet returnStudentRecordByBusId(int? branchId, int? busId)
        {
            // Runs Transport.GetStudentRecordBusWise, which sits in a different schema from the
            // other lookups here, and appends the status table in the same way.
            Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
            string ConnectionString = Setting["ConnectionString"].ToString();
            dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

            var ds = new DataSet();
            string[] tables = { "Student Master" };
            dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);


            objSpParam.Add("@BranchId", System.Data.DbType.Int32, branchId, ParameterDirection.Input);
            objSpParam.Add("@BusId", System.Data.DbType.Int32, busId, ParameterDirection.Input);
            objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
            objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

            // Only branch and bus id are sent. Neither is converted to NULL, so callers must pass
            // real ids.
            Communicator.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetStudentRecordBusWise", ds, tables, objSpParam);

            string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

            var resultTable = new DataTable();
            resultTable.Columns.Add("Rcode");
            resultTable.Columns.Add("Rmessage");
            // The status row holds the output values as text, matching the layout the public list
            // methods read from Tables[1].
            resultTable.Rows.Add(Rcode, Rmessage);

            ds.Tables.Add(resultTable);
            return ds;
        }

        //==========================================
        //====== Get Student Record By BusNo =======
        //==========================================
        public ResponseCircularBO GetStudentRecordByBusNo(CircularBO objCircularBo)
        {
            // Lists students by bus number text through getStudentlistByBusNo, reading status from
            // the output parameters rather than from an appended table.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                string[] tables = { "Student Master" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // The bus number goes as text with no trimming, so the procedure receives exactly
                // what the caller sent.
                objSpParam.Add("@BusNo", System.Data.DbType.String, objCircularBo.BusNo, ParameterDirection.Input);
                // The branch id is typed as String here, as in GetCircularReport.
                objSpParam.Add("@BranchId", System.Data.DbType.String, objCircularBo.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                DataSet ds = new DataSet();
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getStudentlistByBusNo]", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                // Status is applied before the row check, so an empty result still carries the
                // procedure's code and message.
                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;

                // On zero rows, objCircularList is not reassigned and keeps the list from an
                // earlier call on this instance, while the response has no responseObject.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    objCircularList = new List<CircularList>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        objCircularList.Add(new CircularList
                        {
                            StudentId = Convert.ToInt32(row["StudentId"]),
                            StudentName = Convert.ToString(row["StudentName"]),
                            ImagePath = Convert.ToString(row["ImagePath"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            ClassName = Convert.ToString(row["ClassName"]),
                            ClassId = Convert.ToInt32(row["ClassId"]),
                            SectionName = Convert.ToString(row["SectionName"]),
                            SectionId = Convert.ToInt32(row["SectionId"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"]),
                            MobileNo2 = Convert.ToString(row["MobileNo2"]),
                            UsedApp = Convert.ToString(row["usedApp"]),
                            UsedSMS = Convert.ToString(row["UsedSMS"]),
                            RALVINEX = Convert.ToString(row["RALVINEX"]),
                            RollNo = Convert.ToInt32(row["RollNo"]),
                            EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                            AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                        });
                    }

                    var obj = new List<CircularBO>();
                    obj.Add(new CircularBO { NewCircularList = objCircularList });

                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = obj;
                }
            }
            catch (Exception ex)
            {
                // A mapping failure here overwrites the procedure status already set, leaving only
                // code "0" and the exception text.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }


        //==========================================
        //==== Get Bus No List By BranchId =========
        //==========================================
        public ResponseCircularBO GetBusListByBranchId(CircularBO objCircularBo)
        {
            // Returns the bus numbers of a branch as BusList entries inside one CircularBO,
            // filling objBusList rather than objCircularList.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                string[] tables = { "Student Master" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Branch is sent as Int32 here, unlike the String type used for branch in the bus
                // number and bus name student lookups.
                objSpParam.Add("@BranchId", System.Data.DbType.Int32, objCircularBo.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                DataSet ds = new DataSet();
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getBusNoListByBranchId]", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;

                // On an empty result, objBusList keeps its earlier contents and the response
                // carries no list.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    objBusList = new List<BusList>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Only BusNo is read, so the procedure's rows need just that one column.
                        objBusList.Add(new BusList
                        {
                            BusNo = Convert.ToString(row["BusNo"]),
                        });
                    }

                    // The BusList property of CircularBO carries the list here, not
                    // NewCircularList, so callers must read that field.
                    var obj = new List<CircularBO>();
                    obj.Add(new CircularBO { BusList = objBusList });

                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = obj;
                }
            }
            catch (Exception ex)
            {
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }

        //==========================================
        //==== Get Bus Name List By BranchId =========
        //==========================================
        public ResponseCircularBO GetBusListNameByBranchId(CircularBO objCircularBo)
        {
            // The same as GetBusListByBranchId but calling getBusNameListByBranchId and filling
            // only BusName.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                string[] tables = { "Student Master" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParam.Add("@BranchId", System.Data.DbType.Int32, objCircularBo.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                DataSet ds = new DataSet();
                // The result rows must have a BusName column, which is the only value read from
                // each row.
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getBusNameListByBranchId]", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    objBusList = new List<BusList>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // BusNo stays unset on these entries, so callers get names only.
                        objBusList.Add(new BusList
                        {
                            BusName = Convert.ToString(row["BusName"]),
                        });
                    }

                    var obj = new List<CircularBO>();
                    obj.Add(new CircularBO { BusList = objBusList });

                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = obj;
                }
            }
            catch (Exception ex)
            {
                // Failures reset the count to 0 and replace the status with code "0".
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }

        //==========================================
        //====== Get Student Record By BusName =======
        //==========================================

        //======================================================
        //=========== // GetStudentRecordByBusName // ===================
        //========================================================
        public ResponseCircularBO GetStudentRecordByBusName(CircularBO objCircularBo)
        {
            // Lists students by bus name through getStudentlistByBusName, mapping the same student
            // fields plus BusName from each row.
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                string[] tables = { "Student Master" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // The name is sent as given. Matching rules, such as case or partial matches, are
                // up to the procedure.
                objSpParam.Add("@BusName", System.Data.DbType.String, objCircularBo.BusName, ParameterDirection.Input);
                objSpParam.Add("@BranchId", System.Data.DbType.String, objCircularBo.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, objCircularBo.Message, ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                DataSet ds = new DataSet();
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getStudentlistByBusName]", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                // Code and message are set before mapping, so an empty result keeps the
                // procedure's status.
                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    objCircularList = new List<CircularList>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Besides the usual student columns, each row must supply BusName, or the
                        // lookup throws and the catch returns code "0".
                        objCircularList.Add(new CircularList
                        {
                            StudentId = Convert.ToInt32(row["StudentId"]),
                            StudentName = Convert.ToString(row["StudentName"]),
                            ImagePath = Convert.ToString(row["ImagePath"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            ClassName = Convert.ToString(row["ClassName"]),
                            ClassId = Convert.ToInt32(row["ClassId"]),
                            SectionName = Convert.ToString(row["SectionName"]),
                            SectionId = Convert.ToInt32(row["SectionId"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"]),
                            MobileNo2 = Convert.ToString(row["MobileNo2"]),
                            UsedApp = Convert.ToString(row["usedApp"]),
                            UsedSMS = Convert.ToString(row["UsedSMS"]),
                            RALVINEX = Convert.ToString(row["RALVINEX"]),
                            RollNo = Convert.ToInt32(row["RollNo"]),
                            EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                            AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                            BusName = Convert.ToString(row["BusName"]),
                        });
                    }

                    var obj = new List<CircularBO>();
                    obj.Add(new CircularBO { NewCircularList = objCircularList });

                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = obj;
                }
            }
            catch (Exception ex)
            {
                // This replaces the procedure status that was set before mapping began.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;
        }
        #endregion


        /// <summary>
        /// Filled by TransportNotificationReport. It keeps its previous contents when a call
        /// returns no rows, because it is reassigned only when rows exist.
        /// </summary>
        public List<TransportNotificationReport> transportNotificationReport { get; set; }

        //========================================================
        //========// Get Transport Notification Report //=========
        //========================================================
        public ResponseClass<TransportNotificationReport> TransportNotificationReport(CircularBO objCircularBo)
        {
            // Reports transport notifications for a branch and an optional date range, returning a
            // ResponseClass instead of ResponseCircularBO. Each outcome returns from inside the
            // try, so the method has no shared exit.
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);
                DataSet ds = new DataSet();
                // This table name has no space, unlike "Student Master" in the other methods; it
                // only names the first table placed in the DataSet.
                string[] tables = { "StudentMaster" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParam.Add("@Action", System.Data.DbType.String, objCircularBo.Action, ParameterDirection.Input);
                objSpParam.Add("@BranchId", System.Data.DbType.Int32, objCircularBo.BranchId, ParameterDirection.Input);
                // Each date is optional on its own. A given date must be dd-MM-yyyy or ParseExact
                // throws, which the catch returns as code "0".
                if (!string.IsNullOrEmpty(objCircularBo.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCircularBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParam.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An absent date goes as a NULL of DbType.Date, while a present one goes as
                    // yyyy-MM-dd text of DbType.String, so the parameter type depends on whether
                    // the date was supplied.
                    objSpParam.Add("@FromDate", System.Data.DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objCircularBo.ToDate))
                {
                    DateTime tdate = DateTime.ParseExact(objCircularBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParam.Add("@ToDate", System.Data.DbType.String, tdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParam.Add("@ToDate", System.Data.DbType.Date, DBNull.Value, ParameterDirection.Input);
                }

                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                // This procedure sits in the examptc schema and receives the same Action, branch
                // and date parameters.
                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "examptc.TransportNotificationReport", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A new list is assigned only when rows exist, so the property is not
                        // cleared by an empty result.
                        transportNotificationReport = new List<TransportNotificationReport>();
                        foreach (DataRow r in ds.Tables[0].Rows)
                        {
                            transportNotificationReport.Add(new TransportNotificationReport()
                            {
                                StudentCount = Convert.ToInt32(r["StdCount"]),
                                Time = Convert.ToString(r["Time"]),
                                Message = Convert.ToString(r["Message"]),
                                StaffName= Convert.ToString(r["StaffName"])
                            });                            
                        }
                        
                    }
                    
                        // This repeats the row test from above to choose the response. With rows,
                        // it returns the procedure's message, code, row count and the filled list.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            var objResponse = new ResponseClass<TransportNotificationReport>(Rmessage, Rcode, ds.Tables[0].Rows.Count, transportNotificationReport);
                            return objResponse;
                        }
                        else
                        {
                            // On zero rows the procedure's message is replaced by "Record not
                            // found", though its code is kept, and the list is null.
                            var objResponse = new ResponseClass<TransportNotificationReport>("Record not found", Rcode, 0, null);
                            return objResponse;
                        }
                    
                }
                else
                {
                    // This branch returns code "0" with a fixed message when the DataSet itself is
                    // null.
                    ResponseClass<TransportNotificationReport> obj = new ResponseClass<TransportNotificationReport>("Returning value is null", "0", 0, null);
                    return obj;
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failures return code "0", a zero count and a null list, with the exception text
                // as the message.
                ResponseClass<TransportNotificationReport> obj = new ResponseClass<TransportNotificationReport>(ex.Message, "0", 0, null);
                return obj;
            }
        }

        #region GetCircularList

        /// <summary>
        /// Lists students by class, section, fee group and admission status through
        /// getStudentlistForCircularIwithstatusGroupid, running the procedure inline and reading
        /// status from the output parameters.
        /// </summary>
        public ResponseCircularBO GetCirculareListgetStudentlistForCircularIwithstatusGroupid(CircularBO objCircularBo)
        {
            ResponseCircularBO objRes = new ResponseCircularBO();
            try
            {                
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = Setting["ConnectionString"].ToString();
                dal.CommandExecutor Communicator = new dal.CommandExecutor(ConnectionString, true);

                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // CircularBO holds these ids as plain ints, so GetIntOrDefault returns them
                // unchanged. Unlike the helpers above, a 0 class, section or fee group is sent as
                // 0, not NULL.
                objSpParam.Add("@ClassId", System.Data.DbType.Int32, GetIntOrDefault(objCircularBo.ClassId), ParameterDirection.Input);
                objSpParam.Add("@SectionId", System.Data.DbType.Int32, GetIntOrDefault(objCircularBo.SectionId), ParameterDirection.Input);
                objSpParam.Add("@FeeGroupId", System.Data.DbType.Int32, GetIntOrDefault(objCircularBo.FeeGroupId), ParameterDirection.Input);
                objSpParam.Add("@BranchId", System.Data.DbType.Int32, objCircularBo.BranchId, ParameterDirection.Input);
                // A blank or null admission status is sent as NULL, while any other text is sent
                // unchanged.
                objSpParam.Add("@AdmStatus", System.Data.DbType.String, GetStringOrDbNull(objCircularBo.AdmissionStatus), ParameterDirection.Input);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                Communicator.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentlistForCircularIwithstatusGroupid", ds, tables, objSpParam);

                string Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                // The list is reset before the row check, so unlike the bus and report methods an
                // empty result clears objCircularList.
                objCircularList = new List<CircularList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Each row is built field by field with the same columns and
                            // conversions as the initializer-based mappers. A NULL in any integer
                            // column throws and ends in code "0".
                            CircularList objCircular = new CircularList();
                            objCircular.StudentId = Convert.ToInt32(row["StudentId"]);
                            objCircular.StudentName = Convert.ToString(row["StudentName"]);
                            objCircular.ImagePath = Convert.ToString(row["ImagePath"]);
                            objCircular.FatherName = Convert.ToString(row["FatherName"]);
                            objCircular.ClassName = Convert.ToString(row["ClassName"]);
                            objCircular.ClassId = Convert.ToInt32(row["ClassId"]);
                            objCircular.SectionName = Convert.ToString(row["SectionName"]);
                            objCircular.SectionId = Convert.ToInt32(row["SectionId"]);
                            objCircular.MobileNo1 = Convert.ToString(row["MobileNo1"]);
                            objCircular.MobileNo2 = Convert.ToString(row["MobileNo2"]);
                            objCircular.UsedApp = Convert.ToString(row["usedApp"]);
                            objCircular.UsedSMS = Convert.ToString(row["UsedSMS"]);
                            objCircular.RALVINEX = Convert.ToString(row["RALVINEX"]);
                            objCircular.RollNo = Convert.ToInt32(row["RollNo"]);
                            objCircular.EnrollmentNo = Convert.ToString(row["EnrollmentNo"]);
                            objCircular.AdmissionNumber = Convert.ToString(row["AdmissionNumber"]);

                            objCircularList.Add(objCircular);
                        }

                        var obj = new List<CircularBO>();
                        obj.Add(new CircularBO { NewCircularList = objCircularList });

                        // Code and message are applied together only when rows exist. On zero
                        // rows, only the message and a count of 0 are set.
                        objRes.responseCode = Rcode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = obj;
                        objRes.responseMessage = Rmessage;
                    }
                    else
                    {
                        objRes.responseMessage = Rmessage;
                        objRes.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the settings lookup, the procedure call or the mapping all come
                // here and are reported as code "0".
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = ex.Message;
            }
            return objRes;



        }

        #endregion
    }



}
