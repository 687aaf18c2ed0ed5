/*
 * Runs a set of SQL Server stored procedures that read student temperature readings and a branch
 * temperature setting, and turns each result set into typed lists for an API response. Every
 * public query method follows the same path: it reads the connection string from the
 * application-wide "Setting" table, builds an SpParameters list (date inputs are rearranged from
 * dd-MM-yyyy to yyyy-MM-dd), runs the procedure through CommandExecutor.ExecuteDataSet, copies the
 * rows of the first result table (two tables in one case) into list objects, and wraps that list
 * in a single TempratureMasterBO inside a ResponseTempratureMasterBO. Callers reach one shared
 * instance through _getInstance, and each method also stores its newly built list on a public
 * property of that instance. The methods need no particular call order, and any exception becomes
 * a response with code "0" and the exception text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using dal;
namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// There is no constructor logic. Callers that go through _getInstance all share this one
    /// object, so the list properties below are shared between them.
    /// </summary>
    public class TempratureMaster
    {
        /// <summary>
        /// Backing store for _getInstance. It stays null until that property is first read.
        /// </summary>
        private static TempratureMaster objectTempratureMaster;
        /// <summary>
        /// The first read creates the instance and every later read returns the stored reference.
        /// Because the list properties live on this object, reading one of them after a call gives
        /// whatever the most recent query method assigned to it.
        /// </summary>
        public static TempratureMaster _getInstance
        {
            get
            {
                if (objectTempratureMaster == null)
                {
                    objectTempratureMaster = new TempratureMaster();
                }
                return objectTempratureMaster;
            }

        }

        /// <summary>
        /// Holds the last list produced by GetTempratureByTemrature, GetTempratureByEqualTemrature
        /// or GetTempratureByStudentId. Each of those calls replaces it with a new list, so it
        /// keeps only the latest of the three results.
        /// </summary>
        public List<StudentTempratureList> objStudentTempratureList { get; set; }
        public ResponseTempratureMasterBO GetTempratureByTemrature(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {
               
                Hashtable hashSetting = new Hashtable();
                // The connection string comes from a Hashtable kept in application state under
                // "Setting". If there is no current HTTP context, or that entry is missing or is
                // not a Hashtable, this line throws and the catch below returns the failure
                // response, so the method only works during a request.
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // These names are handed to ExecuteDataSet for the returned result sets. The code
                // below reads tables by position (Tables[0]), not by these names.
                string[] tablenames = { "StudentTemratureList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // The time zone text is sent to the procedure as it is; no conversion happens on
                // this side.
                sp.Add("@TempratureTimeZone", DbType.String, objTempratureMasterBO.TempratureTimeZone, ParameterDirection.Input);

                // TempratureAddDate must match dd-MM-yyyy exactly under the invariant culture:
                // two-digit day, two-digit month, four-digit year, separated by hyphens. A null
                // value, a single-digit day or any other layout makes ParseExact throw, and the
                // catch turns that into a code "0" response carrying the parse error. The parsed
                // value is then sent as text in year-month-day order.
                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // InTimeTemprature is sent as a double. Other methods in this class reuse the same
                // field under other parameter names (@NormalTemperature, @Tempareture,
                // @NormalTempareture).
                sp.Add("@Temprature", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs with placeholder values and are
                // read back after execution. The responseCode set below comes from the row count
                // of the first table, not from these outputs.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills dsResult. The output parameter values can be read
                // from sp only after this call returns.
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetTempratureByTemrature", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // The new list is put on the shared property before any rows are added. The
                // property therefore points to the same list that gets filled and placed in the
                // response.
                var objStudentTempratureList = new List<StudentTempratureList>();
                this.objStudentTempratureList = objStudentTempratureList;

                // If the DataSet has no table at index 0, indexing it throws and the catch builds
                // the failure response.
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Each row must supply every column named below. Convert.ToString
                            // turns a DBNull cell into an empty string, but Convert.ToInt32 throws
                            // on DBNull for Id or StudentId, and a missing column makes the
                            // DataRow indexer throw. Either error abandons the whole list and the
                            // method returns the catch response. Temrature and UploadDate stay as
                            // text, exactly as the procedure formats them.
                            objStudentTempratureList.Add(new StudentTempratureList
                            {
                                Id = ((Convert.ToInt32(dr["Id"]))),
                                StudentName= ((Convert.ToString(dr["StudentName"]))),
                                ImagePath = ((Convert.ToString(dr["ImagePath"]))),
                                StudentId = ((Convert.ToInt32(dr["StudentId"]))),
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                SectionName= ((Convert.ToString(dr["SectionName"]))),
                                Temrature= ((Convert.ToString(dr["Temrature"]))),
                                UploadDate= ((Convert.ToString(dr["UploadDate"]))),
                                AdmissionNumber = ((Convert.ToString(dr["AdmissionNumber"]))),
                                RollNo = ((Convert.ToString(dr["RollNo"]))),
                                FatherName= ((Convert.ToString(dr["FatherName"])))
                                
                            });
                        }
                    }
                }

                // On success, responseObject holds exactly one TempratureMasterBO even when the
                // list is empty. Only the list property for this query is set on it.
                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList = objStudentTempratureList } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                // Example: a first table with 12 rows gives responseCode "1", "Show Record" and
                // RecordCount 12. Zero rows give "0", "Record not found" and RecordCount 0, still
                // with an empty list attached. A caller can tell this empty case from a failure
                // because a failure leaves responseObject null.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                // Any exception ends here, whether it comes from parsing, configuration, the
                // database call or row conversion. The partly built response is dropped and a
                // fresh one carries only code "0" and ex.Message. By this point the shared list
                // property may already have been replaced with a partly filled list.
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }


        /// <summary>
        /// Holds the last group list built by GetTempratureInGroup. Every call replaces it.
        /// </summary>
        public List<TempratureInGroup> objTempratureInGroup { get; set; }
        /// <summary>
        /// Uses the same date, branch, class, section and time zone inputs as
        /// GetTempratureByTemrature but sends no temperature value. Each row returned by the
        /// procedure GetTempratureInGroup carries an integer TotalStudent with a Temprature and an
        /// UploadDate.
        /// </summary>
        public ResponseTempratureMasterBO GetTempratureInGroup(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@TempratureTimeZone", DbType.String, objTempratureMasterBO.TempratureTimeZone, ParameterDirection.Input);

                // Same dd-MM-yyyy to yyyy-MM-dd rewrite as the other date inputs. A wrong format
                // ends in the catch.
                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetTempratureInGroup", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objTempratureInGroup = new List<TempratureInGroup>();
                this.objTempratureInGroup = objTempratureInGroup;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // TotalStudent is converted to int and throws on DBNull. The two text
                            // columns become empty strings when they are DBNull.
                            objTempratureInGroup.Add(new TempratureInGroup
                            {
                                TotalStudent = ((Convert.ToInt32(dr["TotalStudent"]))),
                                Temprature = ((Convert.ToString(dr["Temprature"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"])))
                            });
                        }
                    }
                }

                // The group list goes on the TempratureInGroup property of the wrapper, and the
                // student list properties are left unset.
                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { TempratureInGroup = objTempratureInGroup } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }


        /// <summary>
        /// Builds the same parameter set as GetTempratureByTemrature and maps the same eleven
        /// columns, but calls the procedure GetTempratureByEqualTemrature. Any difference in which
        /// rows come back is decided inside that procedure.
        /// </summary>
        public ResponseTempratureMasterBO GetTempratureByEqualTemrature(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@TempratureTimeZone", DbType.String, objTempratureMasterBO.TempratureTimeZone, ParameterDirection.Input);

                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@Temprature", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetTempratureByEqualTemrature", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Shares objStudentTempratureList with the other two student-list methods, so this
                // call overwrites whatever either of them stored.
                var objStudentTempratureList = new List<StudentTempratureList>();
                this.objStudentTempratureList = objStudentTempratureList;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objStudentTempratureList.Add(new StudentTempratureList
                            {
                                Id = ((Convert.ToInt32(dr["Id"]))),
                                StudentName = ((Convert.ToString(dr["StudentName"]))),
                                ImagePath = ((Convert.ToString(dr["ImagePath"]))),
                                StudentId = ((Convert.ToInt32(dr["StudentId"]))),
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                SectionName = ((Convert.ToString(dr["SectionName"]))),
                                Temrature = ((Convert.ToString(dr["Temrature"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"]))),
                                AdmissionNumber = ((Convert.ToString(dr["AdmissionNumber"]))),
                                RollNo = ((Convert.ToString(dr["RollNo"]))),
                                FatherName = ((Convert.ToString(dr["FatherName"])))

                            });
                        }
                    }
                }

                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList = objStudentTempratureList } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        /// <summary>
        /// Reads one student's in-time and out-time readings through GetTempratureByStudentId,
        /// optionally limited to a date range. Action sets the filter mode: only a value equal to
        /// "date", ignoring case, sends FromDate and ToDate, and every other value sends both as
        /// database nulls.
        /// </summary>
        public ResponseTempratureMasterBO GetTempratureByStudentId(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {
                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Action is also sent to the procedure, so the procedure sees the same mode that
                // the branch below chooses.
                sp.Add("@Action", DbType.String, objTempratureMasterBO.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objTempratureMasterBO.StudentId, ParameterDirection.Input);
                // Action must not be null, because calling ToLower on null throws
                // NullReferenceException, which the catch reports as a failed response. "Date" and
                // "DATE" both take this branch, and both FromDate and ToDate must then parse as
                // dd-MM-yyyy.
                if (objTempratureMasterBO.Action.ToLower() == "date")
                {
                    DateTime dp = DateTime.ParseExact(objTempratureMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@FromDate", DbType.String, dp.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    DateTime dp2 = DateTime.ParseExact(objTempratureMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@ToDate", DbType.String, dp2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Outside date mode both range parameters are still declared, as DBNull.Value,
                    // so the procedure always receives the same parameter list.
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetTempratureByStudentId", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objStudentTempratureList = new List<StudentTempratureList>();
                this.objStudentTempratureList = objStudentTempratureList;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Only five columns are mapped here, and every other
                            // StudentTempratureList property keeps whatever value the class gives
                            // it by default. Callers of this method should not expect names or ids
                            // on these rows.
                            objStudentTempratureList.Add(new StudentTempratureList
                            {
                                InTimeTemprature = ((Convert.ToString(dr["InTimeTemprature"]))),
                                InTime = ((Convert.ToString(dr["InTime"]))),
                                OutTimeTemprature = ((Convert.ToString(dr["OutTimeTemprature"]))),
                                OutTime = ((Convert.ToString(dr["OutTime"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"])))
                            });
                        }
                    }
                }

                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList = objStudentTempratureList } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        /// <summary>
        /// Class and section rows taken from the first result table of GetBothTempratureInGroup.
        /// </summary>
        public List<TempratureInGroupList> objTempratureInGroupList { get; set; }
        /// <summary>
        /// Rows from the second result table of the same call. The response exposes them as
        /// TempratureInGroupListBranchWise.
        /// </summary>
        public List<TempratureInGroupList> objTempratureInGroupList1 { get; set; }
        public ResponseTempratureMasterBO GetBothTempratureInGroup(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // Two names for the two result sets, in the order they are read below: Tables[0],
                // then Tables[1].
                string[] tablenames = { "StudentTemratureGroupList","BranchWiseTemp" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@NormalTemperature", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetBothTempratureInGroup", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objTempratureInGroupList = new List<TempratureInGroupList>();
                this.objTempratureInGroupList = objTempratureInGroupList;
                // A separate list for the second table. Each call replaces both lists on the
                // shared instance.
                var objTempratureInGroupList1 = new List<TempratureInGroupList>();
                this.objTempratureInGroupList1 = objTempratureInGroupList1;
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objTempratureInGroupList.Add(new TempratureInGroupList
                            {
                                TotalStudent = ((Convert.ToInt32(dr["TotalStudent"]))),
                                TemratureTaken = ((Convert.ToInt32(dr["TemratureTaken"]))),
                                AccessIntimeTemprature = ((Convert.ToString(dr["AccessIntimeTemprature"]))),
                                NormalIntimeTemprature = ((Convert.ToString(dr["NormalIntimeTemprature"]))),
                                NormalOutTimeTemprature = ((Convert.ToString(dr["NormalOutTimeTemprature"]))),
                                AccessOutTimeTemprature = ((Convert.ToString(dr["AccessOutTimeTemprature"]))),
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                ClassId = ((Convert.ToInt32(dr["ClassId"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"]))),
                                SectionName = ((Convert.ToString(dr["SectionName"]))),
                                SectionId = ((Convert.ToInt32(dr["SectionId"]))),
                                InputTempareture = ((Convert.ToString(dr["InputTempareture"])))
                            });
                        }
                    }
                    // The procedure must return a second table. If it does not, indexing Tables[1]
                    // throws and the catch response replaces the whole result, including the rows
                    // already mapped from the first table.
                    if (dsResult.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[1].Rows)
                        {
                            // The second table is mapped without ClassName, ClassId, SectionName
                            // or SectionId. TotalStudent and TemratureTaken are ints and throw on
                            // DBNull.
                            objTempratureInGroupList1.Add(new TempratureInGroupList
                            {
                                TotalStudent = ((Convert.ToInt32(dr["TotalStudent"]))),
                                TemratureTaken = ((Convert.ToInt32(dr["TemratureTaken"]))),
                                AccessIntimeTemprature = ((Convert.ToString(dr["AccessIntimeTemprature"]))),
                                NormalIntimeTemprature = ((Convert.ToString(dr["NormalIntimeTemprature"]))),
                                NormalOutTimeTemprature = ((Convert.ToString(dr["NormalOutTimeTemprature"]))),
                                AccessOutTimeTemprature = ((Convert.ToString(dr["AccessOutTimeTemprature"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"]))),
                                InputTempareture = ((Convert.ToString(dr["InputTempareture"])))
                            });
                        }
                    }
                }

                // Both lists travel on the single wrapper object: the first as
                // TempratureInGroupList, the second as TempratureInGroupListBranchWise.
                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { TempratureInGroupList = objTempratureInGroupList ,
                            TempratureInGroupListBranchWise = objTempratureInGroupList1
                        }
                };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                // Example: 4 rows in the first table and 1 in the second give code "1" and
                // RecordCount 4. The second table never affects RecordCount.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        /// <summary>
        /// Holds the last list built by any of the four methods below that fill
        /// StudentTempratureList2 (by action, received, pending, and by temperature and days). Each
        /// call overwrites it.
        /// </summary>
        public List<StudentTempratureList2> objStudentTempratureList2 { get; set; }
        public ResponseTempratureMasterBO GetStudentTempratureListByAction(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureGroupList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // Action is passed through without any check or branch on this side.
                sp.Add("@Action", DbType.String, objTempratureMasterBO.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@NormalTemperature", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetTempratureByAction", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objStudentTempratureList2 = new List<StudentTempratureList2>();
                this.objStudentTempratureList2 = objStudentTempratureList2;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Sixteen columns are required here, including InputTempareture.
                            // StudentId and Id throw on DBNull, and the rest become empty strings.
                            objStudentTempratureList2.Add(new StudentTempratureList2
                            {
                                StudentId = ((Convert.ToInt32(dr["StudentId"]))),
                                Id = ((Convert.ToInt32(dr["Id"]))),
                                InTimeTemprature = ((Convert.ToString(dr["InTimeTemprature"]))),
                                OutTimeTemprature = ((Convert.ToString(dr["OutTimeTemprature"]))),
                                OutTime = ((Convert.ToString(dr["OutTime"]))),
                                InTime = ((Convert.ToString(dr["InTime"]))),
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                StudentName = ((Convert.ToString(dr["StudentName"]))),
                                FatherName = ((Convert.ToString(dr["FatherName"]))),
                                RollNo = ((Convert.ToString(dr["RollNo"]))),
                                AdmissionNumber = ((Convert.ToString(dr["AdmissionNumber"]))),
                                MobileNo1 = ((Convert.ToString(dr["MobileNo1"]))),
                                ImagePath = ((Convert.ToString(dr["ImagePath"]))),
                                SectionName = ((Convert.ToString(dr["SectionName"]))),
                                InputTempareture = ((Convert.ToString(dr["InputTempareture"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"])))
                            });
                        }
                    }
                }

                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList2 = objStudentTempratureList2 } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }
        /// <summary>
        /// Fetches rows for one date, branch, class and section through
        /// GetStudentTempretureRecievedList, with no temperature or action input. The mapping
        /// matches GetStudentTempratureListByAction except that InputTempareture is not read, so
        /// that property is left unset on each row.
        /// </summary>
        public ResponseTempratureMasterBO GetStudentTempretureRecievedList(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureGroupList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentTempretureRecievedList", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objStudentTempratureList2 = new List<StudentTempratureList2>();
                this.objStudentTempratureList2 = objStudentTempratureList2;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objStudentTempratureList2.Add(new StudentTempratureList2
                            {
                                StudentId = ((Convert.ToInt32(dr["StudentId"]))),
                                Id = ((Convert.ToInt32(dr["Id"]))),
                                InTimeTemprature = ((Convert.ToString(dr["InTimeTemprature"]))),
                                OutTimeTemprature = ((Convert.ToString(dr["OutTimeTemprature"]))),
                                OutTime = ((Convert.ToString(dr["OutTime"]))),
                                InTime = ((Convert.ToString(dr["InTime"]))),
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                StudentName = ((Convert.ToString(dr["StudentName"]))),
                                FatherName = ((Convert.ToString(dr["FatherName"]))),
                                RollNo = ((Convert.ToString(dr["RollNo"]))),
                                AdmissionNumber = ((Convert.ToString(dr["AdmissionNumber"]))),
                                MobileNo1 = ((Convert.ToString(dr["MobileNo1"]))),
                                ImagePath = ((Convert.ToString(dr["ImagePath"]))),
                                SectionName = ((Convert.ToString(dr["SectionName"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"])))
                            });
                        }
                    }
                }

                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList2 = objStudentTempratureList2 } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        /// <summary>
        /// Takes the same four inputs as GetStudentTempretureRecievedList and sends them to
        /// GetStudentTempreturePendingList. The rows carry only student identity and contact
        /// fields, with no reading values and no Id.
        /// </summary>
        public ResponseTempratureMasterBO GetStudentTempreturePendingList(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureGroupList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                DateTime dt = DateTime.ParseExact(objTempratureMasterBO.TempratureAddDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@TempratureAddDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentTempreturePendingList", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objStudentTempratureList2 = new List<StudentTempratureList2>();
                this.objStudentTempratureList2 = objStudentTempratureList2;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Nine columns are read. StudentId is the only integer conversion, so
                            // it is the only one that throws on DBNull. Temperature, time and date
                            // properties stay unset on these rows.
                            objStudentTempratureList2.Add(new StudentTempratureList2
                            {
                                StudentId = ((Convert.ToInt32(dr["StudentId"]))), 
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                StudentName = ((Convert.ToString(dr["StudentName"]))),
                                FatherName = ((Convert.ToString(dr["FatherName"]))),
                                RollNo = ((Convert.ToString(dr["RollNo"]))),
                                AdmissionNumber = ((Convert.ToString(dr["AdmissionNumber"]))),
                                MobileNo1 = ((Convert.ToString(dr["MobileNo1"]))), 
                                ImagePath = ((Convert.ToString(dr["ImagePath"]))),
                                SectionName = ((Convert.ToString(dr["SectionName"])))
                            });
                        }
                    }
                }

                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList2 = objStudentTempratureList2 } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        public ResponseTempratureMasterBO GetStudentTempretureListByHightemparetureandDays(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureGroupList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Days and the threshold are sent without any range check.
                sp.Add("@Days", DbType.Int32, objTempratureMasterBO.Days, ParameterDirection.Input);
                sp.Add("@Tempareture", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTempratureMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTempratureMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentTempretureListByHightemparetureandDays", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objStudentTempratureList2 = new List<StudentTempratureList2>();
                this.objStudentTempratureList2 = objStudentTempratureList2;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // TemparetureCount and Days are both read as text, so a caller must
                            // convert them before sorting them as numbers or doing arithmetic.
                            objStudentTempratureList2.Add(new StudentTempratureList2
                            {
                                StudentId = ((Convert.ToInt32(dr["StudentId"]))),
                                TemparetureCount = ((Convert.ToString(dr["TemparetureCount"]))),
                                ClassName = ((Convert.ToString(dr["ClassName"]))),
                                StudentName = ((Convert.ToString(dr["StudentName"]))),
                                FatherName = ((Convert.ToString(dr["FatherName"]))),
                                RollNo = ((Convert.ToString(dr["RollNo"]))),
                                AdmissionNumber = ((Convert.ToString(dr["AdmissionNumber"]))),
                                MobileNo1 = ((Convert.ToString(dr["MobileNo1"]))),
                                ImagePath = ((Convert.ToString(dr["ImagePath"]))),
                                SectionName = ((Convert.ToString(dr["SectionName"]))),
                                InputTempareture = ((Convert.ToString(dr["InputTempareture"]))),
                                Days = ((Convert.ToString(dr["Days"])))
                            });
                        }
                    }
                }

                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTempratureList2 = objStudentTempratureList2 } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        /// <summary>
        /// Holds the last list built by GetLast30DaysTemparetureByStudentId. Each call replaces it.
        /// </summary>
        public List<StudentTemparetureList> objStudentTemparetureList { get; set; }
        public ResponseTempratureMasterBO GetLast30DaysTemparetureByStudentId(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {

                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentTemratureList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@StudentId", DbType.Int32, objTempratureMasterBO.StudentId, ParameterDirection.Input);
                sp.Add("@Days", DbType.Int32, objTempratureMasterBO.Days, ParameterDirection.Input);
                // FromDate and ToDate are optional and independent. A null or empty string sends
                // DBNull.Value, and any other value must parse as dd-MM-yyyy or the method fails.
                // A request can therefore pass only one end of the range.
                if (!string.IsNullOrEmpty(objTempratureMasterBO.FromDate))
                {
                    DateTime dp = DateTime.ParseExact(objTempratureMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@FromDate", DbType.String, dp.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTempratureMasterBO.ToDate))
                {
                    DateTime dp2 = DateTime.ParseExact(objTempratureMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@ToDate", DbType.String, dp2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Tempareture", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetLast30DaysTemparetureByStudentId", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objStudentTemparetureList = new List<StudentTemparetureList>();
                this.objStudentTemparetureList = objStudentTemparetureList;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Id is the only integer column. The other six are kept as text,
                            // including InputTempareture.
                            objStudentTemparetureList.Add(new StudentTemparetureList
                            {
                                Id = ((Convert.ToInt32(dr["Id"]))),
                                
                                InTimeTemprature = ((Convert.ToString(dr["InTimeTemprature"]))),
                               
                                OutTimeTemprature = ((Convert.ToString(dr["OutTimeTemprature"]))),
                                
                                OutTime = ((Convert.ToString(dr["OutTime"]))),
                                InTime = ((Convert.ToString(dr["InTime"]))),
                                UploadDate = ((Convert.ToString(dr["UploadDate"]))),
                                InputTempareture = ((Convert.ToString(dr["InputTempareture"])))
                            });
                        }
                    }
                }

                // This result goes on the wrapper's StudentTemparetureList property, which is a
                // different property from the StudentTempratureList used by
                // GetTempratureByStudentId.
                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { StudentTemparetureList = objStudentTemparetureList } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {


                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

        /// <summary>
        /// Holds the last list built by GetSaveTemparetureSettingByBranchId. Each call replaces it.
        /// </summary>
        public List<NormalTemparetureSettingList> objNormalTemparetureSettingList { get; set; }

        public ResponseTempratureMasterBO GetSaveTemparetureSettingByBranchId(TempratureMasterBO objTempratureMasterBO)
        {
            ResponseTempratureMasterBO responseTempratureMasterBO = null;
            try
            {
                Hashtable hashSetting = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // The single result set is named BranchTemratureList, and as elsewhere only
                // Tables[0] is read.
                string[] tablenames = { "BranchTemratureList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objTempratureMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@NormalTempareture", DbType.Double, objTempratureMasterBO.InTimeTemprature, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objTempratureMasterBO.Action, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "GetSaveTemparetureSettingByBranchId", dsResult, tablenames, sp);
                string p_rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string p_rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                var objNormalTemparetureSettingList = new List<NormalTemparetureSettingList>();
                this.objNormalTemparetureSettingList = objNormalTemparetureSettingList;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // The source column is spelled NormalTemprature while the target
                            // property is NormalTempareture. Renaming either side breaks the
                            // lookup, because a missing column makes the DataRow indexer throw.
                            // Days is kept as text.
                            objNormalTemparetureSettingList.Add(new NormalTemparetureSettingList
                            {
                                Id = ((Convert.ToInt32(dr["Id"]))),
                                NormalTempareture = ((Convert.ToString(dr["NormalTemprature"]))),
                                Days = ((Convert.ToString(dr["Days"]))),
                            });
                        }
                    }
                }

                // When zero rows come back, the caller still receives a wrapper with an empty
                // setting list, together with code "0".
                var objTempratureMasterBOList = new List<TempratureMasterBO> { new TempratureMasterBO { NormalTemparetureSettingList = objNormalTemparetureSettingList } };
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseObject = objTempratureMasterBOList;
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    responseTempratureMasterBO.responseCode = "1";
                    responseTempratureMasterBO.responseMessage = "Show Record";
                    responseTempratureMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else
                {
                    responseTempratureMasterBO.responseCode = "0";
                    responseTempratureMasterBO.responseMessage = "Record not found";
                    responseTempratureMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Same failure shape as every other method: code "0", the exception text and a
                // null responseObject.
                responseTempratureMasterBO = new ResponseTempratureMasterBO();
                responseTempratureMasterBO.responseCode = "0";
                responseTempratureMasterBO.responseMessage = ex.Message;
                responseTempratureMasterBO.responseObject = null;
                return responseTempratureMasterBO;
            }
            return responseTempratureMasterBO;
        }

    }

}
