/*
 * Fetches homework-sent status rows for staff from SQL Server stored procedures and wraps them in
 * a ResponseHomeworkSentStatusBO for the caller. Each of the three query methods reads the
 * connection string from the application's "Setting" hashtable. It binds inputs from a
 * HomeworkSentStatusBO plus two output parameters, fills a DataSet, and maps every row of its
 * first table into a new HomeworkSentStatusBO. The methods run on one shared instance from
 * _getInstance, and each call overwrites the objHomeworkSentStatusBOList property with the list it
 * builds. Any exception, such as a badly formed date string or a null in an integer column, yields
 * the same "Data Not Available" response with code "0".
 */
using BusinessLayer.EnquiryBot.BO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;
using dal;

namespace BusinessLayer.EnquiryBot.API
{
    /// <summary>
    /// The only state kept between calls is the last built list, so the three query methods can be
    /// called in any order and none depends on another having run first.
    /// </summary>
    public class HomeworkSentStatus
    {
        /// <summary>
        /// Backing field for the lazily created instance; it stays null until _getInstance is first
        /// read.
        /// </summary>
        private static HomeworkSentStatus homeworkSentStatus = null;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access,
        /// so the list property below is shared by all callers that use this accessor.
        /// </summary>
        public static HomeworkSentStatus _getInstance
        {
            get
            {
                if (homeworkSentStatus == null)
                {
                    homeworkSentStatus = new HomeworkSentStatus();
                }
                return homeworkSentStatus;
            }
        }
        /// <summary>
        /// Each query method replaces this after ExecuteDataSet returns; if a call throws before
        /// that point the property keeps an earlier call's list, and if it throws mid-mapping it
        /// holds only the rows added so far.
        /// </summary>
        public List<HomeworkSentStatusBO> objHomeworkSentStatusBOList { get; set; }
        /// <summary>
        /// Looks up homework status for one staff member in a branch over a date range; FromDate
        /// and ToDate must be text in dd-MM-yyyy form.
        /// </summary>
        public ResponseHomeworkSentStatusBO GetHomeworkSentStatus(HomeworkSentStatusBO objHomeworkSentStatusBO)
        {
            ResponseHomeworkSentStatusBO objResponseHomeworkSentStatusBO = new ResponseHomeworkSentStatusBO();
            try
            {
                Hashtable htSetting = new Hashtable();
                // The setting lookup runs inside the try, so a missing HttpContext, "Setting"
                // entry or "ConnectionString" key throws here and ends in the catch block like any
                // query failure.
                CommandExecutor cmd = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] strTables = new string[] { "Batch Timing" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", System.Data.DbType.Int32, objHomeworkSentStatusBO.BranchId, System.Data.ParameterDirection.Input);
                spParameters.Add("@StaffId", System.Data.DbType.Int32, objHomeworkSentStatusBO.StaffId, System.Data.ParameterDirection.Input);
                // ParseExact with InvariantCulture accepts only the exact two-digit day, two-digit
                // month, four-digit year pattern with hyphens; a single-digit day or slashes throw
                // FormatException, and a null string throws ArgumentNullException, both landing in
                // the catch block.
                DateTime dtFromDate = DateTime.ParseExact(objHomeworkSentStatusBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime dtToDate = DateTime.ParseExact(objHomeworkSentStatusBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // The dates go to the procedure as zero-padded year-month-day text rather than
                // DbType.Date values; the parsed time is midnight and the format drops it.
                spParameters.Add("@FromDate", System.Data.DbType.String, dtFromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                spParameters.Add("@ToDate", System.Data.DbType.String, dtToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);

                // Output parameters are seeded with 0 and an empty string; their values are read
                // back only after ExecuteDataSet returns.
                spParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                spParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Only ds.Tables[0] is read below, so any further result sets the procedure
                // returns are ignored.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[StaffHomeworkStatusForjiet]", ds, strTables, spParameters);

                // Convert.ToString turns a null or DBNull output into an empty string, and a
                // numeric code such as 1 into "1".
                string strResponseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strResponseMesage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // One new list is assigned to both the local and the shared property, so rows
                // added through the local are visible through objHomeworkSentStatusBOList as they
                // are added.
                List<HomeworkSentStatusBO> objHomeworkSentStatusBOList = this.objHomeworkSentStatusBOList = new List<HomeworkSentStatusBO>();
                if (ds != null)
                {
                    // Reading Tables[0] throws if the procedure returned no result set, which the
                    // catch block handles; an empty first table takes the else branch instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A DBNull in an integer column makes Convert.ToInt32 throw
                        // InvalidCastException and discards the whole response, while a DBNull in
                        // a text column becomes an empty string.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // This procedure's class column is read as "Class", whereas the
                            // branch-wise method reads "ClassName"; a missing column makes the row
                            // indexer throw ArgumentException.
                            objHomeworkSentStatusBOList.Add(new HomeworkSentStatusBO()
                            {
                                StaffId = Convert.ToInt32(row["StaffId"]),
                                StaffSectionId = Convert.ToInt32(row["StaffSectionId"]),
                                ClassMasterId = Convert.ToInt32(row["ClassMasterId"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                ClassName = Convert.ToString(row["Class"]),
                                EmpNO = Convert.ToInt32(row["EmpNO"]),
                                Status = Convert.ToInt32(row["Status"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                SubjectMasterId =Convert.ToInt32(row["SubjectMasterId"]),

                            });
                        }

                            // responseObject points at the list built by this call, which the
                            // objHomeworkSentStatusBOList property was also set to.
                            objResponseHomeworkSentStatusBO.responseObject = objHomeworkSentStatusBOList;
                            // The procedure's own code and message are passed on only when rows
                            // came back.
                            objResponseHomeworkSentStatusBO.responseCode = strResponseCode;
                            // RecordCount equals the table's row count, which matches the list
                            // length because every row is added.
                            objResponseHomeworkSentStatusBO.RecordCount = ds.Tables[0].Rows.Count;
                            objResponseHomeworkSentStatusBO.responseMessage = strResponseMesage;

                    }
                    else
                    {
                        // In the empty case @Rcode and @Rmessage are not copied, and responseCode
                        // and responseObject keep whatever values the response class starts with.
                        objResponseHomeworkSentStatusBO.responseMessage = "Data Not Available";
                        objResponseHomeworkSentStatusBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, from date parsing to column mapping, is reported identically with
                // code "0"; the exception is not kept, so its cause cannot be recovered from the
                // response.
                objResponseHomeworkSentStatusBO.responseCode = "0";
                objResponseHomeworkSentStatusBO.RecordCount = 0;
                objResponseHomeworkSentStatusBO.responseMessage = "Data Not Available";
            }
            return objResponseHomeworkSentStatusBO;

        }
        /// <summary>
        /// Follows the same flow as GetHomeworkSentStatus but filters by class and section instead
        /// of staff, and each row also carries a section name.
        /// </summary>
        public ResponseHomeworkSentStatusBO BranchWiseStaffHomeworkSentStatus(HomeworkSentStatusBO objHomeworkSentStatusBO)
        {
            ResponseHomeworkSentStatusBO objResponseHomeworkSentStatusBO = new ResponseHomeworkSentStatusBO();
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] strTables = new string[] { "Batch Timing" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", System.Data.DbType.Int32, objHomeworkSentStatusBO.BranchId, System.Data.ParameterDirection.Input);
                // Callers choose the class and section by filling ClassMasterId and StaffSectionId
                // on the request object.
                spParameters.Add("@ClassId", System.Data.DbType.Int32, objHomeworkSentStatusBO.ClassMasterId, System.Data.ParameterDirection.Input);
                spParameters.Add("@SectionId", System.Data.DbType.Int32, objHomeworkSentStatusBO.StaffSectionId, System.Data.ParameterDirection.Input);
                DateTime dtFromDate = DateTime.ParseExact(objHomeworkSentStatusBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime dtToDate = DateTime.ParseExact(objHomeworkSentStatusBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                spParameters.Add("@FromDate", System.Data.DbType.String, dtFromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                spParameters.Add("@ToDate", System.Data.DbType.String, dtToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);

                spParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                spParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Calls a different procedure in the same schema; its row shape differs from the
                // staff-wise one, as the mapping below shows.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[BranchwiseStaffHomeworkStatusforjiet]", ds, strTables, spParameters);

                string strResponseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strResponseMesage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // As in GetHomeworkSentStatus, the shared property is replaced here, so a later
                // call to any of the three methods overwrites these rows.
                List<HomeworkSentStatusBO> objHomeworkSentStatusBOList = this.objHomeworkSentStatusBOList = new List<HomeworkSentStatusBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // The class name comes from "ClassName" and SectionName is added;
                            // StaffId, Status, EmpNO and the other integer columns must be
                            // non-null here too.
                            objHomeworkSentStatusBOList.Add(new HomeworkSentStatusBO()
                            {

                                StaffId = Convert.ToInt32(row["StaffId"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                Status = Convert.ToInt32(row["Status"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                EmpNO = Convert.ToInt32(row["EmpNO"]),
                                StaffSectionId = Convert.ToInt32(row["StaffSectionId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                ClassMasterId = Convert.ToInt32(row["ClassMasterId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SubjectMasterId = Convert.ToInt32(row["SubjectMasterId"]),
                                SubjectName =Convert.ToString(row["SubjectName"]),
                            });
                        }

                        objResponseHomeworkSentStatusBO.responseObject = objHomeworkSentStatusBOList;
                        objResponseHomeworkSentStatusBO.responseCode = strResponseCode;
                        objResponseHomeworkSentStatusBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseHomeworkSentStatusBO.responseMessage = strResponseMesage;

                    }
                    else
                    {
                        // As in the staff-wise method, an empty table leaves responseCode unset
                        // and discards the procedure's message.
                        objResponseHomeworkSentStatusBO.responseMessage = "Data Not Available";
                        objResponseHomeworkSentStatusBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception)
            {
                objResponseHomeworkSentStatusBO.responseCode = "0";
                objResponseHomeworkSentStatusBO.RecordCount = 0;
                objResponseHomeworkSentStatusBO.responseMessage = "Data Not Available";
            }
            return objResponseHomeworkSentStatusBO;

        }

        /// <summary>
        /// Lists staff with their subjects for a branch, class and section; it takes no dates, so
        /// FromDate and ToDate on the request are ignored and cannot cause a parse failure here.
        /// </summary>
        public ResponseHomeworkSentStatusBO ClassSectionWiseStaffListandSubjectList(HomeworkSentStatusBO objHomeworkSentStatusBO)
        {
            ResponseHomeworkSentStatusBO objResponseHomeworkSentStatusBO = new ResponseHomeworkSentStatusBO();
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] strTables = new string[] { "Batch Timing" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", System.Data.DbType.Int32, objHomeworkSentStatusBO.BranchId, System.Data.ParameterDirection.Input);
                spParameters.Add("@ClassId", System.Data.DbType.Int32, objHomeworkSentStatusBO.ClassMasterId, System.Data.ParameterDirection.Input);
                spParameters.Add("@SectionId", System.Data.DbType.Int32, objHomeworkSentStatusBO.StaffSectionId, System.Data.ParameterDirection.Input);
                

                // The same two output parameters are bound, so this procedure must declare @Rcode
                // and @Rmessage like the others.
                spParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                spParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Uses the dbo schema rather than the schema used by the other two procedures.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ClassSectionwiseStaffandSubjectList]", ds, strTables, spParameters);

                string strResponseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strResponseMesage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<HomeworkSentStatusBO> objHomeworkSentStatusBOList = this.objHomeworkSentStatusBOList = new List<HomeworkSentStatusBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Rows here carry BranchId, a combined SubjectNames text and MobileNo1
                            // but no Status or EmpNO, so those two fields keep whatever
                            // HomeworkSentStatusBO initialises them to.
                            objHomeworkSentStatusBOList.Add(new HomeworkSentStatusBO()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),

                                StaffId = Convert.ToInt32(row["StaffId"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                StaffSectionId = Convert.ToInt32(row["StaffSectionId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                ClassMasterId = Convert.ToInt32(row["ClassMasterId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SubjectMasterId = Convert.ToInt32(row["SubjectMasterId"]),
                                SubjectNames = Convert.ToString(row["SubjectNames"]),
                                MobileNo1 =Convert.ToString(row["MobileNo1"]),
                            });
                        }

                        // The list holds one entry per staff and subject row exactly as the
                        // procedure returned them; no grouping or de-duplication happens here.
                        objResponseHomeworkSentStatusBO.responseObject = objHomeworkSentStatusBOList;
                        objResponseHomeworkSentStatusBO.responseCode = strResponseCode;
                        objResponseHomeworkSentStatusBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseHomeworkSentStatusBO.responseMessage = strResponseMesage;

                    }
                    else
                    {
                        objResponseHomeworkSentStatusBO.responseMessage = "Data Not Available";
                        objResponseHomeworkSentStatusBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception)
            {
                // A failure here, including a missing BranchId or MobileNo1 column, is reported
                // the same way as in the other two methods.
                objResponseHomeworkSentStatusBO.responseCode = "0";
                objResponseHomeworkSentStatusBO.RecordCount = 0;
                objResponseHomeworkSentStatusBO.responseMessage = "Data Not Available";
            }
            // A response object is returned on every path, never null; callers tell the outcomes
            // apart by RecordCount and responseMessage.
            return objResponseHomeworkSentStatusBO;

        }
    }

}
