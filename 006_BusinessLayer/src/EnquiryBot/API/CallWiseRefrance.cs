/*
 * Wraps a group of SQL Server stored procedures: student call records, safeguard notes, the topic,
 * call-status and priority lookup lists, lead stages, and enquiry and registration follow-ups.
 * Callers reach it through one lazily created shared instance. Each public method reads the
 * connection string from the application's "Setting" table, builds an SpParameters list whose
 * members depend on the request's Action text, runs one procedure into a DataSet, reads the @Rcode
 * and @Rmessage outputs and maps the first result table's rows into business objects inside a
 * response wrapper. Exceptions are caught and become a response with code "0" instead of reaching
 * the caller.
 */
using BusinessLayer.EnquiryBot.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace BusinessLayer.EnquiryBot.API
{
    /// <summary>
    /// Every request that goes through _getInstance shares this one object. The only state it keeps
    /// is the public list properties. The first three methods store their result list in
    /// objCallWiseRefranceBOList, so that property holds whatever list the latest of those calls
    /// built.
    /// </summary>
    public class CallWiseRefrance
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static CallWiseRefrance callWiseRefrance;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read
        /// in the process, so callers never use the constructor.
        /// </summary>
        public static CallWiseRefrance _getInstance
        {
            get
            {
                if (callWiseRefrance == null)
                {
                    callWiseRefrance = new CallWiseRefrance();
                }

                return callWiseRefrance;
            }
        }

        #region "getters and setters"
        /// <summary>
        /// AddUpdateGetCallWiseRefrance, GetCallWiseRefrance and AddUpdateGetStudentSafeGuard each
        /// point this at the list they are about to fill, before adding rows. After a successful
        /// call it is the same list object placed in the response. A call that fails before that
        /// assignment leaves it holding the previous call's list.
        /// </summary>
        public List<CallWiseRefranceBO> objCallWiseRefranceBOList { get; set; }
        public List<TopicListBO> objTopicListBOList { get; set; }
        public List<CallStatusBO> objCallStatusBOList { get; set; }
        public List<PriorityListBO> objPriorityListBOList { get; set; }

        #endregion

        //AddUpdateGetCallWiseRefrance by staff
        public ResponseCallWiseRefranceBO AddUpdateGetCallWiseRefrance(CallWiseRefranceBO objCallWiseRefranceBO)
        {
            // Saves, updates or lists call records for a student through CallWiseRefrancebyStaff,
            // choosing parameter values by comparing the lower-cased Action. "save" and "update"
            // send the record's fields; any other value sends only filters. The response starts
            // empty and is filled only on the paths below, so callers should read RecordCount and
            // responseMessage rather than expect responseObject to be set.
            ResponseCallWiseRefranceBO responseCallWiseRefranceBO = new ResponseCallWiseRefranceBO();

            // Every failure inside this block ends in the catch below rather than reaching the
            // caller. That includes a null Action, a date in the wrong format, a missing setting
            // or a column conversion error.
            try
            {
                System.Collections.Hashtable Application = new System.Collections.Hashtable();
                // The connection string comes from the "Setting" Hashtable kept in ASP.NET
                // application state, so this works only while HttpContext.Current is set, that is,
                // on a request thread. The direct cast requires the stored value to be a string.
                dal.CommandExecutor exec = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Call Wise Refrance" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Action reaches the procedure with its original casing, while the branches below
                // compare its lower-cased form. A null Action throws at the first ToLower call and
                // is reported through the catch.
                p.Add("@Action", DbType.String, objCallWiseRefranceBO.Action, ParameterDirection.Input);

                // Both write actions send the full set of editable fields; only the id differs
                // between them, as handled just below.
                if (objCallWiseRefranceBO.Action.ToLower() == "save" || objCallWiseRefranceBO.Action.ToLower() == "update")
                {

                    // For "save" the id goes as DBNull because no record exists yet. For "update"
                    // the caller's CallRefranceId selects the row, so the object must carry the id
                    // of an existing record.
                    if (objCallWiseRefranceBO.Action.ToLower() == "save")
                    {
                        
                        p.Add("@CallRefranceId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        
                        p.Add("@CallRefranceId", DbType.Int32, objCallWiseRefranceBO.CallRefranceId, ParameterDirection.Input);
                    }
                    p.Add("@StudentId", DbType.Int32, objCallWiseRefranceBO.StudentId, ParameterDirection.Input);
                    p.Add("@TopicId", DbType.Int32, objCallWiseRefranceBO.TopicId, ParameterDirection.Input);
                    p.Add("@CallStatusId", DbType.Int32, objCallWiseRefranceBO.CallStatusId, ParameterDirection.Input);
                    p.Add("@PriorityId", DbType.Int32, objCallWiseRefranceBO.PriorityId, ParameterDirection.Input);
                    p.Add("@CallRemarks", DbType.String, objCallWiseRefranceBO.CallRemarks, ParameterDirection.Input);
                    // CallDatetime, FromDate and ToDate are never taken from the caller on writes;
                    // they are sent as DBNull, and the date filters matter only to the list
                    // branch.
                    p.Add("@CallDatetime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, objCallWiseRefranceBO.Status, ParameterDirection.Input);
                    p.Add("@ParentsResponse", DbType.String, objCallWiseRefranceBO.ParentsResponse, ParameterDirection.Input);
                    // NextDate is optional: blank or whitespace sends DBNull. Otherwise it must be
                    // two-digit day, two-digit month and four-digit year separated by dashes, and
                    // it is re-sent as a year-month-day string, so 07-11-yyyy becomes yyyy-11-07.
                    // Text such as 7/11/yyyy fails ParseExact, and the catch returns "Data Not
                    // Available".
                    if (!string.IsNullOrWhiteSpace(objCallWiseRefranceBO.NextDate))
                    {
                        // InvariantCulture makes the parse independent of the server's regional
                        // settings, so the same input text works on any host.
                        DateTime parsedDate = DateTime.ParseExact(objCallWiseRefranceBO.NextDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        p.Add("@NextDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        p.Add("@NextDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    p.Add("@FollowUp", DbType.String, objCallWiseRefranceBO.FollowUp, ParameterDirection.Input);
                    p.Add("@Topic", DbType.String, objCallWiseRefranceBO.Topic, ParameterDirection.Input);
                    p.Add("@IsActive", DbType.String, objCallWiseRefranceBO.IsActive, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.String, objCallWiseRefranceBO.CreatedBy, ParameterDirection.Input);
                    // CreatedOn is always sent as DBNull; no creation time is taken from the
                    // caller.
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else
                {
                    // Any action other than save or update is treated as a listing request.
                    // Record-specific fields are DBNull, and only StudentId, TopicId,
                    // CallStatusId, PriorityId, CreatedBy and the optional date range are passed
                    // through as filters.
                    p.Add("@CallRefranceId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StudentId", DbType.Int32, objCallWiseRefranceBO.StudentId, ParameterDirection.Input);
                    p.Add("@Topic", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@TopicId", DbType.Int32, objCallWiseRefranceBO.TopicId, ParameterDirection.Input);
                    p.Add("@CallStatusId", DbType.Int32, objCallWiseRefranceBO.CallStatusId, ParameterDirection.Input);
                    p.Add("@PriorityId", DbType.Int32, objCallWiseRefranceBO.PriorityId, ParameterDirection.Input);
                    p.Add("@NextDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@FollowUp", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CallRemarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CallDatetime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@ParentsResponse", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Each bound of the range is optional. Blank sends DBNull; otherwise the
                    // dd-MM-yyyy text is parsed and sent as a Date whose time part .Date sets to
                    // midnight. This differs from NextDate above, which travels as a formatted
                    // string.
                    if (!string.IsNullOrWhiteSpace(objCallWiseRefranceBO.FromDate))
                    {
                        DateTime fromParsedDate = DateTime.ParseExact(objCallWiseRefranceBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        p.Add("@FromDate", DbType.Date, fromParsedDate.Date, ParameterDirection.Input);
                    }
                    else
                    {
                        p.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }

                    // ToDate follows the same rules as FromDate, independently of it, so either
                    // bound may be given without the other.
                    if (!string.IsNullOrWhiteSpace(objCallWiseRefranceBO.ToDate))
                    {
                        DateTime toParsedDate = DateTime.ParseExact(objCallWiseRefranceBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        p.Add("@ToDate", DbType.Date, toParsedDate.Date, ParameterDirection.Input);
                    }
                    else
                    {
                        p.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    p.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.String, objCallWiseRefranceBO.CreatedBy, ParameterDirection.Input);
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The text from CommonMethods.GetIPAddress is sent as @IpAddress on every action,
                // reads included.
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. Their initial values 0 and empty
                // only set up the parameters, and the procedure's values are read back after the
                // call.
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds from the procedure; only the first table of the result
                // is read below.
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[CallWiseRefrancebyStaff]", ds, tables, p);
                // Output values are turned into strings, so a numeric @Rcode of 1 reaches the
                // response as "1".
                var Rcode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                // The new list is published on the shared instance before rows are added, so the
                // property ends up holding the filled list.
                List<CallWiseRefranceBO> objCallWiseRefranceBOList = new List<CallWiseRefranceBO>();
                this.objCallWiseRefranceBOList = objCallWiseRefranceBOList;

                // If ds holds no table at all, Tables[0] throws IndexOutOfRangeException and the
                // catch reports "Data Not Available".
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one CallWiseRefranceBO. Integer columns go through
                        // Convert.ToInt32 with no DBNull check, so a NULL in CallRefranceId,
                        // BranchId, StudentId, ClassId, SectionId, TopicId, CallStatusId or
                        // PriorityId throws and the whole call falls to the catch. String columns
                        // turn NULL into an empty string. Every named column must exist in the
                        // result or the row indexer throws.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objCallWiseRefranceBOList.Add(new CallWiseRefranceBO()
                            {
                                CallRefranceId = Convert.ToInt32(dr["CallRefranceId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Topic = Convert.ToString(dr["Topic"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                CallRemarks = Convert.ToString(dr["CallRemarks"]),
                                CallDatetime = Convert.ToString(dr["CallDatetime"]),
                                Status = Convert.ToString(dr["Status"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedBy = Convert.ToString(dr["Updatedby"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                TopicId = Convert.ToInt32(dr["TopicId"]),
                                CallStatusId = Convert.ToInt32(dr["CallStatusId"]),
                                PriorityId = Convert.ToInt32(dr["PriorityId"]),
                                TopicName = Convert.ToString(dr["TopicName"]),
                                CallStatus = Convert.ToString(dr["CallStatus"]),

                                PriorityName = Convert.ToString(dr["PriorityName"]),
                                NextDate = Convert.ToString(dr["NextDate"]),
                                FollowUp = Convert.ToString(dr["FollowUp"]),
                                ParentsResponse = Convert.ToString(dr["ParentsResponse"]),



                            });


                        }


                        // On success the response carries the procedure's own code and message
                        // together with the mapped list. RecordCount equals the row count, so
                        // three rows give RecordCount 3 and a three-item list.
                        responseCallWiseRefranceBO.responseObject = objCallWiseRefranceBOList;
                        responseCallWiseRefranceBO.responseCode = Rcode;
                        responseCallWiseRefranceBO.RecordCount = ds.Tables[0].Rows.Count;
                        responseCallWiseRefranceBO.responseMessage = Rmessage;


                    }
                    else
                    {
                        // With zero rows only the message and count are set. responseCode and
                        // responseObject are not assigned, so the procedure's @Rcode and @Rmessage
                        // do not reach the caller on this path.
                        responseCallWiseRefranceBO.responseMessage = "Data Not Available";

                        responseCallWiseRefranceBO.RecordCount = 0;

                    }

                }

            }
            catch (Exception ex)
            {
                // Errors become code "0" with the fixed "Data Not Available" text and no list. The
                // exception's own message is not passed on, unlike in the lookup-list methods
                // further down.
                responseCallWiseRefranceBO.responseCode = "0";
                responseCallWiseRefranceBO.RecordCount = 0;

                responseCallWiseRefranceBO.responseMessage = "Data Not Available";
            }
            return responseCallWiseRefranceBO;
        }

        public ResponseCallWiseRefranceBO GetCallWiseRefrance(CallWiseRefranceBO objCallWiseRefranceBO)
        {
            // Lists call records through GetBranchwiseCallWiseRefer, filtered by branch, class,
            // section, student, topic, status and priority over a date range. Unlike the list
            // branch above, it sends no @IpAddress, @CallRefranceId or write fields. Rows are
            // mapped exactly as in AddUpdateGetCallWiseRefrance, so both procedures must return
            // the same column set.
            ResponseCallWiseRefranceBO responseCallWiseRefranceBO = new ResponseCallWiseRefranceBO();
            try
            {
                System.Collections.Hashtable Application = new System.Collections.Hashtable();
                dal.CommandExecutor exec = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Call Wise Refrance" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Action is passed through unchanged and never tested here; interpreting it is
                // left to the procedure.
                p.Add("@Action", DbType.String, objCallWiseRefranceBO.Action, ParameterDirection.Input);
                // All filter ids are sent as given, with no conversion of zero or unset values to
                // DBNull; what a 0 selects is decided by the procedure.
                p.Add("@BranchId", DbType.Int32, objCallWiseRefranceBO.BranchId, ParameterDirection.Input);
                p.Add("@ClassId", DbType.Int32, objCallWiseRefranceBO.ClassId, ParameterDirection.Input);
                p.Add("@StudentId", DbType.Int32, objCallWiseRefranceBO.StudentId, ParameterDirection.Input);
                p.Add("@SectionId", DbType.Int32, objCallWiseRefranceBO.SectionId, ParameterDirection.Input);
                p.Add("@TopicId", DbType.Int32, objCallWiseRefranceBO.TopicId, ParameterDirection.Input);
                p.Add("@CallStatusId", DbType.Int32, objCallWiseRefranceBO.CallStatusId, ParameterDirection.Input);
                p.Add("@PriorityId", DbType.Int32, objCallWiseRefranceBO.PriorityId, ParameterDirection.Input);

                // Both dates are required here. A null FromDate or ToDate throws
                // ArgumentNullException, text not in dd-MM-yyyy form throws FormatException, and
                // either case returns "Data Not Available" through the catch. Both bounds are sent
                // as Date values at midnight.
                DateTime fromParsedDate = DateTime.ParseExact(objCallWiseRefranceBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toParsedDate = DateTime.ParseExact(objCallWiseRefranceBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                p.Add("@FromDate", DbType.Date, fromParsedDate.Date, ParameterDirection.Input);
                p.Add("@ToDate", DbType.Date, toParsedDate.Date, ParameterDirection.Input);

                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBranchwiseCallWiseRefer]", ds, tables, p);
                var Rcode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<CallWiseRefranceBO> objCallWiseRefranceBOList = new List<CallWiseRefranceBO>();
                // As in AddUpdateGetCallWiseRefrance, the shared property is pointed at this
                // call's list before it is filled.
                this.objCallWiseRefranceBOList = objCallWiseRefranceBOList;

                if (ds != null)
                {
                    // A missing result table throws here. An empty one takes the "Data Not
                    // Available" branch, which leaves responseCode unset.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Uses the same row mapping as AddUpdateGetCallWiseRefrance and the same
                        // rule: a NULL in any integer column aborts the whole result.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objCallWiseRefranceBOList.Add(new CallWiseRefranceBO()
                            {
                                CallRefranceId = Convert.ToInt32(dr["CallRefranceId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Topic = Convert.ToString(dr["Topic"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                CallRemarks = Convert.ToString(dr["CallRemarks"]),
                                CallDatetime = Convert.ToString(dr["CallDatetime"]),
                                Status = Convert.ToString(dr["Status"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedBy = Convert.ToString(dr["Updatedby"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                TopicId = Convert.ToInt32(dr["TopicId"]),
                                CallStatusId = Convert.ToInt32(dr["CallStatusId"]),
                                PriorityId = Convert.ToInt32(dr["PriorityId"]),
                                TopicName = Convert.ToString(dr["TopicName"]),
                                CallStatus = Convert.ToString(dr["CallStatus"]),

                                PriorityName = Convert.ToString(dr["PriorityName"]),
                                NextDate = Convert.ToString(dr["NextDate"]),
                                FollowUp = Convert.ToString(dr["FollowUp"]),
                                ParentsResponse = Convert.ToString(dr["ParentsResponse"]),



                            });


                        }


                        // On success the output code and message are copied, and RecordCount
                        // matches the number of mapped rows.
                        responseCallWiseRefranceBO.responseObject = objCallWiseRefranceBOList;
                        responseCallWiseRefranceBO.responseCode = Rcode;
                        responseCallWiseRefranceBO.RecordCount = ds.Tables[0].Rows.Count;
                        responseCallWiseRefranceBO.responseMessage = Rmessage;


                    }
                    else
                    {
                        responseCallWiseRefranceBO.responseMessage = "Data Not Available";

                        responseCallWiseRefranceBO.RecordCount = 0;

                    }

                }

            }
            catch (Exception ex)
            {
                // Failures give code "0" and the fixed message, with responseObject left unset.
                responseCallWiseRefranceBO.responseCode = "0";
                responseCallWiseRefranceBO.RecordCount = 0;

                responseCallWiseRefranceBO.responseMessage = "Data Not Available";
            }
            return responseCallWiseRefranceBO;
        }

        //AddUpdateGetStudentSafeGuard by staff
        public ResponseCallWiseRefranceBO AddUpdateGetStudentSafeGuard(CallWiseRefranceBO objCallWiseRefranceBO)
        {
            // Saves, updates or lists safeguard notes for a student through
            // SafeGuardWiseRefrancebyStaff, using CallWiseRefranceBO as both input and output. It
            // follows the same action split, output handling and empty or failure responses as
            // AddUpdateGetCallWiseRefrance. Instead of the call topic, status and priority ids, it
            // carries SafeGuardId, SafeGuardRemarks, Status and an attachment text.
            ResponseCallWiseRefranceBO responseCallWiseRefranceBO = new ResponseCallWiseRefranceBO();

            try
            {
                System.Collections.Hashtable Application = new System.Collections.Hashtable();
                dal.CommandExecutor exec = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Call Wise Refrance" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);

                p.Add("@Action", DbType.String, objCallWiseRefranceBO.Action, ParameterDirection.Input);

                // Action is compared lower-cased, so "Save" and "SAVE" take the write branch; a
                // null Action throws here and ends in the catch.
                if (objCallWiseRefranceBO.Action.ToLower() == "save" || objCallWiseRefranceBO.Action.ToLower() == "update")
                {

                    // A save sends SafeGuardId as DBNull, while an update identifies the note by
                    // the caller's SafeGuardId.
                    if (objCallWiseRefranceBO.Action.ToLower() == "save")
                    {

                        p.Add("@SafeGuardId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {

                        p.Add("@SafeGuardId", DbType.Int32, objCallWiseRefranceBO.SafeGuardId, ParameterDirection.Input);
                    }
                    p.Add("@StudentId", DbType.Int32, objCallWiseRefranceBO.StudentId, ParameterDirection.Input);
                    p.Add("@SafeGuardRemarks", DbType.String, objCallWiseRefranceBO.SafeGuardRemarks, ParameterDirection.Input);
                    p.Add("@CallDatetime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, objCallWiseRefranceBO.Status, ParameterDirection.Input);
                    // attachment is passed as a plain string value; this method does not read or
                    // write any file itself.
                    p.Add("@Attachment", DbType.String, objCallWiseRefranceBO.attachment, ParameterDirection.Input);
                    // @Topic is added only on save and update; the listing branch below omits it
                    // entirely rather than sending DBNull.
                    p.Add("@Topic", DbType.String, objCallWiseRefranceBO.Topic, ParameterDirection.Input);
                    p.Add("@IsActive", DbType.String, objCallWiseRefranceBO.IsActive, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.String, objCallWiseRefranceBO.CreatedBy, ParameterDirection.Input);
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Listing sends StudentId and CreatedBy as filters and DBNull for the
                    // remaining fields, with no date range parameters.
                    p.Add("@SafeGuardId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StudentId", DbType.Int32, objCallWiseRefranceBO.StudentId, ParameterDirection.Input);
                    p.Add("@SafeGuardRemarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CallDatetime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.String, objCallWiseRefranceBO.CreatedBy, ParameterDirection.Input);
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The IP text, @Rcode and @Rmessage are added for every action, as in the
                // call-record methods.
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SafeGuardWiseRefrancebyStaff]", ds, tables, p);
                var Rcode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<CallWiseRefranceBO> objCallWiseRefranceBOList = new List<CallWiseRefranceBO>();
                // This method shares objCallWiseRefranceBOList with the call-record methods, so
                // after it runs the property holds safeguard rows rather than call rows.
                this.objCallWiseRefranceBOList = objCallWiseRefranceBOList;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only the safeguard fields are filled; TopicId, CallStatusId,
                            // PriorityId, CallRefranceId and similar members keep their defaults.
                            // SafeGuardId, BranchId, StudentId, ClassId and SectionId are
                            // converted without a DBNull check, so a NULL there aborts the whole
                            // result. The Attachment column feeds the lower-case attachment
                            // member.
                            objCallWiseRefranceBOList.Add(new CallWiseRefranceBO()
                            {
                                SafeGuardId = Convert.ToInt32(dr["SafeGuardId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Topic = Convert.ToString(dr["Topic"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                SafeGuardRemarks = Convert.ToString(dr["SafeGuardRemarks"]),
                                CallDatetime = Convert.ToString(dr["CallDatetime"]),
                                Status = Convert.ToString(dr["Status"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedBy = Convert.ToString(dr["Updatedby"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                attachment = Convert.ToString(dr["Attachment"]),
                            });
                        }
                        // On success the procedure's code and message are returned with every
                        // mapped row.
                        responseCallWiseRefranceBO.responseObject = objCallWiseRefranceBOList;
                        responseCallWiseRefranceBO.responseCode = Rcode;
                        responseCallWiseRefranceBO.RecordCount = ds.Tables[0].Rows.Count;
                        responseCallWiseRefranceBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // Zero rows set only the message and a zero count; responseCode and
                        // responseObject are not assigned.
                        responseCallWiseRefranceBO.responseMessage = "Data Not Available";

                        responseCallWiseRefranceBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // As with the call methods, exceptions collapse into code "0" and the fixed text.
                responseCallWiseRefranceBO.responseCode = "0";
                responseCallWiseRefranceBO.RecordCount = 0;

                responseCallWiseRefranceBO.responseMessage = "Data Not Available";
            }
            return responseCallWiseRefranceBO;
        }

        public ResponseTopicListBO AddUpdateGetCallWiseTopicList(TopicListBO objTopicListBO)
        {
            // Maintains the topic lookup list for a branch and school through
            // AddUpdateGetCallWisereferanceTopicList. Action selects one of four cases: save,
            // update, remove, or anything else as a read. Unlike the call-record methods, it
            // always returns a list, possibly empty, copies the output code and message before
            // mapping rows, and reports exceptions with their own message.
            ResponseTopicListBO responseObject = new ResponseTopicListBO();
            try
            {
                // Convert.ToString accepts whatever type the stored setting has, whereas the
                // call-record methods cast the value directly to string.
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "TopicList" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objTopicListBO.Action, ParameterDirection.Input);
                // BranchId and SchoolId are sent for every action, reads included.
                p.Add("@BranchId", DbType.Int32, objTopicListBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objTopicListBO.SchoolId, ParameterDirection.Input);
                // Save sends no TopicId, plus the caller's TopicName and CreatedBy. CreatedBy is
                // typed Int32 here, unlike the string CreatedBy used by the call-record methods.
                if (objTopicListBO.Action.ToLower() == "save")
                {
                    p.Add("@TopicId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@TopicName", DbType.String, objTopicListBO.TopicName, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objTopicListBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objTopicListBO.Action.ToLower() == "update")
                {
                    // Update targets the caller's TopicId and sends the new name and the editor's
                    // id.
                    p.Add("@TopicId", DbType.Int32, objTopicListBO.TopicId, ParameterDirection.Input);
                    p.Add("@TopicName", DbType.String, objTopicListBO.TopicName, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objTopicListBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objTopicListBO.Action.ToLower() == "remove")
                {
                    // Remove sends only the TopicId, with DBNull for the name and creator.
                    p.Add("@TopicId", DbType.Int32, objTopicListBO.TopicId, ParameterDirection.Input);
                    p.Add("@TopicName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every other Action, including an unexpected spelling, falls through to a
                    // read with all three fields as DBNull; the original Action text still reaches
                    // the procedure.
                    p.Add("@TopicId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@TopicName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetCallWisereferanceTopicList]", ds, tables, p);
                // The code and message are copied before the rows are examined, so they reach the
                // caller whether or not any rows come back.
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<TopicListBO> tlBO = new List<TopicListBO>();
                // The combined check turns a missing table or zero rows into an empty list instead
                // of an exception.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Integer columns map DBNull to 0 and string columns map it to an empty
                        // string, so a NULL IsActive or UpdatedBy reads as 0. A missing column
                        // still throws.
                        tlBO.Add(new TopicListBO()
                        {
                            TopicId = dr["TopicId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TopicId"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            TopicName = Convert.ToString(dr["TopicName"]),
                            IsActive = dr["IsActive"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        });
                    }
                }
                // On this path responseObject is always a list, and RecordCount equals its length,
                // 0 for an empty read.
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // Failures pass the exception's message to the caller and return an empty list
                // rather than null, so consumers can iterate without a null check.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<TopicListBO>();
            }
            return responseObject;
        }

        public ResponseCallStatusBO AddUpdateGetCallWiseCallStauslist(CallStatusBO objCallStatusBO)
        {
            // Uses the same four-way action handling, DBNull-to-zero mapping and error handling as
            // the topic list, against AddUpdateGetCallStatus, keyed by CallStatusId with the
            // CallStatus text as the editable value.
            ResponseCallStatusBO responseObject = new ResponseCallStatusBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "CallStatusList" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objCallStatusBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objCallStatusBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objCallStatusBO.SchoolId, ParameterDirection.Input);
                // Save sends no id, plus the caller's CallStatus text and creator.
                if (objCallStatusBO.Action.ToLower() == "save")
                {
                    p.Add("@CallStatusId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CallStatus", DbType.String, objCallStatusBO.CallStatus, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objCallStatusBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objCallStatusBO.Action.ToLower() == "update")
                {
                    p.Add("@CallStatusId", DbType.Int32, objCallStatusBO.CallStatusId, ParameterDirection.Input);
                    p.Add("@CallStatus", DbType.String, objCallStatusBO.CallStatus, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objCallStatusBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objCallStatusBO.Action.ToLower() == "remove")
                {
                    // Remove passes only the id; the text and creator go as DBNull.
                    p.Add("@CallStatusId", DbType.Int32, objCallStatusBO.CallStatusId, ParameterDirection.Input);
                    p.Add("@CallStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action reads the list for the given branch and school.
                    p.Add("@CallStatusId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CallStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetCallStatus]", ds, tables, p);
                // Output values are copied before rows are checked, so an empty read still returns
                // the procedure's code and message.
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<CallStatusBO> tlBO = new List<CallStatusBO>();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // NULL integer columns become 0, so a status with no UpdatedBy looks the
                        // same as one whose UpdatedBy is 0.
                        tlBO.Add(new CallStatusBO()
                        {
                            CallStatusId = dr["CallStatusId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CallStatusId"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            CallStatus = Convert.ToString(dr["CallStatus"]),
                            IsActive = dr["IsActive"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        });
                    }
                }
                // On the normal path the list is never null, and RecordCount mirrors its count.
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // The catch overwrites any code and message already copied from the procedure, so
                // a mapping error after a successful call still reports code "0", with the
                // exception text and an empty list.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<CallStatusBO>();
            }
            return responseObject;
        }

        public ResponsePriorityListBO AddUpdateGetCallWisePriorityList(PriorityListBO objPriorityListBO)
        {
            // Maintains the priority lookup list through
            // AddUpdateGetCallWiseReferancePriorityList. It uses the same save, update, remove and
            // read split, DBNull-to-zero mapping and error handling as the topic and call-status
            // methods.
            ResponsePriorityListBO responseObject = new ResponsePriorityListBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "Priority list" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objPriorityListBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objPriorityListBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objPriorityListBO.SchoolId, ParameterDirection.Input);
                // Save sends the new PriorityName and no PriorityId.
                if (objPriorityListBO.Action.ToLower() == "save")
                {
                    p.Add("@PriorityId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PriorityName", DbType.String, objPriorityListBO.PriorityName, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objPriorityListBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objPriorityListBO.Action.ToLower() == "update")
                {
                    // Update identifies the row by PriorityId and sends the new name and editor
                    // id.
                    p.Add("@PriorityId", DbType.Int32, objPriorityListBO.PriorityId, ParameterDirection.Input);
                    p.Add("@PriorityName", DbType.String, objPriorityListBO.PriorityName, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objPriorityListBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objPriorityListBO.Action.ToLower() == "remove")
                {
                    // Remove needs only PriorityId.
                    p.Add("@PriorityId", DbType.Int32, objPriorityListBO.PriorityId, ParameterDirection.Input);
                    p.Add("@PriorityName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // All other actions are reads scoped by branch and school.
                    p.Add("@PriorityId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PriorityName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetCallWiseReferancePriorityList]", ds, tables, p);
                // Code and message come from the procedure's outputs for every action, reads
                // included.
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<PriorityListBO> tlBO = new List<PriorityListBO>();
                // No table or no rows leaves tlBO empty, giving RecordCount 0 with no error.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Ids and IsActive fall back to 0 when NULL; the text columns fall back to
                        // empty strings.
                        tlBO.Add(new PriorityListBO()
                        {
                            PriorityId = dr["PriorityId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PriorityId"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            PriorityName = Convert.ToString(dr["PriorityName"]),
                            IsActive = dr["IsActive"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        });
                    }
                }
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing column, discards the rows and reports
                // ex.Message with code "0".
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<PriorityListBO>();
            }
            return responseObject;
        }

        public ResponseLeadStageBO AddUpdateGetLeageStageMaster(LeadStageBO objLeadStageBO)
        {
            // Maintains lead stages through AddUpdateGetLeadStageMaster. Only save and update are
            // write cases. There is no remove case, so any other Action, "remove" included, is
            // sent with every stage field as DBNull and takes the read path in this method.
            ResponseLeadStageBO responseObject = new ResponseLeadStageBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "Lead Stage list" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objLeadStageBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objLeadStageBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objLeadStageBO.SchoolId, ParameterDirection.Input);
                // Save is the only action that passes DisplayOrder from the caller.
                if (objLeadStageBO.Action.ToLower() == "save")
                {
                    p.Add("@StageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StageName", DbType.String, objLeadStageBO.StageName, ParameterDirection.Input);
                    p.Add("@DisplayOrder", DbType.Int32, objLeadStageBO.DisplayOrder, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objLeadStageBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objLeadStageBO.Action.ToLower() == "update")
                {
                    // Update sends DisplayOrder as DBNull even when the object carries a value, so
                    // an order set on the object is not passed on an update; only StageName and
                    // CreatedBy are.
                    p.Add("@StageId", DbType.Int32, objLeadStageBO.StageId, ParameterDirection.Input);
                    p.Add("@StageName", DbType.String, objLeadStageBO.StageName, ParameterDirection.Input);
                    p.Add("@DisplayOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objLeadStageBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Reads send no stage id, name, order or creator, only the branch and school
                    // scope.
                    p.Add("@StageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StageName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DisplayOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetLeadStageMaster]", ds, tables, p);
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<LeadStageBO> lsBO = new List<LeadStageBO>();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A NULL DisplayOrder maps to 0, as do NULL ids and audit columns.
                        lsBO.Add(new LeadStageBO()
                        {
                            StageId = dr["StageId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StageId"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            StageName = Convert.ToString(dr["StageName"]),
                            DisplayOrder = dr["DisplayOrder"] == DBNull.Value ? 0 : Convert.ToInt32(dr["DisplayOrder"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        });
                    }
                }
                // Callers always get a list, and RecordCount gives its size.
                responseObject.responseObject = lsBO;
                responseObject.RecordCount = lsBO.Count;
            }
            catch (Exception ex)
            {
                // Errors are reported with the exception text and an empty list.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<LeadStageBO>();
            }
            return responseObject;
        }

        public ResponseAssignFollowUpBO AddUpdateGetAssignEnquiryFollowup(AssignFollowUpBO objAssignFollowUpBO)
        {
            // Records, edits or lists follow-ups on a student enquiry through
            // AddUpdateGetLeadFollowup. Save and update need NextFollowupDate in dd-MM-yyyy form
            // and may carry a test date and marks; every other Action lists the follow-ups of the
            // given StudentEnquiryId. Dates go to the procedure as yyyy-MM-dd strings.
            ResponseAssignFollowUpBO responseObject = new ResponseAssignFollowUpBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign FollowUp" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objAssignFollowUpBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objAssignFollowUpBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objAssignFollowUpBO.SchoolId, ParameterDirection.Input);
                // Save sends FollowUpId as DBNull and takes the stage, enquiry and follow-up
                // details from the caller.
                if (objAssignFollowUpBO.Action.ToLower() == "save")
                {
                    p.Add("@FollowUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StageId", DbType.Int32, objAssignFollowUpBO.StageId, ParameterDirection.Input);
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    // NextFollowupDate is required on save. Null throws ArgumentNullException, and
                    // blank or wrongly formatted text throws FormatException; either reaches the
                    // catch with ex.Message. Text such as 07-11-yyyy is sent as yyyy-11-07.
                    DateTime parsedDate = DateTime.ParseExact(objAssignFollowUpBO.NextFollowupDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p.Add("@NextFollowupDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // TestMarks is sent as whatever the object holds, never as DBNull.
                    p.Add("@TestMarks", DbType.Int32, objAssignFollowUpBO.TestMarks, ParameterDirection.Input);
                    // Unlike NextFollowupDate, TestDate is optional: blank or whitespace sends
                    // DBNull.
                    if (!string.IsNullOrWhiteSpace(objAssignFollowUpBO.TestDate))
                    {
                        DateTime parsedTestDate = DateTime.ParseExact(objAssignFollowUpBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        p.Add("@TestDate", DbType.String, parsedTestDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        p.Add("@TestDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    p.Add("@Remarks", DbType.String, objAssignFollowUpBO.Remarks, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objAssignFollowUpBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAssignFollowUpBO.Action.ToLower() == "update")
                {
                    // Update sends the same fields as save, plus the caller's FollowUpId to
                    // identify the row.
                    if (!string.IsNullOrWhiteSpace(objAssignFollowUpBO.TestDate))
                    {
                        DateTime parsedTestDate = DateTime.ParseExact(objAssignFollowUpBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        p.Add("@TestDate", DbType.String, parsedTestDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        p.Add("@TestDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    p.Add("@TestMarks", DbType.Int32, objAssignFollowUpBO.TestMarks, ParameterDirection.Input);
                    p.Add("@FollowUpId", DbType.Int32, objAssignFollowUpBO.FollowUpId, ParameterDirection.Input);
                    p.Add("@StageId", DbType.Int32, objAssignFollowUpBO.StageId, ParameterDirection.Input);
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    // The same required-date rule as save applies, so an update without a valid
                    // NextFollowupDate fails.
                    DateTime parsedDate = DateTime.ParseExact(objAssignFollowUpBO.NextFollowupDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p.Add("@NextFollowupDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    p.Add("@Remarks", DbType.String, objAssignFollowUpBO.Remarks, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objAssignFollowUpBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action lists follow-ups for StudentEnquiryId. @TestDate is not
                    // added at all on this path, while the other fields are DBNull.
                    p.Add("@FollowUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@TestMarks", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    p.Add("@NextFollowupDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetLeadFollowup]", ds, tables, p);
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<AssignFollowUpBO> tlBO = new List<AssignFollowUpBO>();
                // Rows are mapped only when the first table exists and has rows; otherwise the
                // list stays empty.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // StudentEnquiryNumber is read as an integer. NULL ids, marks and creators
                        // become 0, and NULL text becomes an empty string. NextFollowupDate and
                        // TestDate are whatever Convert.ToString makes of the column value; for a
                        // date column that depends on the server culture, so they need not match
                        // the dd-MM-yyyy input form.
                        tlBO.Add(new AssignFollowUpBO()
                        {
                            FollowUpId = dr["FollowUpId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FollowUpId"]),
                            StageId = dr["StageId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StageId"]),
                            StudentEnquiryId = dr["StudentEnquiryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StudentEnquiryId"]),
                            StudentEnquiryNumber = dr["StudentEnquiryNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StudentEnquiryNumber"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            StageName = Convert.ToString(dr["StageName"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            TestMarks = dr["TestMarks"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TestMarks"]),
                            NextFollowupDate = Convert.ToString(dr["NextFollowupDate"]),
                            TestDate = Convert.ToString(dr["TestDate"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        });
                    }
                }
                // The list and its count are returned for every action, including writes.
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // Failures return code "0", the exception text and an empty list.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<AssignFollowUpBO>();
            }
            return responseObject;
        }

        public ResponseAssignFollowUpBO AddUpdateGetAssignRegistrationFollowup(AssignFollowUpBO objAssignFollowUpBO)
        {
            // Has the same save, update and list shape as AddUpdateGetAssignEnquiryFollowup, but
            // runs AddUpdateGetRegistrationLeadFollowupNew and has no test date or marks. It
            // writes only the stage, enquiry id, next follow-up date, remarks and creator.
            ResponseAssignFollowUpBO responseObject = new ResponseAssignFollowUpBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign FollowUp" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objAssignFollowUpBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objAssignFollowUpBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objAssignFollowUpBO.SchoolId, ParameterDirection.Input);
                // Save requires a parsable NextFollowupDate; a null or malformed one ends in the
                // catch with the exception text.
                if (objAssignFollowUpBO.Action.ToLower() == "save")
                {
                    p.Add("@FollowUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StageId", DbType.Int32, objAssignFollowUpBO.StageId, ParameterDirection.Input);
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    DateTime parsedDate = DateTime.ParseExact(objAssignFollowUpBO.NextFollowupDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p.Add("@NextFollowupDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    p.Add("@Remarks", DbType.String, objAssignFollowUpBO.Remarks, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objAssignFollowUpBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAssignFollowUpBO.Action.ToLower() == "update")
                {
                    // Update identifies the follow-up by FollowUpId and applies the same date rule
                    // as save.
                    p.Add("@FollowUpId", DbType.Int32, objAssignFollowUpBO.FollowUpId, ParameterDirection.Input);
                    p.Add("@StageId", DbType.Int32, objAssignFollowUpBO.StageId, ParameterDirection.Input);
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    DateTime parsedDate = DateTime.ParseExact(objAssignFollowUpBO.NextFollowupDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p.Add("@NextFollowupDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    p.Add("@Remarks", DbType.String, objAssignFollowUpBO.Remarks, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, objAssignFollowUpBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action lists follow-ups for the given StudentEnquiryId, with the
                    // write fields as DBNull.
                    p.Add("@FollowUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    p.Add("@NextFollowupDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetRegistrationLeadFollowupNew]", ds, tables, p);
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<AssignFollowUpBO> tlBO = new List<AssignFollowUpBO>();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Rows are mapped without TestMarks, TestDate or StudentEnquiryNumber, so
                        // those members keep their defaults in this method's results.
                        tlBO.Add(new AssignFollowUpBO()
                        {
                            FollowUpId = dr["FollowUpId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FollowUpId"]),
                            StageId = dr["StageId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StageId"]),
                            StudentEnquiryId = dr["StudentEnquiryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StudentEnquiryId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            StageName = Convert.ToString(dr["StageName"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            NextFollowupDate = Convert.ToString(dr["NextFollowupDate"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        });
                    }
                }
                // RecordCount is the number of mapped rows, 0 when none came back.
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // The exception text replaces any code and message already read, and the list is
                // emptied.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<AssignFollowUpBO>();
            }
            return responseObject;
        }

        public ResponseAssignFollowUpBO GetDateWiseAndStudentWiseFollowUpList(AssignFollowUpBO objAssignFollowUpBO)
        {
            // Lists follow-ups through GetDateWiseFollowUp in one of two modes chosen by Action.
            // "datewiseallstudentfollowup", in any letter case, gives every student's follow-ups
            // between FromDate and ToDate for the given CreatedBy; any other Action gives the
            // follow-ups of one StudentEnquiryId. No @IpAddress is sent. Rows add parent names,
            // contact numbers, address, gender and staff name to the follow-up fields.
            ResponseAssignFollowUpBO responseObject = new ResponseAssignFollowUpBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign FollowUp" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objAssignFollowUpBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objAssignFollowUpBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objAssignFollowUpBO.SchoolId, ParameterDirection.Input);
                // In the date mode both dates are required and reformatted to yyyy-MM-dd strings;
                // a missing or malformed date ends in the catch with the exception text.
                if (objAssignFollowUpBO.Action.ToLower() == "datewiseallstudentfollowup")
                {
                    p.Add("@StudentEnquiryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    DateTime parsedFromDate = DateTime.ParseExact(objAssignFollowUpBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime parsedToDate = DateTime.ParseExact(objAssignFollowUpBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    p.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // CreatedBy is sent as Int32 here but as a String-typed DBNull in the other
                    // mode.
                    p.Add("@CreatedBy", DbType.Int32, objAssignFollowUpBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // In student mode only StudentEnquiryId is set; the date range and creator are
                    // DBNull.
                    p.Add("@StudentEnquiryId", DbType.Int32, objAssignFollowUpBO.StudentEnquiryId, ParameterDirection.Input);
                    p.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetDateWiseFollowUp]", ds, tables, p);
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<AssignFollowUpBO> tlBO = new List<AssignFollowUpBO>();
                // Both modes share this mapping, so the procedure must return the same columns
                // either way.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The class name is read from a column named "Class", not "ClassName" as
                        // in the other follow-up methods, so the procedure's result must use that
                        // name or the row indexer throws.
                        tlBO.Add(new AssignFollowUpBO()
                        {
                            FollowUpId = dr["FollowUpId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FollowUpId"]),
                            StageId = dr["StageId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StageId"]),
                            StudentEnquiryId = dr["StudentEnquiryId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StudentEnquiryId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            ClassName = Convert.ToString(dr["Class"]),
                            StageName = Convert.ToString(dr["StageName"]),
                            BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                            SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                            NextFollowupDate = Convert.ToString(dr["NextFollowupDate"]),
                            TestDate = Convert.ToString(dr["TestDate"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"]),
                            StaffName = Convert.ToString(dr["StaffName"])
                        });
                    }
                }
                // RecordCount counts follow-up rows, so one student with four follow-ups in range
                // gives 4.
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // Failures return code "0", the exception text and an empty list.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<AssignFollowUpBO>();
            }
            return responseObject;
        }

        public ResponseAssignFollowUpBO StaffWiseFollowUpCount(AssignFollowUpBO objAssignFollowUpBO)
        {
            // Counts follow-ups per staff member over a date range through
            // DatewiseAndStaffwiseFollowUpcount. It returns one AssignFollowUpBO per result row,
            // with only SrNo, CreatedBy, StaffName and TotalFollowUp filled.
            ResponseAssignFollowUpBO responseObject = new ResponseAssignFollowUpBO();
            try
            {
                dal.CommandExecutor exec = new dal.CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign FollowUp" };
                dal.SpParameters p = new dal.SpParameters(dal.RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objAssignFollowUpBO.Action, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objAssignFollowUpBO.BranchId, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objAssignFollowUpBO.SchoolId, ParameterDirection.Input);
                // FromDate and ToDate are required for every Action because there is no branch, so
                // a null or malformed date always ends in the catch.
                DateTime parsedFromDate = DateTime.ParseExact(objAssignFollowUpBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime parsedToDate = DateTime.ParseExact(objAssignFollowUpBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                p.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                p.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // CreatedBy is passed as given; what a zero or unset value selects is decided by
                // the procedure.
                p.Add("@CreatedBy", DbType.Int32, objAssignFollowUpBO.CreatedBy, ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Like the date-wise list, this call sends no @IpAddress.
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[DatewiseAndStaffwiseFollowUpcount]", ds, tables, p);
                responseObject.responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                responseObject.responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<AssignFollowUpBO> tlBO = new List<AssignFollowUpBO>();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // TotalFollowUp is kept as text via Convert.ToString, so a count of 12
                        // arrives as "12". NULL SrNo and CreatedBy become 0.
                        tlBO.Add(new AssignFollowUpBO()
                        {
                            SrNo = dr["SrNo"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SrNo"]),
                            CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            TotalFollowUp = Convert.ToString(dr["TotalFollowUp"])
                        });
                    }
                }
                // RecordCount is the number of staff rows, not the sum of their follow-ups: three
                // staff with 4, 5 and 6 follow-ups give RecordCount 3.
                responseObject.responseObject = tlBO;
                responseObject.RecordCount = tlBO.Count;
            }
            catch (Exception ex)
            {
                // Failures return code "0", the exception text and an empty list instead of
                // partial counts.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.RecordCount = 0;
                responseObject.responseObject = new List<AssignFollowUpBO>();
            }
            return responseObject;
        }
    }

}
