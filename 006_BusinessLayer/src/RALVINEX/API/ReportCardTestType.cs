/*
 * Wraps SQL Server stored procedures for report-card test types and examinations behind methods
 * that each take a ReportCardTestTypeBO and return a ResponseReportCardTestTypeBO. Each method
 * reads the connection string from the "Setting" hashtable in web application state and builds an
 * SpParameters set, sometimes with table-valued parameters made from the request's lists. It then
 * runs one procedure through CommandExecutor. Write methods copy the procedure's @Rcode and
 * @Rmessage outputs into the response. Read methods turn the rows of the first result table into
 * ReportCardTestTypeList items and set the code themselves from the row count. Any exception is
 * caught and returned as a response with code "0" and the exception message, so none of the
 * methods throws to its caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        #region Property

        /// <summary>
        /// The list methods of this file build their rows in a local list of the same name and
        /// place that list inside the response; those of the other pieces write this property.
        /// </summary>
        public List<ReportCardTestTypeList> objReportCardTestTypeList { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Backing field for _getInstance. Each thread creates its own on first access and then
        /// reuses it for the life of that thread.
        /// </summary>
        [ThreadStatic]
        static ReportCardTestType _ReportCardTestType;
        /// <summary>
        /// Returns the calling thread's instance, so calls running at the same time do not share
        /// the objReportCardTestTypeList property.
        /// </summary>
        public static ReportCardTestType _getInstance
        {
            get
            {
             
                // No lock is needed because the field is per thread, so no other thread can see it
                // between the null test and the assignment.
                if (_ReportCardTestType == null)
                {
                    _ReportCardTestType = new ReportCardTestType();
                }
                return _ReportCardTestType;
            }
        }
        /// <summary>
        /// Saves test types for one term across several classes in a single procedure call. The
        /// class ids and the test types each go as a table-valued parameter, alongside branch,
        /// term, creator and the caller's IP address. The response holds only the procedure's code
        /// and message, and responseObject is null.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO SaveReportCardTestType(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                // The connection string comes from the "Setting" hashtable in HttpContext
                // application state, so this only works during a web request. Outside one,
                // HttpContext.Current is null, the member access throws, and the catch below
                // returns code "0".
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();

                // The columns are created without a type, so each one holds strings. A Structured
                // parameter built from a DataTable is matched to the table type by column
                // position, so the order RowNo, CommonMasterValueCode, TestType must stay in step
                // with the table type the procedure declares.
                DataTable CategoryList = new DataTable();
                CategoryList.Columns.Add("RowNo");
                CategoryList.Columns.Add("CommonMasterValueCode");
                CategoryList.Columns.Add("TestType");

                // The same positional rule applies to the class table: RowNo comes first and
                // ClassId second.
                DataTable ClassIdList = new DataTable();
                ClassIdList.Columns.Add("RowNo");
                ClassIdList.Columns.Add("ClassId");

                // The two counters number each table from 1 on its own. For example, class ids 7
                // and 9 become rows (1, 7) and (2, 9), while three test types become rows 1, 2 and
                // 3 of the other table.
                int Count2 = 1;
                int Count3 = 1;
                // A null ClassIdList or TestTypeList makes foreach throw, and the call ends in the
                // catch with code "0". An empty list does not throw and sends an empty table.
                foreach (BusinessLayer.RALVINEX.BO.ClassIdList item in objReportCardTestTypeBO.ClassIdList)
                {
                    ClassIdList.Rows.Add(Count3, item.ClassId);
                    Count3++;
                }

                // The test types are copied in list order with no checks on duplicate or empty
                // values in this method.
                foreach (BusinessLayer.RALVINEX.BO.TestTypeList item in objReportCardTestTypeBO.TestTypeList)
                {                  

                    CategoryList.Rows.Add(Count2, item.CommonMasterValueCode, item.TestType);
                    Count2++;
                }
                // Every parameter is added to this one SpParameters object, which is handed to the
                // executor and then read back for the output values.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.AddSQL("@CoscholasticClassList", System.Data.SqlDbType.Structured, ClassIdList, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@TermName", System.Data.DbType.String, objReportCardTestTypeBO.TermName, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objSpParameters.AddSQL("@tpReportCardTestType", System.Data.SqlDbType.Structured, CategoryList, System.Data.ParameterDirection.Input);
                // The IP address is taken at call time from CommonMethods.GetIPAddress, not from a
                // field of the BO.
                objSpParameters.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);

                // The two output parameters start with placeholder values, 0 and an empty string.
                // They only hold the procedure's result after ExecuteDBQuery has returned, which
                // is why they are read below the call.
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // ExecuteDBQuery is used because no result rows are read here; only the output
                // parameters feed the response.
                objCE.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SaveReportCardTestType", objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                // Convert.ToString gives an empty string for a null or DBNull output and the text
                // form of a number, so an @Rcode of 1 becomes "1". responseCode therefore carries
                // whatever code the procedure set, as a string.
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = Rcode;
                objResponseReportCardTestTypeBO.responseMessage = Rmessage;
                objResponseReportCardTestTypeBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any failure becomes code "0" with the exception's message instead of
                // propagating. That covers a missing setting, a null list or a database error. The
                // code alone cannot separate this case from a procedure that itself returned 0;
                // only the message differs.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Deletes one record through DeleteReportCardTestType. Only the BO's Id is sent, so its
        /// other fields have no effect. The response carries the procedure's code and message, and
        /// responseObject is null.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO DeleteReportCardTestType(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();
   
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Id is passed as Int32, with no check of its value here; the procedure's @Rcode
                // and @Rmessage report the outcome.
                objSpParameters.Add("@Id", System.Data.DbType.Int32, objReportCardTestTypeBO.Id, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                objCE.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "DeleteReportCardTestType", objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // A new response is built only after the call succeeds, so its code and message
                // come straight from the outputs read above.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = Rcode;
                objResponseReportCardTestTypeBO.responseMessage = Rmessage;
                objResponseReportCardTestTypeBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // As in the save, an exception becomes code "0" with its message.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Lists test types for one branch and class. The response code and message are set from
        /// the row count of the first result table, not from the procedure's outputs.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetReportCardTestType(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();
                string[] strtable = { "TestList" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Only BranchId and ClassId filter this read; the term is not sent, unlike the two
                // reads below.
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                objCE.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetReportCardTestType", dsPublishDetails, strtable, objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ReportCardTestTypeList> objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                List<ReportCardTestTypeBO> ReportCardTestTypeListBO;

                // The null test always passes because the DataSet is created above. If the call
                // left the DataSet without a table, Tables[0] throws and the catch returns code
                // "0".
                if (dsPublishDetails != null && dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow item in dsPublishDetails.Tables[0].Rows)
                    {
                        // Integer columns go through Convert.ToInt32, which throws on DBNull, so
                        // one null Id, BranchId, ClassId or CommonMasterValueCode fails the whole
                        // read. String columns go through Convert.ToString, which yields "" for
                        // DBNull. UploadDate is kept as text rather than a date.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            Id = Convert.ToInt32(item["Id"]),
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            ClassId = Convert.ToInt32(item["ClassId"]),
                            CommonMasterValueCode = Convert.ToInt32(item["CommonMasterValueCode"]),
                            TermName = Convert.ToString(item["TermName"]),
                            TestType = Convert.ToString(item["TestType"]),
                            UploadDate = Convert.ToString(item["UploadDate"]),
                            ClassName = Convert.ToString(item["ClassName"])

                        });
                    }
                }

                // responseObject is a list holding a single ReportCardTestTypeBO, and that BO's
                // ReportCardTestTypeList holds every row. The wrapper is added even when there are
                // no rows, so callers should look one level down for the items.
                ReportCardTestTypeListBO = new List<ReportCardTestTypeBO>();
                ReportCardTestTypeListBO.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = ReportCardTestTypeListBO;

                // Three rows give code "1", message "Show Record" and RecordCount 3. Zero rows
                // give code "0", "Record not found" and RecordCount 0, and the empty wrapper is
                // still kept in responseObject.
                if (dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = ("Show Record");
                    objResponseReportCardTestTypeBO.RecordCount = dsPublishDetails.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = ("Record not found");
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // On error responseObject is null, while an empty result keeps its wrapper, so a
                // caller can tell the two "0" cases apart by that field.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Reads like GetReportCardTestType but also filters by term name. Each row also carries
        /// AssignedMaximumMarks, which is kept as a string.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetReportCardTestTypeWithMaxMarks(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();
                string[] strtable = { "TestList" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                // TermName is the only filter added over GetReportCardTestType's branch and class.
                objSpParameters.Add("@TermName", System.Data.DbType.String, objReportCardTestTypeBO.TermName, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                objCE.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetReportCardTestTypeWithMaxMarks", dsPublishDetails, strtable, objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ReportCardTestTypeList> objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                List<ReportCardTestTypeBO> ReportCardTestTypeListBO;

                // As above, the DataSet is never null here; an empty first table skips the loop
                // and leaves the item list empty.
                if (dsPublishDetails != null && dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow item in dsPublishDetails.Tables[0].Rows)
                    {
                        // The mapping matches GetReportCardTestType's, plus AssignedMaximumMarks.
                        // If the result has no column by one of these names, the DataRow indexer
                        // throws and the call ends with code "0".
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            Id = Convert.ToInt32(item["Id"]),
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            ClassId = Convert.ToInt32(item["ClassId"]),
                            CommonMasterValueCode = Convert.ToInt32(item["CommonMasterValueCode"]),
                            TermName = Convert.ToString(item["TermName"]),
                            TestType = Convert.ToString(item["TestType"]),
                            UploadDate = Convert.ToString(item["UploadDate"]),
                            ClassName = Convert.ToString(item["ClassName"]),
                            AssignedMaximumMarks = Convert.ToString(item["AssignedMaximumMarks"])
                        });
                    }
                }

                // The result is nested one level deep in the same way as the plain test-type read,
                // so both reads can be handled by the same caller code.
                ReportCardTestTypeListBO = new List<ReportCardTestTypeBO>();
                ReportCardTestTypeListBO.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = ReportCardTestTypeListBO;

                // The same row-count rule sets the code, message and RecordCount.
                if (dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = ("Show Record");
                    objResponseReportCardTestTypeBO.RecordCount = dsPublishDetails.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = ("Record not found");
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // On error responseObject is null here too.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Saves maximum marks for many test-type rows at once. Each item of the BO's
        /// ReportCardTestTypeList becomes one row of a table-valued parameter, which is sent with
        /// the branch id to ReportCard.AssignMaxMarks. The response takes its code and message from
        /// the procedure.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignReportCardTestTypeMaxMarks(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                // This table has no RowNo column. Its six string columns are matched by position,
                // so the order here and the argument order in Rows.Add below must both follow the
                // table type.
                DataTable AssignedMaximumMarks_List2 = new DataTable();
                AssignedMaximumMarks_List2.Columns.Add("Id");
                AssignedMaximumMarks_List2.Columns.Add("ClassId");
                AssignedMaximumMarks_List2.Columns.Add("TermName");
                AssignedMaximumMarks_List2.Columns.Add("CommonMasterValueCode");
                AssignedMaximumMarks_List2.Columns.Add("TestType");
                AssignedMaximumMarks_List2.Columns.Add("AssignedMaximumMarks");

                // A null list throws here, inside the try, and is reported as code "0". Items are
                // copied in list order without checks, and the marks travel as the strings held in
                // AssignedMaximumMarks.
                foreach (BusinessLayer.RALVINEX.BO.ReportCardTestTypeList item in objReportCardTestTypeBO.ReportCardTestTypeList)
                {
                    AssignedMaximumMarks_List2.Rows.Add(item.Id, item.ClassId, item.TermName, item.CommonMasterValueCode, item.TestType, item.AssignedMaximumMarks);
                }

                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();
                string[] strtable = { "TestList" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Only the branch id goes as a scalar. Class, term and test type travel per row
                // inside the table, so one call can cover several classes and terms.
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.AddSQL("@AssignedMaxMarksList", System.Data.SqlDbType.Structured, AssignedMaximumMarks_List2, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // The procedure name is schema-qualified, unlike the names used by the save, the
                // delete and the three test-type reads.
                objCE.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "ReportCard.AssignMaxMarks", objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                // These outputs are read only after the call has returned, as in the other write
                // methods.
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                // The response code and message come directly from @Rcode and @Rmessage.
                objResponseReportCardTestTypeBO.responseCode = Rcode;
                objResponseReportCardTestTypeBO.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                // On error the response has code "0", the exception message and a null
                // responseObject.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Reads by branch, class and term through GetReportCardTestTypeCommon. It maps the same
        /// eight columns as GetReportCardTestType, without AssignedMaximumMarks, so its response
        /// has the same shape as that method's.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetReportCardTestTypeCommon(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();
                string[] strtable = { "TestList" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@TermName", System.Data.DbType.String, objReportCardTestTypeBO.TermName, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                objCE.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetReportCardTestTypeCommon", dsPublishDetails, strtable, objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ReportCardTestTypeList> objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                List<ReportCardTestTypeBO> ReportCardTestTypeListBO;

                // The integer columns again fail on DBNull, and any such failure turns the whole
                // result into an error response.
                if (dsPublishDetails != null && dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow item in dsPublishDetails.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            Id = Convert.ToInt32(item["Id"]),
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            ClassId = Convert.ToInt32(item["ClassId"]),
                            CommonMasterValueCode = Convert.ToInt32(item["CommonMasterValueCode"]),
                            TermName = Convert.ToString(item["TermName"]),
                            TestType = Convert.ToString(item["TestType"]),
                            UploadDate = Convert.ToString(item["UploadDate"]),
                            ClassName = Convert.ToString(item["ClassName"])

                        });
                    }
                }

                // The single-wrapper shape is kept even for an empty result.
                ReportCardTestTypeListBO = new List<ReportCardTestTypeBO>();
                ReportCardTestTypeListBO.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = ReportCardTestTypeListBO;

                // The code is "1" with the row count when rows exist; otherwise it is "0" with
                // RecordCount 0.
                if (dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = ("Show Record");
                    objResponseReportCardTestTypeBO.RecordCount = dsPublishDetails.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = ("Record not found");
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors give code "0" with a null responseObject.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }


        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO CreateExamination(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();

                // The class table uses the same positional RowNo, ClassId layout as in
                // SaveReportCardTestType, numbered from 1 for each request.
                DataTable ClassIdList = new DataTable();
                ClassIdList.Columns.Add("RowNo");
                ClassIdList.Columns.Add("ClassId");

                int Count3 = 1;
                // A null ClassIdList throws before any parameter is built, and the call returns
                // code "0".
                foreach (BusinessLayer.RALVINEX.BO.ClassIdList item in objReportCardTestTypeBO.ClassIdList)
                {
                    ClassIdList.Rows.Add(Count3, item.ClassId);
                    Count3++;
                }
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is lowercased, so "Insert" and "INSERT" both reach the procedure as
                // "insert". The parameterless ToLower uses the current culture. A null Action
                // throws here and is reported as code "0".
                objSpParameters.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamName", System.Data.DbType.String, objReportCardTestTypeBO.ExamName, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamCode", System.Data.DbType.String, objReportCardTestTypeBO.ExamCode, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamCategory", System.Data.DbType.String, objReportCardTestTypeBO.ExamCategory, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamMonth", System.Data.DbType.String, objReportCardTestTypeBO.ExamMonth, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamStatus", System.Data.DbType.String, objReportCardTestTypeBO.ExamStatus, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                // SchoolId is sent alongside BranchId; both are Int32 and both come straight from
                // the BO.
                objSpParameters.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
               
                // The table-valued @ClassList is added between the exam fields and @CreatedBy.
                // SpParameters receives it through AddSQL because Structured is a SqlDbType, not a
                // DbType.
                objSpParameters.AddSQL("@ClassList", System.Data.SqlDbType.Structured, ClassIdList, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // ExecuteDBQuery is used because no rows are read; the response depends only on
                // the outputs.
                objCE.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "ReportCard.CreateExamination", objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // responseObject is set to null explicitly, as in the other create and save paths.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = Rcode;
                objResponseReportCardTestTypeBO.responseMessage = Rmessage;
                objResponseReportCardTestTypeBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // Errors give code "0" with the exception message.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }
        /// <summary>
        /// Reads examinations through ReportCard.ShowExamination. The procedure is passed the
        /// lowercased Action plus exam id, class, name, category, month, code, session, branch and
        /// school. Each row becomes a ReportCardTestTypeList item filled with exam fields instead
        /// of test-type fields.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExamination(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                System.Collections.Hashtable htParsms2 = new System.Collections.Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsPublishDetails = new DataSet();
                string[] strtable = { "TestList" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // As in CreateExamination, a null Action throws before the call and yields code
                // "0".
                objSpParameters.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamName", System.Data.DbType.String, objReportCardTestTypeBO.ExamName, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamCategory", System.Data.DbType.String, objReportCardTestTypeBO.ExamCategory, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamMonth", System.Data.DbType.String, objReportCardTestTypeBO.ExamMonth, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ExamCode", System.Data.DbType.String, objReportCardTestTypeBO.ExamCode, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // The result is read from Tables[0] after this call, the same as in the test-type
                // reads.
                objCE.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.ShowExamination", dsPublishDetails, strtable, objSpParameters);

                //Set the Return Parameter values
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ReportCardTestTypeList> objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                List<ReportCardTestTypeBO> ReportCardTestTypeListBO;

                if (dsPublishDetails != null && dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow item in dsPublishDetails.Tables[0].Rows)
                    {
                        // ExamId, BranchId, ClassId and CreatedBy use Convert.ToInt32, so a DBNull
                        // in any of them fails the whole read. CreatedOn is kept as text.
                        // Test-type fields such as Id and TestType are not set in these items.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamId = Convert.ToInt32(item["ExamId"]),
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            ExamName = Convert.ToString(item["ExamName"]),
                            ExamCode = Convert.ToString(item["ExamCode"]),
                            Session = Convert.ToString(item["Session"]),
                            ClassId = Convert.ToInt32(item["ClassId"]),
                            ClassName = Convert.ToString(item["ClassName"]),
                            ExamStatus = Convert.ToString(item["ExamStatus"]),
                            ExamCategory = Convert.ToString(item["ExamCategory"]),
                            ExamMonth = Convert.ToString(item["ExamMonth"]),
                            CreatedOn = Convert.ToString(item["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(item["CreatedBy"]),
                            UserName = Convert.ToString(item["UserName"])
                        });
                    }
                }

                // The same single-wrapper shape and row-count rule apply as in the test-type
                // reads. An empty result gives code "0" with an empty item list.
                ReportCardTestTypeListBO = new List<ReportCardTestTypeBO>();
                ReportCardTestTypeListBO.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = ReportCardTestTypeListBO;

                if (dsPublishDetails.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = ("Show Record");
                    objResponseReportCardTestTypeBO.RecordCount = dsPublishDetails.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = ("Record not found");
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // On error responseObject is null and the message is the exception's, so the
                // caller sees a failed read, not an empty one.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }
        #endregion
    }
}
