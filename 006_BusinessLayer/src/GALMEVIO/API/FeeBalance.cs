/*
 * Runs fee and receipt stored procedures on SQL Server and turns what they return into response
 * objects. Every public method follows the same path: read the connection string from the
 * application's Setting table, bind inputs from a FeeBalanceBO request plus the @Rmessage and
 * @Rcode output parameters, fill a DataSet through dal.CommandExecutor, then either serialize
 * result tables to JSON text or map their rows to typed lists. Callers share one lazily created
 * instance through _getInstance, so the list properties it writes are shared too. Any exception
 * inside a call comes back as responseCode "0" carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Data;
using System.Configuration;
using Newtonsoft.Json;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using System.Data.SqlClient;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Keeps no connection or command state between calls: each method creates its own executor and
    /// parameter set, so calls are independent except for the public list properties, which hold
    /// whatever the last call that set them left there. The methods return results in two ways.
    /// Most put JSON text into the dtasstring fields of one FeeBalanceBO. GetFeeBalance2, the
    /// hosteller method and the three receipt methods first turn rows into typed objects.
    /// </summary>
    public class FeeBalance
    {

        /// <summary>
        /// Backing field for the one instance that _getInstance hands out. Because it is static,
        /// the instance and its list properties last as long as the application domain, and every
        /// request that uses the getter sees them.
        /// </summary>
        private static FeeBalance objectFeeBalance;
        /// <summary>
        /// Most query methods replace this with a fresh empty list right after their procedure
        /// runs. Only GetFeeBalance2 and GetFeeBalanceSOLROTIAForhosteller put mapped rows here. So
        /// after GetFeeBalance2 maps, say, 40 rows, the property holds those 40 entries until
        /// another method that touches it finishes its procedure and empties it.
        /// GetFeeBalanceCommon and the three receipt methods leave it alone.
        /// </summary>
        public List<FeeBalanceList> objFeeBalanceList { get; set; }
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards. Nothing
        /// in the class replaces it, so every caller reads and writes the same list properties.
        /// </summary>
        public static FeeBalance _getInstance
        {
            get
            {
                if (objectFeeBalance == null)
                    objectFeeBalance = new FeeBalance();
                return objectFeeBalance;
            }
        }

        /// <summary>
        /// Returns the nullable value, or defaultValue when it has none, boxed as object so it can
        /// go straight into a parameter Add call. GetFeeBalanceDueDate passes -1 as the default: a
        /// FromMonth of null becomes -1, while a FromMonth of 4 stays 4. When no default is given,
        /// null becomes 0.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }



        public ResponseFeeBalanceBO GetFeeBalance(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                // The connection string is looked up on every call, from the Hashtable stored
                // under the application key Setting, entry ConnectionString. Outside an HTTP
                // request HttpContext.Current is null, and a missing Setting entry yields a null
                // Hashtable. In both cases the resulting exception lands in the catch, and the
                // caller gets responseCode "0" with that exception's message.
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                // The executor exists only for this call and is never stored on the shared
                // instance, so two calls running at the same time each work through their own
                // executor.
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                // Names the one result set this procedure is expected to return. The names travel
                // with the ExecuteDataSet call, but the code below reads the tables by position,
                // Tables[0], not by name.
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Each filter value is passed exactly as it sits on the request object, with no
                // range or null checks here. The procedure alone decides how a 0 or missing filter
                // affects the rows.
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Amount", System.Data.DbType.Int32, objFeeBalanceBO.Amount, System.Data.ParameterDirection.Input);
                // @Rmessage and @Rcode go in as output parameters with initial values "" and 0.
                // Whatever the procedure assigns to them is read back after execution through
                // GetOutputParamValue.
                reqParameters.Add("@Rmessage", System.Data.DbType.String,"", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

               
                // Runs the procedure and fills dsDataSet. If this call throws, control jumps
                // straight to the catch, and no response field below is set from partial results.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalance", dsDataSet, tableNames, reqParameters);
                // Replaces the shared objFeeBalanceList with an empty list. This method never adds
                // to it, so after a call that gets this far the property is empty, whatever an
                // earlier call left there.
                objFeeBalanceList = new List<FeeBalanceList>();

                // Convert.ToString turns the Int16 output into text, so a procedure code of 1
                // becomes "1". A null or DBNull output becomes an empty string instead of
                // throwing.
                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    // Tables[0] is indexed without checking Tables.Count. If dsDataSet ends up
                    // with no tables, this throws IndexOutOfRangeException and the catch builds
                    // the failure response.
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as an array holding one object per row,
                        // keyed by column name. For a table with columns StudentId and BalanceAmt,
                        // two rows become
                        // [{"StudentId":7,"BalanceAmt":500},{"StudentId":9,"BalanceAmt":0}]. The
                        // caller has to parse this text itself.
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    // The response always holds a one-element list, even when there are no rows;
                    // only the JSON text inside changes.
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });

                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // The catch marks failure with responseCode "0" and RecordCount 0, and leaves
                // responseObject as the new response object had it. A procedure that sets @Rcode
                // to 0 produces the same responseCode on the success path, so "0" by itself does
                // not show that an exception happened.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs Fee.FeeBalance2 with branch, school, class, section and the month-order range only;
        /// it sends no status, action or amount. Each row is mapped into a typed FeeBalanceList
        /// instead of JSON. The mapped list goes into the response, inside one FeeBalanceBO's
        /// feeBalanceList, and onto the shared objFeeBalanceList property.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeBalance2(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalance2", dsDataSet, tableNames, reqParameters);
                // A local list that shares its name with the property. Rows are built here and
                // only handed to the shared property at the end. A failure part-way through
                // mapping therefore leaves the property as the previous call left it.
                var objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                        {
                            // Integer columns that may be NULL become null in the nullable
                            // BranchId, StudentId and BalanceAmt. Text columns go through
                            // Convert.ToString, which turns DBNull into an empty string. If
                            // BalanceAmt arrives as a decimal, Convert.ToInt32 rounds to the
                            // nearest integer with ties to even, so 10.5 becomes 10 and 11.5
                            // becomes 12. A column missing from the result throws
                            // ArgumentException, which fails the whole call.
                            objFeeBalanceList.Add(new FeeBalanceList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                BalanceMonths = Convert.ToString(dr["BalanceMonths"]),
                                BalanceAmt = dr["BalanceAmt"] != DBNull.Value ? Convert.ToInt32(dr["BalanceAmt"]) : (int?)null,


                            });
                        }
                    }
                    List<FeeBalanceBO> lstStudentInfo = new List<FeeBalanceBO>();

                    lstStudentInfo.Add(new FeeBalanceBO
                    {
                        feeBalanceList = objFeeBalanceList
                    });
                    // The list is published only after every row has mapped. The property and the
                    // response hold the same list object, so a change made through one is visible
                    // through the other.
                    this.objFeeBalanceList = objFeeBalanceList;
                    objResponse.responseCode = Rcode;
                    // RecordCount counts the raw rows of the first table. That equals the number
                    // of mapped entries, because each row adds exactly one entry.
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstStudentInfo;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }





        public ResponseFeeBalanceBO GetFeeBalanceDetails(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceDetails", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Runs Fee.FeeBalanceJalriTor, which returns three result sets: fee balance, student list
        /// and class list. Each is serialized into its own string field.
        /// </summary>
        public ResponseFeeBalanceBO FeeBalanceJalriTor(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            string StudentListDatatable = string.Empty;
            string ClassListDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                // The three names are listed in the same order as the tables read below by index.
                // Tables[0] goes into dtasstring, Tables[1] into dtasstring1 and Tables[2] into
                // dtasstring2.
                var tableNames = new string[]
                {
                    "FeeBalance","StudentList","ClassList"
                };
                // Table-valued parameter built from ClassIdList. The columns are added without a
                // type, so DataTable makes them strings and each ClassId, SectionId and Row value
                // is held as text. SQL Server matches structured-parameter columns by position, so
                // this column order has to follow the table type on the server.
                DataTable dtClassIdList = new DataTable();
                dtClassIdList.Columns.Add("ClassId");
                dtClassIdList.Columns.Add("SectionId");
                dtClassIdList.Columns.Add("Row");
                // A request whose ClassIdList is null throws here, before any database work, and
                // the catch returns the failure response. An empty list sends an empty table.
                foreach (var prod in objFeeBalanceBO.ClassIdList)
                {
                    dtClassIdList.Rows.Add(prod.ClassId, prod.SectionId, prod.Row);
                }
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Here branch and month are sent as text. BranchIds and MonthFrom go as String
                // under the usual @BranchId and @MonthOrderFrom names, while most other methods
                // send an Int32 BranchId. The procedure decides how to read that text.
                reqParameters.Add("@BranchId", System.Data.DbType.String, objFeeBalanceBO.BranchIds, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                // AddSQL takes a SqlDbType rather than a DbType, because a structured
                // (table-valued) parameter has no DbType equivalent.
                reqParameters.AddSQL("@ClassIdList", SqlDbType.Structured, dtClassIdList, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.String, objFeeBalanceBO.MonthFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);

                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceJalriTor", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    // Each table is serialized only if it has rows. An empty set leaves its own
                    // string empty while the others still fill. If the procedure returns fewer
                    // than three sets, Tables[1] or Tables[2] throws, and none of the three
                    // strings reaches the caller.
                    if (dsDataSet.Tables[1].Rows.Count > 0)
                    {
                        StudentListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[1]);
                    }
                    if (dsDataSet.Tables[2].Rows.Count > 0)
                    {
                        ClassListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[2]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable,
                        dtasstring1 = StudentListDatatable,
                        dtasstring2 = ClassListDatatable
                    });
                    objResponse.responseCode = Rcode;
                    // RecordCount reflects only the first, fee-balance table. The row counts of
                    // the student and class lists reach the caller only inside their JSON.
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Runs Fee.FeeBalanceSOLROTIA, adding FeeGroupId and an admission-number range
        /// (FromAdmission to ToAdmission) to the class, section and month filters.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeBalanceSOLROTIA(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                // Parameters are bound by name, so @FeeGroupId sitting between the two month
                // values does not change which value the procedure receives for each.
                reqParameters.Add("@FeeGroupId", System.Data.DbType.Int32, objFeeBalanceBO.FeeGroupId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@FromAdmission", System.Data.DbType.Int32, objFeeBalanceBO.FromAdmission, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ToAdmission", System.Data.DbType.Int32, objFeeBalanceBO.ToAdmission, System.Data.ParameterDirection.Input);

                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Only the first result set is read. It is returned as JSON in dtasstring, and its
                // row count becomes RecordCount.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceSOLROTIA", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs the hostel-student balance procedure with branch, staff and month-order range, and
        /// maps each row of the first result set into a FeeBalanceList. The return type is
        /// ResponseClass&lt;FeeBalanceList&gt;, so responseObject is the row list itself, not a
        /// FeeBalanceBO wrapper, and the count goes into the lower-case recordCount.
        /// </summary>
        public ResponseClass<FeeBalanceList> GetFeeBalanceSOLROTIAForhosteller(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseClass<FeeBalanceList>();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);                             
                // @StaffId takes the place of the school, class and section filters used
                // elsewhere; this procedure receives no SchoolId at all.
                reqParameters.Add("@StaffId", System.Data.DbType.Int32, objFeeBalanceBO.StaffId, System.Data.ParameterDirection.Input);                              
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);          
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);                
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeBalanceSOLROTIAForHostelStudent]", dsDataSet, tableNames, reqParameters);
                var objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                        {
                            // The column names differ from the FeeBalance2 result: Name, Class and
                            // Section feed StudentName, ClassMasterName and SectionName, and
                            // HostelNo is added. StudentId has no DBNull check, so a NULL there
                            // makes Convert.ToInt32 throw and the whole call returns the failure
                            // response. A NULL BalanceAmt becomes 0 here, whereas GetFeeBalance2
                            // leaves it null.
                            objFeeBalanceList.Add(new FeeBalanceList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["Name"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                ClassMasterName = Convert.ToString(dr["Class"]),
                                SectionName = Convert.ToString(dr["Section"]),
                                BalanceAmt = Convert.ToInt32(dr["BalanceAmt"] ==DBNull.Value ? 0 : dr["BalanceAmt"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                            });
                        }
                    }
                    objResponse.responseCode = Rcode;
                    objResponse.recordCount = dsDataSet.Tables[0].Rows.Count;
                    // As in GetFeeBalance2, the shared property is set only after all rows have
                    // mapped. It refers to the same list object as responseObject.
                    this.objFeeBalanceList = objFeeBalanceList;
                    objResponse.responseObject = objFeeBalanceList;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.recordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs Fee.GetStudentFeeStatement for one student up to MonthOrderTo and returns three
        /// result sets as JSON strings. The sets are stored by position: the first in dtasstring,
        /// the second in dtasstring1 and the third in dtasstring2. RecordCount counts the first.
        /// </summary>
        public ResponseFeeBalanceBO GetStudentFeeStatement(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentFeeStatementDatatable = string.Empty;
            string HeaderDatatable = string.Empty;
            string ReceiptDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                // These names go to the executor in this order, but the strings below are assigned
                // purely by table index. The order in which the procedure emits its sets decides
                // which field each one lands in.
                var tableNames = new string[]
                {
                    "Header","StudentFeeStatement","Receipt"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                // A single StudentId narrows the statement, and only the upper month bound,
                // MonthOrderTo, is sent.
                reqParameters.Add("@StudentId", System.Data.DbType.Int32, objFeeBalanceBO.StudentId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetStudentFeeStatement", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentFeeStatementDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    // If the second or third result set is missing, these indexes throw and the
                    // catch discards the first set as well.
                    if (dsDataSet.Tables[1].Rows.Count > 0)
                    {
                        HeaderDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[1]);
                    }
                    if (dsDataSet.Tables[2].Rows.Count > 0)
                    {
                        ReceiptDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[2]);
                    }

                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentFeeStatementDatatable,
                        dtasstring1 = HeaderDatatable,
                        dtasstring2 = ReceiptDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
      
        public ResponseFeeBalanceBO GetStudentFeeStatementMulti(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentFeeStatementDatatable = string.Empty;
            string HeaderDatatable = string.Empty;
            string ReceiptDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "Header","StudentFeeStatement","Receipt"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@FromAdm ", System.Data.DbType.Int32, objFeeBalanceBO.FromAdm, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ToAdm", System.Data.DbType.Int32, objFeeBalanceBO.ToAdm, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetStudentFeeStatementMulti8july2024", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    // Each set is serialized only when it has rows. Tables[1] and Tables[2] are
                    // read unconditionally, so a procedure returning fewer sets fails the whole
                    // call.
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentFeeStatementDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    if (dsDataSet.Tables[1].Rows.Count > 0)
                    {
                        HeaderDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[1]);
                    }
                    if (dsDataSet.Tables[2].Rows.Count > 0)
                    {
                        ReceiptDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[2]);
                    }

                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentFeeStatementDatatable,
                        dtasstring1 = HeaderDatatable,
                        dtasstring2 = ReceiptDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// The last two lists are replaced on each receipt details call and, like
        /// objFeeBalanceList, are shared through the single instance.
        /// </summary>
        public List<ReceiptCounts> objReceiptCounts { get; set; }
        public List<ReceiptCountsDetails> objReceiptCountsDetails { get; set; }
        public List<TotalReceiptCountsDetails> objTotalReceiptCountsDetails { get; set; }

        /// <summary>
        /// Runs Fee.GetFeeReceiptCounts for a school and turns each row of the first result set
        /// into a ReceiptCounts holding six integer counters. The list is returned inside one
        /// FeeBalanceBO's ReceiptCounts field.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeReceiptCounts(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "ReceiptCounts"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeReceiptCounts", dsDataSet, tableNames, reqParameters);
                // A local list: the counts leave this method only through the response, and no
                // instance property is written by this call.
                var objReceiptCounts = new List<ReceiptCounts>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));


                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                        {
                            // Each counter goes through Convert.ToInt32 with no DBNull check. A
                            // NULL in any of the six columns fails the whole call through the
                            // catch, and so does a value too large for Int32, which throws
                            // OverflowException.
                            objReceiptCounts.Add(new ReceiptCounts
                            {

                                TotalCount = Convert.ToInt32(dr["TotalCount"]),
                                SameDateReceipts = Convert.ToInt32(dr["SameDateReceipts"]),
                                AdvanceDateReceipt = Convert.ToInt32(dr["AdvanceDateReceipt"]),
                                CanceledReceipt = Convert.ToInt32(dr["CanceledReceipt"]),
                                BackDateReceipt = Convert.ToInt32(dr["BackDateReceipt"]),
                                UpdatedReceipt = Convert.ToInt32(dr["UpdatedReceipt"])

                            });
                        }
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();

                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        ReceiptCounts = objReceiptCounts,

                    });

                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }




        /// <summary>
        /// Runs the branch-aware receipt details procedure for a school, branch, action and one
        /// receipt date. The first result set becomes a list of ReceiptCountsDetails and the second
        /// a list of TotalReceiptCountsDetails, each holding a Paid value. Both go into a single
        /// FeeBalanceBO and onto the shared receipt properties.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeReceiptCountsDetails(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "ReceiptCountsDetails","Total"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                // FromDate is expected as dd-MM-yyyy and is rewritten as yyyy-MM-dd text. Any
                // other layout makes ParseExact throw FormatException, which fails the call. A
                // null or empty FromDate sends an empty string, not NULL, whereas
                // GetStudentReceiptList and GetFeeBalanceDueDate send DBNull for missing dates.
                reqParameters.Add("@ReceiptDate", System.Data.DbType.String, string.IsNullOrEmpty(objFeeBalanceBO.FromDate) ? "" : System.DateTime.ParseExact(objFeeBalanceBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeReceiptCountsDetailsWithBranch", dsDataSet, tableNames, reqParameters);
                var objReceiptCountsDetails = new List<ReceiptCountsDetails>();
                var objTotalReceiptCountsDetails = new List<TotalReceiptCountsDetails>();
                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));


                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                        {
                            // Paid and the other text fields are kept as strings, so amounts are
                            // not parsed here. StudentId and BranchId must not be NULL:
                            // Convert.ToInt32 throws on DBNull, and that ends in the failure
                            // response.
                            objReceiptCountsDetails.Add(new ReceiptCountsDetails
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                Paid = Convert.ToString(dr["Paid"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                ReceiptNo = Convert.ToString(dr["ReceiptNo"]),
                                paidStatus = Convert.ToString(dr["paidStatus"])
                            });
                        }
                    }
                    // The second result set is read unconditionally. If the procedure returns only
                    // one set, Tables[1] throws and the rows already mapped from the first set are
                    // lost with it.
                    if (dsDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[1].Rows)
                        {
                            objTotalReceiptCountsDetails.Add(new TotalReceiptCountsDetails
                            {
                                Paid = Convert.ToString(dr["Paid"])
                            });
                        }
                    }
                    // Both properties are overwritten only after both tables have mapped, using
                    // the same list objects that go into the response.
                    this.objReceiptCountsDetails = objReceiptCountsDetails;
                    this.objTotalReceiptCountsDetails = objTotalReceiptCountsDetails;
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();

                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        ReceiptCountsDetails = objReceiptCountsDetails,
                        TotalReceiptCountsDetails = objTotalReceiptCountsDetails
                    });

                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Lists one student's receipts, filtered by an optional FromDate and ToDate, and reuses
        /// the receipt-detail types. Rows become ReceiptCountsDetails, this time with PaidDate, and
        /// the second set supplies the Paid totals.
        /// </summary>
        public ResponseFeeBalanceBO GetStudentReceiptList(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "ReceiptCountsDetails","Total"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@StudentId", System.Data.DbType.Int32, objFeeBalanceBO.StudentId, System.Data.ParameterDirection.Input);


                // Both dates take dd-MM-yyyy and are sent as yyyy-MM-dd text. A date left null or
                // empty goes in as DBNull, so the procedure receives SQL NULL for that end of the
                // range. Each bound is handled on its own, so a request may give only FromDate,
                // only ToDate, both or neither.
                if (!string.IsNullOrEmpty(objFeeBalanceBO.FromDate))
                {
                    DateTime fromDate = DateTime.ParseExact(objFeeBalanceBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    reqParameters.Add("@FromDate", System.Data.DbType.String, fromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    reqParameters.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objFeeBalanceBO.ToDate))
                {
                    DateTime toDate = DateTime.ParseExact(objFeeBalanceBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    reqParameters.Add("@ToDate", System.Data.DbType.String, toDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    reqParameters.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // Same two-table layout as GetFeeReceiptCountsDetails. The shared receipt
                // properties are overwritten here too, so whichever of the two methods finishes
                // last decides what they hold.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetStudentReceiptList", dsDataSet, tableNames, reqParameters);
                var objReceiptCountsDetails = new List<ReceiptCountsDetails>();
                var objTotalReceiptCountsDetails = new List<TotalReceiptCountsDetails>();
                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));


                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                        {
                            // Differs from the branch details mapping only by adding PaidDate,
                            // read as text. Every other field follows the same conversions and
                            // NULL rules.
                            objReceiptCountsDetails.Add(new ReceiptCountsDetails
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                Paid = Convert.ToString(dr["Paid"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                ReceiptNo = Convert.ToString(dr["ReceiptNo"]),
                                paidStatus = Convert.ToString(dr["paidStatus"]),
                                PaidDate = Convert.ToString(dr["PaidDate"])
                            });
                        }
                    }
                    if (dsDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDataSet.Tables[1].Rows)
                        {
                            objTotalReceiptCountsDetails.Add(new TotalReceiptCountsDetails
                            {
                                Paid = Convert.ToString(dr["Paid"])
                            });
                        }
                    }
                    this.objReceiptCountsDetails = objReceiptCountsDetails;
                    this.objTotalReceiptCountsDetails = objTotalReceiptCountsDetails;
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();

                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        ReceiptCountsDetails = objReceiptCountsDetails,
                        TotalReceiptCountsDetails = objTotalReceiptCountsDetails
                    });

                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Runs Fee.getStudentRecordForBus with branch, school, class, section, FeeGroupId and the
        /// FromAdmission to ToAdmission range, and returns the first result set as JSON in
        /// dtasstring. It sends no month filters and resets the shared objFeeBalanceList like the
        /// other JSON-returning methods.
        /// </summary>
        public ResponseFeeBalanceBO getStudentRecordForBus(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentRecordDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "StudentRecord"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@FeeGroupId", System.Data.DbType.Int32, objFeeBalanceBO.FeeGroupId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@FromAdmission", System.Data.DbType.Int32, objFeeBalanceBO.FromAdmission, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ToAdmission", System.Data.DbType.Int32, objFeeBalanceBO.ToAdmission, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.getStudentRecordForBus", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));
               
                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentRecordDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentRecordDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeBalanceBO getTransportMonthwisePending(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentRecordDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "StudentRecord"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
             

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.getTransportMonthwise", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentRecordDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentRecordDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }




        public ResponseFeeBalanceBO GetFeeBalanceClassWise(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);
                // @StaffId is the only input this method has beyond those of GetFeeBalance.
                // Calling GetFeeBalance instead drops it.
                reqParameters.Add("@StaffId", System.Data.DbType.Int32, objFeeBalanceBO.StaffId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Amount", System.Data.DbType.Int32, objFeeBalanceBO.Amount, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceClassWise11July2024", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));
               
                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Same inputs and packing as GetFeeBalance; only the procedure differs,
        /// Fee.FeeBalanceFamilyWise, so any difference in the rows comes from the database side.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeBalanceFamilyWise(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Amount", System.Data.DbType.Int32, objFeeBalanceBO.Amount, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceFamilyWise", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {                
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Runs [Fee].[GetHostelWisePending] with branch, month-order range and staff, and returns
        /// the first result set as JSON. Because the response type is
        /// ResponseClass&lt;FeeBalanceList&gt;, the JSON is wrapped in a single FeeBalanceList
        /// entry's dtasstring rather than a FeeBalanceBO, and the count goes to recordCount.
        /// </summary>
        public ResponseClass<FeeBalanceList> GetHostelWisePending(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseClass<FeeBalanceList>();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@StaffId", System.Data.DbType.Int32, objFeeBalanceBO.StaffId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetHostelWisePending]", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    // The list's single entry carries no row data of its own. Callers must parse
                    // dtasstring to get the rows, unlike the typed rows returned by
                    // GetFeeBalanceSOLROTIAForhosteller.
                    List<FeeBalanceList> lstFeeBalance = new List<FeeBalanceList>();
                    lstFeeBalance.Add(new FeeBalanceList
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.recordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.recordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Takes only a branch id and returns the procedure's first result set as JSON inside one
        /// FeeBalanceList entry, packed the same way as GetHostelWisePending.
        /// </summary>
        public ResponseClass<FeeBalanceList> GetSiblinglistWithConcession(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseClass<FeeBalanceList>();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                // This procedure lives outside the Fee schema that most calls in this class use.
                // Its rows reach the caller only as JSON text.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetSiblinglistWithConcession]", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceList> lstFeeBalance = new List<FeeBalanceList>();
                    lstFeeBalance.Add(new FeeBalanceList
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.recordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.recordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Runs Fee.FeeBalanceDueDate with school, branch, class, SectionId, IsActive, an optional
        /// month range and an optional due-date range, and returns the first result set as JSON in
        /// dtasstring. On failure it also sets responseObject to null explicitly, so callers of
        /// this method see null there rather than the response object's starting value.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeBalanceDueDate(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                // This method sends @SectionId and @IsActive, where the GetFeeBalance methods send
                // @SecId and @Status. The request must fill SectionId and IsActive for this call.
                reqParameters.Add("@SectionId", System.Data.DbType.Int32, objFeeBalanceBO.SectionId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@IsActive", System.Data.DbType.Int32, objFeeBalanceBO.IsActive, System.Data.ParameterDirection.Input);
                // Missing months go in as -1 through GetIntOrDefault, so FromMonth null with
                // ToMonth 6 sends -1 and 6. These two are declared Int16, unlike the Int32
                // month-order parameters elsewhere.
                reqParameters.Add("@FromMonth", System.Data.DbType.Int16, GetIntOrDefault(objFeeBalanceBO.FromMonth, -1), System.Data.ParameterDirection.Input);
                reqParameters.Add("@ToMonth", System.Data.DbType.Int16, GetIntOrDefault(objFeeBalanceBO.ToMonth, -1), System.Data.ParameterDirection.Input);
                // Due dates use the same dd-MM-yyyy input and yyyy-MM-dd output as the receipt
                // list. An empty value becomes DBNull; a malformed one throws FormatException and
                // fails the call before the procedure runs.
                if (!string.IsNullOrEmpty(objFeeBalanceBO.FromDueDate))
                {
                    DateTime FromDueDate = DateTime.ParseExact(objFeeBalanceBO.FromDueDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    reqParameters.Add("@FromDueDate", System.Data.DbType.String, FromDueDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    reqParameters.Add("@FromDueDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objFeeBalanceBO.ToDueDate))
                {
                    DateTime ToDueDate = DateTime.ParseExact(objFeeBalanceBO.ToDueDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    reqParameters.Add("@ToDueDate", System.Data.DbType.String, ToDueDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    reqParameters.Add("@ToDueDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceDueDate", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseObject = null;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Separate from objFeeBalanceList. Only GetFeeBalanceCommon writes it, resetting it to an
        /// empty list after its procedure runs, and like the other properties it lives on the
        /// shared instance.
        /// </summary>
        public List<FeeBalanceList> objFeeBalanceListCommon { get; set; }

        /// <summary>
        /// Same inputs and packing as GetFeeBalance, run against Fee.FeeBalanceCommon. It leaves
        /// objFeeBalanceList untouched and resets objFeeBalanceListCommon instead. A caller reading
        /// objFeeBalanceList after this call therefore still sees what an earlier method left.
        /// </summary>
        public ResponseFeeBalanceBO GetFeeBalanceCommon(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Amount", System.Data.DbType.Int32, objFeeBalanceBO.Amount, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceCommon", dsDataSet, tableNames, reqParameters);
                objFeeBalanceListCommon = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseFeeBalanceBO GetFeeBalanceOPTMIZE(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                // Prepare DataTable for ClassIdList
                DataTable dtClassIdList = new DataTable();
                dtClassIdList.Columns.Add("ClassId", typeof(int)); // Ensure the column is Int type

                // Each element of ClassIdsOnly becomes one row, so [3, 5, 5] sends three rows
                // including the repeat; nothing removes duplicates here. A null ClassIdsOnly
                // throws before the connection string is even read, and the catch returns the
                // failure response.
                foreach (var prod in objFeeBalanceBO.ClassIdsOnly)
                {
                    dtClassIdList.Rows.Add(prod);
                }

                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "FeeBalance"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                // The one-column table must line up with the server's table type by position. An
                // empty ClassIdsOnly sends an empty table rather than NULL.
                reqParameters.AddSQL("@ClassIdList", SqlDbType.Structured, dtClassIdList, ParameterDirection.Input);
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SecId", System.Data.DbType.Int32, objFeeBalanceBO.SecId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderFrom", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderFrom, System.Data.ParameterDirection.Input);
                reqParameters.Add("@MonthOrderTo", System.Data.DbType.Int32, objFeeBalanceBO.MonthOrderTo, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Amount", System.Data.DbType.Int32, objFeeBalanceBO.Amount, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceMultyClassWise", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));
               
                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Sends a batch of student and challan pairs, along with branch, school, action, status
        /// and CreatedBy, to Fee.SaveModelLockChallan. The procedure's first result set comes back
        /// as JSON in dtasstring, and its code and message come back as usual.
        /// </summary>
        public ResponseFeeBalanceBO SaveModelLockChallan(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentListDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "StudentList"
                };

                // The two columns are untyped, so StudentId and Challan are both held as strings
                // in the table-valued parameter. Their order must follow the server's table type.
                DataTable studentChallanTable = new DataTable();
                studentChallanTable.Columns.Add("StudentId");
                studentChallanTable.Columns.Add("Challan");
                // One row per StudentChallanList entry, duplicates included. A null list fails the
                // call before any parameter is built.
                foreach (var prod in objFeeBalanceBO.StudentChallanList)
                {
                    studentChallanTable.Rows.Add(prod.StudentId, prod.Challan);
                }
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.AddSQL("@StudentChallanList", SqlDbType.Structured, studentChallanTable, ParameterDirection.Input);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);
                reqParameters.Add("@CreatedBy", System.Data.DbType.Int32, objFeeBalanceBO.CreatedBy, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                // The method does not inspect @Rcode or the returned rows. Whether the save
                // succeeded is left to the caller, who reads responseCode and responseMessage.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveModelLockChallan", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentListDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Looks up one challan for a branch and school through dbo.CheckModelLockChallan and
        /// returns the first result set as JSON in dtasstring.
        /// </summary>
        public ResponseFeeBalanceBO CheckModelLockChallan(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentListDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "StudentList"
                };

                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                // @Challan is sent as String, so the value reaches the procedure with any leading
                // zeros or letters it contains.
                reqParameters.Add("@Challan", System.Data.DbType.String, objFeeBalanceBO.Challan, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.CheckModelLockChallan", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));
               
                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentListDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs dbo.GetModelLockChallan with only branch and school as inputs and returns its first
        /// result set as JSON in dtasstring, with RecordCount taken from that set.
        /// </summary>
        public ResponseFeeBalanceBO GetModelLockChallan(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentListDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                var tableNames = new string[]
                {
                    "StudentList"
                };

                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetModelLockChallan", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentListDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs dbo.GetOtherFeeAmount for a branch and school. It packs the result like the challan
        /// lookups: one JSON string, with RecordCount from the first set.
        /// </summary>
        public ResponseFeeBalanceBO GetOtherFeeAmount(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentListDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);
                var tableNames = new string[]
                {
                    "StudentList"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetOtherFeeAmount", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();
                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));
                
                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentListDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseFeeBalanceBO GetStudentConcesssionReport(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string StudentListDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

               
                var tableNames = new string[]
                {
                    "StudentList"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);
                reqParameters.Add("@BranchId", System.Data.DbType.Int32, objFeeBalanceBO.BranchId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@ClassId", System.Data.DbType.Int32, objFeeBalanceBO.ClassId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SectionId", System.Data.DbType.Int32, objFeeBalanceBO.SectionId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@FeeGroupId", System.Data.DbType.Int32, objFeeBalanceBO.FeeGroupId, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId , System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetConcessionPerMonth", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        StudentListDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = StudentListDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseFeeBalanceBO GetFeeBalanceMultyBranch(FeeBalanceBO objFeeBalanceBO)
        {
            var objResponse = new ResponseFeeBalanceBO();
            string FeeBalanceDatatable = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable parameter = new Hashtable();
                string dbConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable result = new DataTable();
                var objCommandExecutor = new dal.CommandExecutor(dbConnectionString, true);

                // Two table names are passed, but only the first table is read. A second result
                // set, if returned, does not reach the caller.
                var tableNames = new string[]
                {
                    "FeeBalance", "ResponseTable"
                };
                var reqParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                var tableNamesstudent = new string[]
                {
                    "StudentList"
                };
                // Branchid, Classid, Months and Section are untyped columns, so every value is
                // stored as a string. They are matched to the server-side table type by position,
                // not by these names.
                DataTable dtBranchIdList = new DataTable();
                dtBranchIdList.Columns.Add("Branchid");
                dtBranchIdList.Columns.Add("Classid");
                dtBranchIdList.Columns.Add("Months");
                dtBranchIdList.Columns.Add("Section");
                // One row per entry: entries for branch 1 class 4 and branch 2 class 4 send two
                // rows, each with its own Months and Section. A null MultyBranchMonthClassSec
                // fails the call in the catch.
                foreach (var prod in objFeeBalanceBO.MultyBranchMonthClassSec)
                {
                    dtBranchIdList.Rows.Add(prod.Branchid, prod.Classid, prod.Months, prod.Section);
                }

                reqParameters.AddSQL("@BranchParams", System.Data.SqlDbType.Structured, dtBranchIdList, System.Data.ParameterDirection.Input);
                reqParameters.Add("@SchoolId", System.Data.DbType.Int32, objFeeBalanceBO.SchoolId, System.Data.ParameterDirection.Input);                
                reqParameters.Add("@Status", System.Data.DbType.Int32, objFeeBalanceBO.Status, System.Data.ParameterDirection.Input);                              
                reqParameters.Add("@Action", System.Data.DbType.String, objFeeBalanceBO.Action, System.Data.ParameterDirection.Input);                              
                reqParameters.Add("@Amount", System.Data.DbType.Int32, objFeeBalanceBO.Amount, System.Data.ParameterDirection.Input);
                reqParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                reqParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "FeeBalanceMultyBranchClassMonthWise", dsDataSet, tableNames, reqParameters);
                objFeeBalanceList = new List<FeeBalanceList>();

                string Rcode = Convert.ToString(reqParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(reqParameters.GetOutputParamValue("@Rmessage"));

                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        FeeBalanceDatatable = JsonConvert.SerializeObject(dsDataSet.Tables[0]);

                    }
                    
                    List<FeeBalanceBO> lstFeeBalance = new List<FeeBalanceBO>();
                    lstFeeBalance.Add(new FeeBalanceBO
                    {
                        dtasstring = FeeBalanceDatatable
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstFeeBalance;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
