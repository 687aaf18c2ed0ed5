/*
 * Runs online-class-link and staff-meeting operations by turning a request object into parameters
 * for SQL Server stored procedures and mapping the first returned table back into typed lists
 * inside a ResponseOnlineClassLinkBO. Each database method follows the same path: read the
 * connection string from the application settings, fill a SpParameters set, execute through
 * CommandExecutor, read the @Rcode and @Rmessage outputs, then wrap the mapped rows in a
 * one-element list stored as responseObject. The multi-action methods choose parameter values from
 * the Action string but always send the full parameter set. The notification method instead builds
 * a table of recipients and hands it to CommonSMSFunction. A per-thread instance from _getInstance
 * holds list properties that several methods overwrite. Failures inside each try block become
 * responseCode "0" with the exception text rather than escaping.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using Microsoft.SqlServer.Server;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Holds no connection or command state between calls; the only instance state is the four list
    /// properties, which some methods overwrite with their latest results.
    /// </summary>
    public class OnlineClassLink
    {
        /// <summary>
        /// [ThreadStatic] gives every thread its own copy of this field, starting as null on each
        /// thread, so concurrent requests on different threads get different instances. On a pooled
        /// thread the instance, and the lists it last stored, live on after the call that filled
        /// them.
        /// </summary>
        [ThreadStatic]
        static OnlineClassLink objectOnlineClassLink = null;
        /// <summary>
        /// Creates the instance lazily on the first read from a thread and returns that same object
        /// on every later read from the same thread. The null check and the assignment both act on
        /// that thread's own copy of the field, so no lock is taken.
        /// </summary>
        public static OnlineClassLink _getInstance
        {
            get
            {
                if (objectOnlineClassLink == null)
                {
                    objectOnlineClassLink = new OnlineClassLink();
                }

                return objectOnlineClassLink;
            }
        }

        /// <summary>
        /// Replaced by GetOnlineClassLinkbyClassandSectionId, SaveGetDeleteOnlineClassLink_Web,
        /// SaveGetStaffMeetingMaster and UpdateOnlineClassReadStatus, each of which assigns a new
        /// list on every call, so a reader sees only the rows of the most recent of those calls on
        /// this instance. SaveGetDeleteOnlineClassLink declares a local of the same name and leaves
        /// this property alone.
        /// </summary>
        public List<OnlineClassLinkList> objOnlineClassLinkList
        {
            get; set;
        }

        public ResponseOnlineClassLinkBO SaveGetDeleteOnlineClassLink(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            // Filled by ExecuteDataSet further down; only its first table is ever read.
            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            // One column created without a type, so it holds strings; the table is built before
            // the try block and sent for every action, even those that ignore student ids.
            DataTable dt = new DataTable();
            dt.Columns.Add("StudentId");

            ResponseOnlineClassLinkBO response;
            // A null or empty StudentIdList leaves the table with zero rows. A null request object
            // throws here, before the try block, so that exception reaches the caller instead of
            // becoming a "0" response.
            if ((objOnlineClassLinkBO.StudentIdList != null) && (objOnlineClassLinkBO.StudentIdList != string.Empty))
            {
                // Split on commas with no trimming or conversion: "12,15,20" yields the three rows
                // "12", "15" and "20", while "12, 15" yields "12" and " 15" with its leading space
                // kept.
                string[] ids = objOnlineClassLinkBO.StudentIdList.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    dt.Rows.Add(ids[i]);
                }
            }

            // Created before the try block so the catch can fill the same object on failure.
            response = new ResponseOnlineClassLinkBO();
            // This local shadows the objOnlineClassLinkList property, so this method never changes
            // the instance's list; the rows reach the caller only through responseObject.
            List<OnlineClassLinkList> objOnlineClassLinkList = null;

            // Everything from the connection-string lookup to the result mapping runs inside this
            // block, so a bad date, a null Action, a missing column or a database error all end in
            // the catch and yield responseCode "0".
            try
            {

                Hashtable hash = new Hashtable();


                // Reads the "Setting" Hashtable from HttpContext.Current.Application and takes its
                // "ConnectionString" entry. Outside an HTTP request HttpContext.Current is null,
                // which throws NullReferenceException, and a value of another type throws
                // InvalidCastException; both are caught below.
                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Passed to ExecuteDataSet together with the DataSet; the results are still read
                // by position as Tables[0], not by this name.
                String[] arrSchema = { "LinkMaster" };

                // Collects named parameters for a SQL Server command; the same object is queried
                // after execution for the output values.
                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is lower-cased before each comparison, so "Save", "SAVE" and "save" all
                // select this branch; a null Action throws NullReferenceException, which is
                // caught. Every branch adds the same twelve parameter names and sends DBNull.Value
                // for those it does not use, so a new parameter has to be added to every branch to
                // keep the set identical.
                if (objOnlineClassLinkBO.Action.ToLower() == "save")
                {
                    // Save sends no single StudentId or Id; the recipients travel in the
                    // @StudentIdList table, while class, section, subject, link, timing, details,
                    // creator and branch come from the request.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, objOnlineClassLinkBO.SubjectId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, objOnlineClassLinkBO.Link, ParameterDirection.Input);
                    // The date is reformatted only when it is present; a null or empty OnlineDate
                    // is sent as DBNull.Value instead.
                    if (!string.IsNullOrEmpty(objOnlineClassLinkBO.OnlineDate))
                    {
                        // ParseExact with the invariant culture accepts only the dd-MM-yyyy
                        // pattern, and the result is rewritten as yyyy-MM-dd, so a day of 07 and a
                        // month of 03 arrive as year-03-07. Text in any other shape throws
                        // FormatException before the procedure runs, and the catch returns code
                        // "0" with that message.
                        DateTime parsedDate = DateTime.ParseExact(objOnlineClassLinkBO.OnlineDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string formattedDate = parsedDate.ToString("yyyy-MM-dd");
                        objSqlSpParameters.Add("@OnlineDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // OnlineTime, EndTime and Details are not parsed; the strings go to the
                    // procedure exactly as the caller sent them.
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, objOnlineClassLinkBO.OnlineTime, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, objOnlineClassLinkBO.EndTime, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, objOnlineClassLinkBO.Details, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "get")
                {
                    // Get filters on ClassId and SectionId together with CreatedBy and BranchId;
                    // SubjectId and every content field are sent as DBNull.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "pageload")
                {
                    // Pageload sends only CreatedBy and BranchId, with class and section left as
                    // DBNull.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "studentdetail")
                {
                    // Studentdetail sends only Id, the link record's key. This is also the one
                    // action whose result is mapped as student rows further down.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "searchbyclasssection")
                {
                    // Searchbyclasssection sends ClassId and SectionId, but unlike get it leaves
                    // CreatedBy and BranchId as DBNull.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "delete")
                {
                    // Delete identifies the record by Id and also passes ClassId, SectionId and
                    // BranchId; the content fields are DBNull.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "parentapp")
                {
                    // Parentapp sends only StudentId; it is the one branch where @StudentId
                    // carries a value.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, objOnlineClassLinkBO.StudentId, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // Added through AddSQL with SqlDbType.Structured because DbType has no
                // table-valued member. It is sent for every action, carrying zero rows when no
                // StudentIdList was given.
                objSqlSpParameters.AddSQL("@StudentIdList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // The Action is sent with the caller's original casing, not the lower-cased form
                // used for branching, so "Save" reaches the procedure as "Save".
                objSqlSpParameters.Add("@Action", DbType.String, objOnlineClassLinkBO.Action, ParameterDirection.Input);
                objSqlSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                // Both outputs are declared before execution and read from the same SpParameters
                // object afterwards; @Rcode is an Int16 that starts at 0.
                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The procedure both returns rows into ds and sets the two outputs; no other
                // command is issued by this method.
                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "Sp_SaveGetOnlineClassLinkMaster2", ds, arrSchema, objSqlSpParameters);

                // The list starts empty, so even a call with zero result rows returns an empty
                // list rather than null inside responseObject.
                objOnlineClassLinkList = new List<OnlineClassLinkList>();
                // Convert.ToString turns the Int16 code into text, so an output of 1 becomes "1";
                // a DBNull output becomes the empty string.
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));
                // Picks the row shape by action: studentdetail rows carry student columns, and all
                // other actions are read as link rows with their own column set.
                if (objOnlineClassLinkBO.Action.ToLower() != "studentdetail")
                {
                    if (ds != null)
                    {
                        // Tables[0] throws IndexOutOfRangeException if the procedure returns no
                        // result set at all, which the catch turns into code "0"; zero rows simply
                        // skip the loop.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Integer columns go through Convert.ToInt32, which throws
                                // InvalidCastException on DBNull and fails the whole call, whereas
                                // Convert.ToString turns DBNull into "". OnlineDate stays null
                                // when the column is null; otherwise it is formatted back to
                                // dd-MM-yyyy, the same pattern save accepts. A column missing from
                                // the result throws ArgumentException. SentBy is read here but not
                                // in the _Web variant.
                                objOnlineClassLinkList.Add(new OnlineClassLinkList()
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    Link = Convert.ToString(dr["Link"]),
                                    OnlineDate = (dr["OnlineDate"] != DBNull.Value && dr["OnlineDate"] != null) ? Convert.ToDateTime(dr["OnlineDate"]).ToString("dd-MM-yyyy") : null,
                                    OnlineTime = Convert.ToString(dr["OnlineTime"]),
                                    EndTime = Convert.ToString(dr["EndTime"]),
                                    Details = Convert.ToString(dr["Details"]),


                                    LinkStatus = Convert.ToString(dr["LinkStatus"]),
                                    SentBy = Convert.ToString(dr["SentBy"])
                                });
                            }
                        }

                        // responseObject is always a list holding one OnlineClassLinkBO whose
                        // OnlineClassLinkList carries the rows, so callers read
                        // responseObject[0].OnlineClassLinkList.
                        List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                        list1.Add(new OnlineClassLinkBO()
                        {
                            OnlineClassLinkList = objOnlineClassLinkList
                        });

                        // The code and message come from the procedure's outputs, not from the row
                        // count, so an empty result still reports whatever code the procedure set.
                        response.responseCode = responseCode;
                        // RecordCount equals the number of rows in the first table, which is also
                        // the length of the mapped list.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = list1;
                        response.responseMessage = responseMessage;
                    }
                }
                else
                {
                    // Studentdetail keeps the same guards and wrapping as the link branch; only
                    // the columns read differ.
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // The StudentId column lands in StudentMasterId, and IsRead is
                                // kept as text from Convert.ToString rather than converted to a
                                // number or flag.
                                objOnlineClassLinkList.Add(new OnlineClassLinkList()
                                {
                                    StudentMasterId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    Class = Convert.ToString(dr["Class"]),
                                    Section = Convert.ToString(dr["Section"]),
                                    RollNo = Convert.ToString(dr["RollNo"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    IsRead = Convert.ToString(dr["IsRead"]),



                                });
                            }
                        }

                        List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                        list1.Add(new OnlineClassLinkBO()
                        {
                            OnlineClassLinkList = objOnlineClassLinkList
                        });

                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = list1;
                        response.responseMessage = responseMessage;
                    }
                }
            }

            catch (Exception ex)
            {

                // Every caught failure gives code "0", the exception's Message and RecordCount 0;
                // responseObject is not assigned here and keeps the value it got when the response
                // was constructed.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;

            }

            return response;
        }

        /// <summary>
        /// Follows the same action dispatch, list table and procedure as
        /// SaveGetDeleteOnlineClassLink, with three differences: save sends OnlineDate without
        /// reformatting, link rows do not read SentBy, and the mapped list is also stored in this
        /// instance's objOnlineClassLinkList property.
        /// </summary>
        public ResponseOnlineClassLinkBO SaveGetDeleteOnlineClassLink_Web(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            DataTable dt = new DataTable();
            dt.Columns.Add("StudentId");

            ResponseOnlineClassLinkBO response;
            // The comma-split rule is the same as in the other dispatch method; the request object
            // must not be null because this check runs outside the try block.
            if ((objOnlineClassLinkBO.StudentIdList != null) && (objOnlineClassLinkBO.StudentIdList != string.Empty))
            {
                string[] ids = objOnlineClassLinkBO.StudentIdList.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    dt.Rows.Add(ids[i]);
                }
            }

            response = new ResponseOnlineClassLinkBO();


            try
            {

                Hashtable hash = new Hashtable();


                // The connection string comes from the same application-level Setting table, so
                // this method also needs a live HTTP context.
                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] arrSchema = { "LinkMaster" };

                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action matching is lower-cased here too; every branch again supplies all twelve
                // parameter names.
                if (objOnlineClassLinkBO.Action.ToLower() == "save")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, objOnlineClassLinkBO.SubjectId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, objOnlineClassLinkBO.Link, ParameterDirection.Input);
                    // OnlineDate is passed exactly as received, with no dd-MM-yyyy to yyyy-MM-dd
                    // conversion and no DBNull substitution for an empty value, so callers of this
                    // method send the date text in the form the procedure expects.
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, objOnlineClassLinkBO.OnlineDate, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, objOnlineClassLinkBO.OnlineTime, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, objOnlineClassLinkBO.EndTime, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, objOnlineClassLinkBO.Details, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "get")
                {
                    // Get, pageload, studentdetail, searchbyclasssection, delete and parentapp
                    // send the same values as their counterparts in SaveGetDeleteOnlineClassLink.
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "pageload")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "studentdetail")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "searchbyclasssection")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "delete")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "parentapp")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, objOnlineClassLinkBO.StudentId, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // The student-id table is sent for every action, as in the other dispatch method.
                objSqlSpParameters.AddSQL("@StudentIdList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSqlSpParameters.Add("@Action", DbType.String, objOnlineClassLinkBO.Action, ParameterDirection.Input);
                objSqlSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "Sp_SaveGetOnlineClassLinkMaster2", ds, arrSchema, objSqlSpParameters);

                // No local is declared here, so this assigns the instance property; after the call
                // the thread's shared instance holds these rows until another method replaces
                // them.
                objOnlineClassLinkList = new List<OnlineClassLinkList>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));
                // The studentdetail split works as in the other method: student columns for that
                // action and link columns otherwise.
                if (objOnlineClassLinkBO.Action.ToLower() != "studentdetail")
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Link mapping follows the same null rules for integers, strings
                                // and OnlineDate, but LinkStatus is the last field read; a SentBy
                                // column in the result is ignored here.
                                objOnlineClassLinkList.Add(new OnlineClassLinkList()
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    Link = Convert.ToString(dr["Link"]),
                                    OnlineDate = (dr["OnlineDate"] != DBNull.Value && dr["OnlineDate"] != null) ? Convert.ToDateTime(dr["OnlineDate"]).ToString("dd-MM-yyyy") : null,
                                    OnlineTime = Convert.ToString(dr["OnlineTime"]),
                                    EndTime = Convert.ToString(dr["EndTime"]),
                                    Details = Convert.ToString(dr["Details"]),


                                    LinkStatus = Convert.ToString(dr["LinkStatus"]),
                                });
                            }
                        }

                        List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                        list1.Add(new OnlineClassLinkBO()
                        {
                            OnlineClassLinkList = objOnlineClassLinkList
                        });

                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = list1;
                        response.responseMessage = responseMessage;
                    }
                }
                else
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Student rows are mapped identically to the other dispatch
                                // method, with StudentId stored as StudentMasterId.
                                objOnlineClassLinkList.Add(new OnlineClassLinkList()
                                {
                                    StudentMasterId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    Class = Convert.ToString(dr["Class"]),
                                    Section = Convert.ToString(dr["Section"]),
                                    RollNo = Convert.ToString(dr["RollNo"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    IsRead = Convert.ToString(dr["IsRead"]),



                                });
                            }
                        }

                        List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                        list1.Add(new OnlineClassLinkBO()
                        {
                            OnlineClassLinkList = objOnlineClassLinkList
                        });

                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = list1;
                        response.responseMessage = responseMessage;
                    }
                }
            }

            catch (Exception ex)
            {

                // Same failure shape as the other methods: code "0", the exception text and
                // RecordCount 0.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;

            }

            return response;
        }

        /// <summary>
        /// Copies each StudentNotificationList entry into a DataTable and passes it, along with the
        /// compose option, page name, sent type and branch, to sendSMSandNotification. Success is
        /// reported whenever that call returns without throwing; the DataSet it returns is not
        /// examined.
        /// </summary>
        public ResponseOnlineClassLinkBO SendNotificationToStudent(OnlineClassLinkBO objOnlineClassLinkBO)
        {
            ResponseOnlineClassLinkBO response = new ResponseOnlineClassLinkBO();
            // The table is created outside the try block, but its columns and rows are added
            // inside it, so failures while filling it are caught.
            DataTable dt = new DataTable();
            try
            {
                // Eleven untyped string columns whose order must match the value order in the
                // Rows.Add call below; adding or moving a column means changing both places.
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
                // A null StudentNotificationList throws NullReferenceException here and becomes a
                // "0" response; an empty list produces a zero-row table that is still passed on.
                foreach (StudentNotificationList item in objOnlineClassLinkBO.StudentNotificationList)
                {
                    // Seven values come from the item; the final four, for SentSMS, SMSResponse,
                    // SentNotification and NotificationResponse, start as empty strings.
                    dt.Rows.Add(item.StudentId, item.MobileNo1, item.SentMessageTemplate, item.Title, item.UsedApp, item.UsedSMS, item.RALVINEX, "", "", "", "");
                }

                // BranchId goes through Convert.ToInt32, so a null value becomes 0 and non-numeric
                // text throws FormatException, which the catch reports.
                sendSMSandNotification(dt, objOnlineClassLinkBO.ComposeSMSOption, objOnlineClassLinkBO.PageName, objOnlineClassLinkBO.SentType, Convert.ToInt32(objOnlineClassLinkBO.BranchId));

                // A fixed success code and message, with no records and a null responseObject.
                response.responseCode = "1";
                response.RecordCount = 0;
                response.responseObject = null;
                response.responseMessage = "Notification Sent Successfully";
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
        /// <summary>
        /// Hands the recipient table to CommonSMSFunction.SendSMSAndNotification along with the
        /// fixed labels "Online Classes" and "Online_Class", and returns the DataSet that call
        /// produces.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet ds = new DataSet();
            DataTable failedSMSMessage = new DataTable();
            DataTable studentRecord1 = studentRecord.Clone();

            try
            {
                // A new CommonSMSFunction is created for every send; no instance is kept between
                // calls.
                CommonSMSFunction common = new CommonSMSFunction();

                ds = common.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Online Classes", "Online_Class");
            }
            catch (Exception)
            {
                ds = null;
                // Rethrows with throw; so the original stack trace is kept and
                // SendNotificationToStudent's catch receives the same exception.
                throw;
            }

            return ds;
        }
        /// <summary>
        /// Reads links for one class and section through SP_GetOnlineClassLinkbyClassandSectionId.
        /// Unlike the dispatch methods it sends no Action, no id table and no IP address, and it
        /// stores the mapped rows in the instance property as well as in responseObject.
        /// </summary>
        public ResponseOnlineClassLinkBO GetOnlineClassLinkbyClassandSectionId(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            ResponseOnlineClassLinkBO response = new ResponseOnlineClassLinkBO();
            try
            {
                Hashtable hash = new Hashtable();
                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                String[] arrSchema = { "LinkMaster" };
                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                // ClassId and SectionId are the only inputs; both are sent as Int32 values taken
                // directly from the request.
                objSqlSpParameters.Add("@ClassId", DbType.Int32,objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);
                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetOnlineClassLinkbyClassandSectionId", ds, arrSchema, objSqlSpParameters);

                // Assigns the instance property rather than a local, replacing any list left there
                // by an earlier call on this thread.
                objOnlineClassLinkList = new List<OnlineClassLinkList>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Zero rows return an empty list with the procedure's code; only a missing
                    // result set throws and reaches the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Reads the link columns including Details, but neither LinkStatus nor
                            // SentBy; the null rules are the same as elsewhere, with DBNull
                            // integers throwing and DBNull strings becoming "".
                            objOnlineClassLinkList.Add(new OnlineClassLinkList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                Link = Convert.ToString(dr["Link"]),
                                Details = Convert.ToString(dr["Details"]),
                                OnlineDate = (dr["OnlineDate"] != DBNull.Value && dr["OnlineDate"] != null) ? Convert.ToDateTime(dr["OnlineDate"]).ToString("dd-MM-yyyy") : null,
                                OnlineTime = Convert.ToString(dr["OnlineTime"]),
                                EndTime = Convert.ToString(dr["EndTime"]),
                            });
                        }
                    }


                    List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                    list1.Add(new OnlineClassLinkBO()
                    {
                        OnlineClassLinkList = objOnlineClassLinkList
                    });

                    response.responseCode = responseCode;
                    // RecordCount is the row count of the first table, matching the list length.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = list1;
                    response.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }

            return response;
        }


        /// <summary>
        /// Records whether one student has read one link by calling
        /// SP_UpdateOnlineClassLinkStudentReadStatus with no result set. The response carries only
        /// the procedure's code and message.
        /// </summary>
        public ResponseOnlineClassLinkBO UpdateOnlineClassReadStatus(OnlineClassLinkBO objOnlineClassLinkBO)
        {
            string responseCode = "";
            string responseMessage = "";

            ResponseOnlineClassLinkBO response = new ResponseOnlineClassLinkBO();
            try
            {

                Hashtable hash = new Hashtable();


                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The request's Id is sent as @OnlineClassLinkId and paired with StudentId to
                // identify the read record.
                objSqlSpParameters.Add("@OnlineClassLinkId", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                objSqlSpParameters.Add("@StudentId", DbType.Int32, objOnlineClassLinkBO.StudentId, ParameterDirection.Input);
                // Only the exact string "1" sets IsRead to 1; null, "0", "true" and " 1" all send
                // 0.
                if (objOnlineClassLinkBO.ReadStatus == "1")
                {
                    objSqlSpParameters.Add("@IsRead", DbType.Int32, 1, ParameterDirection.Input);
                }
                else
                {
                    objSqlSpParameters.Add("@IsRead", DbType.Int32, 0, ParameterDirection.Input);
                }
                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without filling a DataSet; only the outputs
                // are read afterwards.
                objCommExec.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UpdateOnlineClassLinkStudentReadStatus", objSqlSpParameters);
                // Leaves the instance property holding a new empty list, replacing whatever rows
                // an earlier call stored there.
                objOnlineClassLinkList = new List<OnlineClassLinkList>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));

                // RecordCount is not assigned on success, so it keeps the value it got when the
                // response was constructed; responseObject is explicitly null.
                response.responseCode = responseCode;
                response.responseObject = null;
                response.responseMessage = responseMessage;
            }
            catch (Exception ex)
            {

                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }

            return response;
        }
        /// <summary>
        /// Replaced only by GetStudentListOnlineClassLink, which assigns a new list on every call.
        /// </summary>
        public List<OnlineClassLinkStudentList> objOnlineClassLinkStudentList
        {
            get; set;
        }
        /// <summary>
        /// Lists the students attached to one link through Sp_SaveGetOnlineClassLinkMaster1,
        /// returning them wrapped as StudentListOnlineClass rather than OnlineClassLinkList.
        /// </summary>
        public ResponseOnlineClassLinkBO GetStudentListOnlineClassLink(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            ResponseOnlineClassLinkBO response = new ResponseOnlineClassLinkBO();
            try
            {
                Hashtable hash = new Hashtable();
                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                String[] arrSchema = { "LinkMaster" };
                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only studentdetail adds the twelve filter parameters; any other Action reaches
                // the procedure with just @Action, @IpAddress and the outputs. A null Action
                // throws here and is caught.
                if (objOnlineClassLinkBO.Action.ToLower() == "studentdetail")
                {
                    objSqlSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // Unlike the Master2 calls, no @StudentIdList table is sent.
                objSqlSpParameters.Add("@Action", DbType.String, objOnlineClassLinkBO.Action, ParameterDirection.Input);
                objSqlSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "Sp_SaveGetOnlineClassLinkMaster1", ds, arrSchema, objSqlSpParameters);

                // Assigns the instance property, so the thread's shared instance keeps these
                // student rows after the call.
                objOnlineClassLinkStudentList = new List<OnlineClassLinkStudentList>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId becomes StudentMasterId; a DBNull StudentId throws
                            // InvalidCastException and fails the whole call, while DBNull text
                            // columns become "".
                            objOnlineClassLinkStudentList.Add(new OnlineClassLinkStudentList()
                            {
                                StudentMasterId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                IsRead = Convert.ToString(dr["IsRead"]),
                            });
                        }
                    }

                    // The rows are reached through responseObject[0].StudentListOnlineClass.
                    List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                    list1.Add(new OnlineClassLinkBO()
                    {
                        StudentListOnlineClass = objOnlineClassLinkStudentList
                    });

                    response.responseCode = responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = list1;
                    response.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }

            return response;
        }
        public List<StudentFilterList> objStudentFilterList
        {
            get; set;
        }
        /// <summary>
        /// Returns per-student attendance figures for a class, a section and a date range through
        /// SP_GetOnlineLinkByFilter. Unlike most methods here, an empty result is reported with
        /// code "0" and a fixed message instead of the procedure's own code.
        /// </summary>
        public ResponseOnlineClassLinkBO GetOnlineClassLinkbyFilter(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            ResponseOnlineClassLinkBO response = new ResponseOnlineClassLinkBO();
            try
            {
                Hashtable hash = new Hashtable();
                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                String[] arrSchema = { "LinkMaster" };
                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSqlSpParameters.Add("@ClassId", DbType.Int32, objOnlineClassLinkBO.ClassId, ParameterDirection.Input);
                objSqlSpParameters.Add("@SectionId", DbType.Int32, objOnlineClassLinkBO.SectionId, ParameterDirection.Input);

                // Both dates are required in dd-MM-yyyy form; a null value throws
                // ArgumentNullException and other shapes throw FormatException, and either way
                // nothing is executed and the catch returns "0".
                DateTime fromDate = DateTime.ParseExact(objOnlineClassLinkBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objOnlineClassLinkBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                // Rewritten as yyyy-MM-dd text, so a day of 07 and a month of 03 arrive as
                // year-03-07 in both @FromDate and @ToDate.
                string formattedFromDate = fromDate.ToString("yyyy-MM-dd");
                string formattedToDate = toDate.ToString("yyyy-MM-dd");
                objSqlSpParameters.Add("@FromDate", DbType.String, formattedFromDate, ParameterDirection.Input);
                objSqlSpParameters.Add("@ToDate", DbType.String, formattedToDate, ParameterDirection.Input);
                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetOnlineLinkByFilter", ds, arrSchema, objSqlSpParameters);

                // Assigns the instance property objStudentFilterList, replacing any earlier filter
                // result on this thread.
                objStudentFilterList = new List<StudentFilterList>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // TotalClass, Persent and Absent are kept as text from
                            // Convert.ToString, so a DBNull count becomes "" rather than zero;
                            // only StudentId is converted to an integer.
                            objStudentFilterList.Add(new StudentFilterList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                TotalClass = Convert.ToString(dr["TotalClass"]),
                                Persent = Convert.ToString(dr["Persent"]),
                                Absent = Convert.ToString(dr["Absent"]),
                              
                            });
                        }


                        // The rows are reached through responseObject[0].StudentFilterList.
                        List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                        list1.Add(new OnlineClassLinkBO()
                        {
                            StudentFilterList = objStudentFilterList
                        });

                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = list1;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With zero rows the procedure's code and message are discarded in favour
                        // of "0" and "Record not exist in database", with a null responseObject.
                        response.responseCode = "0";
                        response.RecordCount = 0;
                        response.responseObject = null;
                        response.responseMessage = "Record not exist in database";
                    }
                }
                else
                {
                    response.responseCode = "0";
                    response.RecordCount = 0;
                    response.responseObject = null;
                    response.responseMessage = "Database exception";
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }

            return response;
        }

        /// <summary>
        /// Handles staff meetings through Sp_SaveGetStaffMeetingMaster, dispatching on the
        /// lower-cased Action among save, get, pageload, staffdetail, adminapp and delete. Every
        /// branch sends the same ten parameter names, with DBNull for unused ones. The result is
        /// always mapped as meeting rows into the instance's objOnlineClassLinkList.
        /// </summary>
        public ResponseOnlineClassLinkBO SaveGetStaffMeetingMaster(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            DataTable dt = new DataTable();
            // A single untyped StaffId column, filled from StaffIdList before the try block.
            dt.Columns.Add("StaffId");

            ResponseOnlineClassLinkBO response;
            // Splits on commas as the student methods do: "4,9" gives rows "4" and "9", untrimmed,
            // and a null or empty list gives zero rows.
            if ((objOnlineClassLinkBO.StaffIdList != null) && (objOnlineClassLinkBO.StaffIdList != string.Empty))
            {
                string[] ids = objOnlineClassLinkBO.StaffIdList.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    dt.Rows.Add(ids[i]);
                }
            }

            response = new ResponseOnlineClassLinkBO();


            try
            {

                Hashtable hash = new Hashtable();


                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] arrSchema = { "LinkMaster" };

                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                if (objOnlineClassLinkBO.Action.ToLower() == "save")
                {
                    // Save sends no Id or StaffId; the meeting's subject, link, timing, details,
                    // creator and branch come from the request, and attendees travel in the
                    // @StaffIdList table.
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Subject", DbType.String, objOnlineClassLinkBO.Subject, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, objOnlineClassLinkBO.Link, ParameterDirection.Input);
                    // The date conversion works as in SaveGetDeleteOnlineClassLink: dd-MM-yyyy in,
                    // yyyy-MM-dd out, DBNull when empty, FormatException for any other shape.
                    if (!string.IsNullOrEmpty(objOnlineClassLinkBO.OnlineDate))
                    {
                        DateTime parsedDate = DateTime.ParseExact(objOnlineClassLinkBO.OnlineDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string formattedDate = parsedDate.ToString("yyyy-MM-dd");
                        objSqlSpParameters.Add("@OnlineDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, objOnlineClassLinkBO.OnlineTime, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, objOnlineClassLinkBO.EndTime, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, objOnlineClassLinkBO.Details, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "get")
                {
                    // Get and pageload send identical values, CreatedBy and BranchId with
                    // everything else DBNull, so only @Action tells the procedure which one was
                    // asked for.
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "pageload")
                {
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, objOnlineClassLinkBO.CreatedBy, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "staffdetail")
                {
                    // Staffdetail sends only Id, with CreatedBy and BranchId left as DBNull.
                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "adminapp")
                {
                    // Adminapp is the one branch that sends a StaffId, together with BranchId.
                    objSqlSpParameters.Add("@StaffId", DbType.Int32, objOnlineClassLinkBO.StaffId, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }
                else if (objOnlineClassLinkBO.Action.ToLower() == "delete")
                {
                    // Delete identifies the meeting by Id and passes BranchId; the content fields
                    // are DBNull.
                    objSqlSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSqlSpParameters.Add("@Id", DbType.Int32, objOnlineClassLinkBO.Id, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@OnlineTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@Details", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);
                }

                // The structured staff table is sent for every action, with zero rows when no
                // StaffIdList was given.
                objSqlSpParameters.AddSQL("@StaffIdList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSqlSpParameters.Add("@Action", DbType.String, objOnlineClassLinkBO.Action, ParameterDirection.Input);
                objSqlSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // One call both returns the rows into ds and sets @Rcode and @Rmessage.
                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "Sp_SaveGetStaffMeetingMaster", ds, arrSchema, objSqlSpParameters);

                // Assigns the shared instance property, replacing any link rows an earlier call on
                // this thread stored there.
                objOnlineClassLinkList = new List<OnlineClassLinkList>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every action's first table is read with these meeting columns, so a
                            // result lacking Subject or StaffName throws ArgumentException and the
                            // call returns "0". OnlineDate follows the same null-or-dd-MM-yyyy
                            // rule as the link rows.
                            objOnlineClassLinkList.Add(new OnlineClassLinkList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Link = Convert.ToString(dr["Link"]),
                                Details = Convert.ToString(dr["Details"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                OnlineDate = (dr["OnlineDate"] != DBNull.Value && dr["OnlineDate"] != null) ? Convert.ToDateTime(dr["OnlineDate"]).ToString("dd-MM-yyyy") : null,
                                OnlineTime = Convert.ToString(dr["OnlineTime"]),
                                EndTime = Convert.ToString(dr["EndTime"]),

                            });
                        }
                    }

                    // The meeting rows are returned as responseObject[0].OnlineClassLinkList, the
                    // same property the class-link methods use.
                    List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                    list1.Add(new OnlineClassLinkBO()
                    {
                        OnlineClassLinkList = objOnlineClassLinkList
                    });

                    response.responseCode = responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = list1;
                    response.responseMessage = responseMessage;
                }
            }

            catch (Exception ex)
            {

                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;

            }

            return response;
        }
        /// <summary>
        /// Replaced only by GetOnlineClassLinkSenderlistByBranchid, which assigns a new list on
        /// every call.
        /// </summary>
        public List<OnlineClassSenderllist> objOnlineClassSenderllist
        {
            get; set;
        }
        /// <summary>
        /// Lists the staff who have sent online class links in one branch through
        /// getStaffinOnlineClassLinkbyBranchId. As in GetOnlineClassLinkbyFilter, an empty result
        /// becomes code "0" with a fixed message.
        /// </summary>
        public ResponseOnlineClassLinkBO GetOnlineClassLinkSenderlistByBranchid(OnlineClassLinkBO objOnlineClassLinkBO)
        {

            DataSet ds = new DataSet();
            string responseCode = "";
            string responseMessage = "";

            ResponseOnlineClassLinkBO response = new ResponseOnlineClassLinkBO();
            try
            {
                Hashtable hash = new Hashtable();
                CommandExecutor objCommExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                String[] arrSchema = { "LinkMaster" };
                SpParameters objSqlSpParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input, sent as an Int32.
                objSqlSpParameters.Add("@BranchId", DbType.Int32, objOnlineClassLinkBO.BranchId, ParameterDirection.Input);

                objSqlSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSqlSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommExec.ExecuteDataSet(CommandType.StoredProcedure, "getStaffinOnlineClassLinkbyBranchId", ds, arrSchema, objSqlSpParameters);

                // Assigns the instance property, so the thread's shared instance keeps the sender
                // list after the call.
                objOnlineClassSenderllist = new List<OnlineClassSenderllist>();
                responseCode = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSqlSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // All four columns, including CreatedBy and StaffId, are kept as text,
                            // so DBNull values become "" and no integer conversion can fail here.
                            objOnlineClassSenderllist.Add(new OnlineClassSenderllist()
                            {
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                StaffId = Convert.ToString(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),

                            });
                        }


                        // The rows are reached through responseObject[0].OnlineClassSenderllist.
                        List<OnlineClassLinkBO> list1 = new List<OnlineClassLinkBO>();
                        list1.Add(new OnlineClassLinkBO()
                        {
                            OnlineClassSenderllist = objOnlineClassSenderllist
                        });

                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = list1;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Zero rows replace the procedure's code and message with "0" and "Record
                        // not exist in database", leaving responseObject null.
                        response.responseCode = "0";
                        response.RecordCount = 0;
                        response.responseObject = null;
                        response.responseMessage = "Record not exist in database";
                    }
                }
                else
                {
                    response.responseCode = "0";
                    response.RecordCount = 0;
                    response.responseObject = null;
                    response.responseMessage = "Database exception";
                }
            }
            catch (Exception ex)
            {
                // An exception gives code "0" with its message; responseObject keeps the value it
                // got when the response was constructed.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }

            return response;
        }

    }
}
