/*
 * Runs SQL Server stored procedures for refer-prize winners and their distributors, staff
 * attendance and student profile columns, and wraps each outcome in a ResponseClass. Every method
 * reads the connection string from application state and fills a dal.SpParameters with its inputs
 * plus the @Rcode and @Rmessage outputs. It then runs one procedure: ExecuteDBQuery for the two
 * saves and the delete, ExecuteDataSet where rows come back and are mapped into business objects.
 * The save and assign methods first pack their input lists into DataTables sent as table-valued
 * parameters. An exception inside a method's try block is returned as code "0" with its text.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster

    {
        /// <summary>
        /// Sends a list of refer-prize winners for one exam to [Refer].[SaveReferWinnerList] in a
        /// single call, together with ExamId and CreatedBy. Each winner becomes one table row:
        /// UserId in the StudentId column, then Position, then ReferCount in the third column. The
        /// response carries only the procedure's code and message.
        /// </summary>
        public ResponseClass<ReferPrizeWinnerUser> SaveReferWinnerList(ReferPrizeWinnerUser objReferPrizeWinnerUser)
        {
            // The response is created before the try block so that the catch can still fill in a
            // code and a message after any failure.
            ResponseClass<ReferPrizeWinnerUser> responseClass = new ResponseClass<ReferPrizeWinnerUser>();
            try
            {
                DataTable dataTable = new DataTable();
                // The columns are untyped, so every value travels as a string. SQL Server matches
                // table-valued parameter columns by position, so the column order must match the
                // table type the procedure expects.
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("Position");
                dataTable.Columns.Add("PassPercentage");

                // A null referWinnerUserLists throws inside the try block and comes back as code
                // "0".
                foreach (var objReferUser in objReferPrizeWinnerUser.referWinnerUserLists)
                {
                    // Values map to columns by position, not by name. Reordering the arguments or
                    // the columns changes which value lands in which column.
                    dataTable.Rows.Add(
                        objReferUser.UserId,
                                objReferUser.Position,
                                        objReferUser.ReferCount
                    );
                }

                Hashtable param = new Hashtable();
                // Reads the connection string from the "Setting" hashtable in application state.
                // Outside a web request, HttpContext.Current is null and the call fails into the
                // catch block.
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // A new executor is built on each call, and nothing from it is kept between calls.
                dal.CommandExecutor objExecutor = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Refer Exam List" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // AddSQL is used here because a table-valued parameter needs SqlDbType.Structured,
                // which has no DbType equivalent. An empty winner list still sends a table with
                // the three columns and no rows.
                spParameters.AddSQL("@TVP", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                spParameters.Add("@ExamId", DbType.Int32, objReferPrizeWinnerUser.ExamId);
                spParameters.Add("@CreatedBy", DbType.Int32, objReferPrizeWinnerUser.CreatedBy);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading any result set, so the two
                // output parameters are the only information that comes back.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Refer].[SaveReferWinnerList]", spParameters);
                // The output values are read only after the command has run. Convert.ToString
                // turns a database null into an empty string rather than null.
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                // The Int16 output becomes text, so a return code of 1 reaches the caller as "1".
                responseClass.responseCode = code;

                // The save returns no rows, so callers always get an empty list with recordCount
                // 0.
                List<ReferPrizeWinnerUser> result = new List<ReferPrizeWinnerUser>();

                responseClass.responseCode = code;
                responseClass.recordCount = 0;
                responseClass.responseObject = result;
                responseClass.responseMessage = message;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Code "0" is shared by procedure failures and caught exceptions. The message is
                // the only way to tell them apart.
                responseClass.responseCode = "0";
                // The exception text goes to the caller unchanged as responseMessage. recordCount
                // and responseObject are not set on this path.
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }
        /// <summary>
        /// Reads winner rows for prize distribution from
        /// [Refer].[GetReferWinnersForPrizeDistribution], with Action as the only input. Each row
        /// of the first result set becomes one ReferPrizeDistributionStd that carries exam,
        /// student, prize, branch and contact details and a distributor-assigned flag. The three
        /// date columns are reformatted as day, short month name and four-digit year, so under an
        /// English culture a resultDate of 5 March 2024 comes back as "05-Mar-2024". A value that
        /// is null or does not parse is returned as null.
        /// </summary>
        public ResponseClass<ReferPrizeDistributionStd> GetUserForReferPrizeDistribution(ReferPrizeDistributionStd objReferPrizeDistributionStd)
        {
            ResponseClass<ReferPrizeDistributionStd> responseClass = new ResponseClass<ReferPrizeDistributionStd>();
            try
            {

                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                dal.CommandExecutor objExecutor = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Refer Winners List" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is passed through as given. Which rows come back is decided by the
                // procedure.
                spParameters.Add("@Action", DbType.String, objReferPrizeDistributionStd.Action);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds with the procedure's result sets, and the output
                // parameters are read only after it returns. Only Tables[0] is used below.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferWinnersForPrizeDistribution]", ds, tableNames, spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;

                List<ReferPrizeDistributionStd> result = new List<ReferPrizeDistributionStd>();
                // If the procedure returns no result set, responseObject is null rather than an
                // empty list, so callers must handle both cases.
                if (ds.Tables.Count > 0)
                {
                    // If the first table exists but has no rows, control still reaches the
                    // assignments after this block. The caller then gets an empty list,
                    // recordCount 0 and the procedure's own code.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 and Convert.ToBoolean throw on a database null in
                            // these columns. One such row makes the whole call return code "0"
                            // with no rows.
                            result.Add(new ReferPrizeDistributionStd
                            {
                                resultId = Convert.ToInt32(dr["resultId"]),
                                examId = Convert.ToInt32(dr["examId"]),
                                position = Convert.ToString(dr["position"]),
                                userId = Convert.ToInt32(dr["UserId"]),
                                prizeId = Convert.ToInt32(dr["prizeId"]),
                                itemId = Convert.ToInt32(dr["itemId"]),
                                examName = Convert.ToString(dr["examName"]),
                                ExamType = Convert.ToString(dr["ExamType"]),
                                ExamYear = Convert.ToString(dr["ExamYear"]),
                                resultDate = dr["resultDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["resultDate"]), out DateTime d) ? d.ToString("dd-MMM-yyyy") : null,
                                examstartDate = dr["FromDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["FromDate"]), out DateTime e) ? e.ToString("dd-MMM-yyyy") : null,
                                examendDate = dr["ToDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["ToDate"]), out DateTime f) ? f.ToString("dd-MMM-yyyy") : null,
                                ReferCount = Convert.ToInt32(dr["ReferCount"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                className = Convert.ToString(dr["className"]),
                                sectionName = Convert.ToString(dr["sectionName"]),
                                BranchName = Convert.ToString(dr["branchName"]),
                                itemName = Convert.ToString(dr["itemName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                contact = Convert.ToString(dr["Contact"]),
                                IsDistributorAssign = Convert.ToBoolean(dr["IsDistributorAssign"]),

                            });
                        }

                    }
                    responseClass.responseCode = code;
                    responseClass.responseMessage = message;
                    // Here recordCount equals the number of rows read, unlike the attendance and
                    // profile methods, which always report 0.
                    responseClass.recordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = result;
                }
                else
                {
                    responseClass.responseObject = null;
                    responseClass.responseCode = code;
                    responseClass.recordCount = 0;
                    responseClass.responseMessage = message;
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }
        /// <summary>
        /// Runs [Refer].[AssignReferPrizeDistributortoUser] with an Action, an optional
        /// distribution date, a distributor, remarks and a table of prize assignments, then maps
        /// the first result set back. Each AssignReferPrizesToUser becomes a row of PrizeId,
        /// ResultId, UserId and ItemId. The returned rows carry the same winner fields as
        /// GetUserForReferPrizeDistribution, and add distributor contact, branch, remarks, address,
        /// distribution date and assignment id.
        /// </summary>
        public ResponseClass<ReferPrizeDistributionStd> AssignReferPrizeDistributorToUser(ReferMasterBO objReferMasterBO)
        {
            ResponseClass<ReferPrizeDistributionStd> responseClass = new ResponseClass<ReferPrizeDistributionStd>();
            // This table is filled before the try block. A request with no prize list, such as
            // "getassigned", sends it with no rows.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("PrizeId");
            dataTable.Columns.Add("ResultId");
            dataTable.Columns.Add("StudentId");
            dataTable.Columns.Add("ItemId");

            // This loop runs before the try block. An exception here, such as one from a null
            // element in the list, reaches the caller instead of coming back as code "0".
            foreach (var objUserDetail in objReferMasterBO.AssignReferPrizesToUser ?? new List<AssignReferPrizesToUser>())
            {
                // Rows.Add takes values by position, so these four values must stay in the same
                // order as the PrizeId, ResultId, StudentId, ItemId columns above.
                dataTable.Rows.Add(
                        objUserDetail.PrizeId,
                        objUserDetail.ResultId,
                        objUserDetail.UserId,
                        objUserDetail.ItemId
                    );
            }
            try
            {
                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                dal.CommandExecutor objExecutor = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Refer Winners List" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is sent as given. The branch below also uses it to decide what goes as
                // distributor and remarks.
                spParameters.Add("@Action", DbType.String, objReferMasterBO.Action);
                // An empty or null date is sent as database null, not as an empty string.
                if (!String.IsNullOrEmpty(objReferMasterBO.DistributionDate))
                {
                    // The input must be exactly day-month-year with dashes, such as "05-03-2024".
                    // It is re-sent as "2024-03-05". Any other shape makes ParseExact throw, and
                    // the call returns code "0".
                    spParameters.Add("@DistributionDate", DbType.String, DateTime.ParseExact(objReferMasterBO.DistributionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"));
                }
                else
                {
                    spParameters.Add("@DistributionDate", DbType.String, DBNull.Value);
                }
                // This is an exact, case-sensitive match. Any other Action value, including a
                // differently cased "getassigned", takes the branch that sends the distributor and
                // remarks.
                if (objReferMasterBO.Action == "getassigned")
                {
                    // For "getassigned" the distributor and remarks go as database null. The
                    // table-valued parameter is still passed in both branches, possibly with no
                    // rows.
                    spParameters.Add("@DistributorId", DbType.String, DBNull.Value);
                    spParameters.Add("@Remarks", DbType.String, DBNull.Value);
                    spParameters.AddSQL("@tvp", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                }
                else
                {
                    // Outside "getassigned", DistributionId and Remarks are sent exactly as given,
                    // with no check for empty values.
                    spParameters.Add("@DistributorId", DbType.String, objReferMasterBO.DistributionId);
                    spParameters.Add("@Remarks", DbType.String, objReferMasterBO.Remarks);
                    spParameters.AddSQL("@tvp", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the first returned table is mapped, and it must contain every column read
                // below.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[AssignReferPrizeDistributortoUser]", ds, tableNames, spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;

                List<ReferPrizeDistributionStd> result = new List<ReferPrizeDistributionStd>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each column named in the initializer must exist in the returned table. A
                        // missing column makes the DataRow indexer throw, and the whole call
                        // returns code "0". BranchId and AssignId also go through Convert.ToInt32,
                        // so a null in either fails the call the same way.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each date is formatted only if it is not null and parses. Otherwise
                            // it stays null. The "MMM" month name follows the current thread
                            // culture.
                            result.Add(new ReferPrizeDistributionStd
                            {
                                DistributionDate = Convert.ToString(dr["DistributionDate"]),
                                ContactPerson = Convert.ToString(dr["ContactPerson"]),
                                Name = Convert.ToString(dr["Name"]),
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                                Location = Convert.ToString(dr["Location"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                remarks = Convert.ToString(dr["Remarks"]),
                                assigned = Convert.ToInt32(dr["AssignId"]),
                                resultId = Convert.ToInt32(dr["resultId"]),
                                examId = Convert.ToInt32(dr["examId"]),
                                position = Convert.ToString(dr["position"]),
                                userId = Convert.ToInt32(dr["UserId"]),
                                prizeId = Convert.ToInt32(dr["prizeId"]),
                                itemId = Convert.ToInt32(dr["itemId"]),
                                examName = Convert.ToString(dr["examName"]),
                                ExamType = Convert.ToString(dr["ExamType"]),
                                ExamYear = Convert.ToString(dr["ExamYear"]),
                                resultDate = dr["resultDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["resultDate"]), out DateTime d) ? d.ToString("dd-MMM-yyyy") : null,
                                examstartDate = dr["FromDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["FromDate"]), out DateTime e) ? e.ToString("dd-MMM-yyyy") : null,
                                examendDate = dr["ToDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["ToDate"]), out DateTime f) ? f.ToString("dd-MMM-yyyy") : null,
                                ReferCount = Convert.ToInt32(dr["ReferCount"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                className = Convert.ToString(dr["className"]),
                                sectionName = Convert.ToString(dr["sectionName"]),
                                address = Convert.ToString(dr["pd_Address"]),
                                itemName = Convert.ToString(dr["itemName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                contact = Convert.ToString(dr["Contact"]),
                            });
                        }

                    }
                    responseClass.responseCode = code;
                    responseClass.responseMessage = message;
                    // recordCount is the row count of the first table. For example, four returned
                    // assignments give 4.
                    responseClass.recordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = result;
                }
                else
                {
                    // When no result set comes back at all, responseObject is null, while the code
                    // and message still come from the procedure.
                    responseClass.responseObject = null;
                    responseClass.responseCode = code;
                    responseClass.recordCount = 0;
                    responseClass.responseMessage = message;
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }
        /// <summary>
        /// Calls [Refer].[DeleteAssignedPrizeDistributorToUsers] with an Action and an id. On
        /// success it returns only the procedure's code and message, along with an empty list.
        /// </summary>
        public ResponseClass<ReferMasterBO> DeleteAssignedReferPrizeDistributorOfUser(ReferMasterBO objReferMasterBO)
        {
            ResponseClass<ReferMasterBO> responseClass = new ResponseClass<ReferMasterBO>();
            try
            {

                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                dal.CommandExecutor objExecutor = new dal.CommandExecutor(connectionString, true);

                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objReferMasterBO.Action);
                // The distributor id is sent as the @Id string.
                spParameters.Add("@Id", DbType.String, objReferMasterBO.DistributionId);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No rows are read, so the output parameters are the only result of this call.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Refer].[DeleteAssignedPrizeDistributorToUsers]", spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;

                List<ReferMasterBO> result = new List<ReferMasterBO>();

                responseClass.responseCode = code;
                responseClass.responseMessage = message;
                responseClass.recordCount = 0;
                // Whether anything was deleted can be told only from the code and the message. The
                // list and the count carry no information.
                responseClass.responseObject = result;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }
        /// <summary>
        /// Reads one staff member's attendance for a branch, over an optional date range, from
        /// [dbo].[GetStaffAttendanceNewByStaffIdForApp]. The first result set gives present, absent
        /// and leave totals, and the second gives one row per attendance entry with status, value
        /// and upload date. Both lists are wrapped into a single StaffAttendanceStatusBO in the
        /// response.
        /// </summary>
        public ResponseClass<StaffAttendanceStatusBO> GetStaffAttendanceStatusByIdForApp(StaffAttendanceStatusBO objStaffAttendanceStatusBO)
        {
            ResponseClass<StaffAttendanceStatusBO> responseClass = new ResponseClass<StaffAttendanceStatusBO>();
            try
            {
                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor objExecutor = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // The code below reads Tables[0] as the counts and Tables[1] as the entries, in
                // the same order as these names.
                string[] tableNames = { "Attendance Count List", "Staff Attendance List" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objStaffAttendanceStatusBO.Action);
                spParameters.Add("@StaffId", DbType.Int32, objStaffAttendanceStatusBO.StaffId);
                spParameters.Add("@BranchId", DbType.Int32, objStaffAttendanceStatusBO.BranchId);
                // A supplied date goes as a yyyy-MM-dd string, while an empty one goes as a null
                // typed Date. The procedure receives different parameter types depending on the
                // input.
                if (!string.IsNullOrEmpty(objStaffAttendanceStatusBO.FromDate))
                {
                    // For example, "31-12-2023" is sent as "2023-12-31". Inputs such as
                    // "2023-12-31" or "31/12/2023" make ParseExact throw, and the call returns
                    // code "0".
                    spParameters.Add("@FromDate", DbType.String, DateTime.ParseExact(objStaffAttendanceStatusBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"));
                }
                else
                {
                    spParameters.Add("@FromDate", DbType.Date, DBNull.Value);
                }
                if (!string.IsNullOrEmpty(objStaffAttendanceStatusBO.ToDate))
                {
                    // ToDate is parsed the same way and independently of FromDate. The two are not
                    // compared, so the procedure receives them exactly as given.
                    spParameters.Add("@ToDate", DbType.String, DateTime.ParseExact(objStaffAttendanceStatusBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"));
                }
                else
                {
                    spParameters.Add("@ToDate", DbType.Date, DBNull.Value);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffAttendanceNewByStaffIdForApp]", ds, tableNames, spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;

                List<StaffAttendanceStatusBO> result = new List<StaffAttendanceStatusBO>();
                List<StaffAttendanceStatusList> objStuAttendanceList = new List<StaffAttendanceStatusList>();
                List<StaffAttendanceCountList> objstudentAttendanceCountList = new List<StaffAttendanceCountList>();
                // The DataSet is created above, so this check never fails. The code needs at least
                // two result sets. If fewer come back, indexing Tables[1] throws and the call
                // returns code "0".
                if (ds != null)
                {
                    // An empty first table leaves the count list empty. All three total columns go
                    // through Convert.ToInt32, so a null total makes the call return code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only the first row is expected to hold the totals, but every row
                            // returned is added.
                            objstudentAttendanceCountList.Add(new StaffAttendanceCountList
                            {
                                TotalPresent = Convert.ToInt32(dr["TotalPresent"]),
                                TotalAbsent = Convert.ToInt32(dr["TotalAbsent"]),
                                TotalLeave = Convert.ToInt32(dr["TotalLeave"]),

                            });

                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // UploadDate is copied with Convert.ToString, so a date column here
                            // comes back in the current thread culture's format, not the
                            // dd-MMM-yyyy format that the refer methods use.
                            objStuAttendanceList.Add(new StaffAttendanceStatusList
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                Attendance = Convert.ToString(dr["Attendance"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                    }
                    // The result always holds exactly one element. Its two lists are empty when
                    // the procedure returns no rows.
                    result.Add(new StaffAttendanceStatusBO
                    {
                        StaffAttendanceStatusList = objStuAttendanceList,
                        StaffAttendanceCountList = objstudentAttendanceCountList,

                    });

                    responseClass.responseCode = code;
                    responseClass.responseMessage = message;
                    // recordCount stays 0 even when rows were read, so callers must count the
                    // inner lists.
                    responseClass.recordCount = 0;
                    responseClass.responseObject = result;
                }
                else
                {
                    responseClass.responseCode = code;
                    responseClass.recordCount = 0;
                    responseClass.responseObject = result;
                    responseClass.responseMessage = message;
                }
            }

            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }
        /// <summary>
        /// Reads a school's student profiles from [dbo].[GetStudentProfileColumns], with Action,
        /// StudentId sent as a string and SchoolId sent as an integer. Each row of the second
        /// result set becomes one StudentProfileDTO with name, image path and an image-change flag.
        /// The first result set, a list of Id, Attribute and value entries, is attached to every
        /// student returned.
        /// </summary>
        public ResponseClass<StudentProfileDTO> GetStudentProfileBySchoolId(StudentProfileDTO objStudentProfileDTO)
        {
            ResponseClass<StudentProfileDTO> responseClass = new ResponseClass<StudentProfileDTO>();
            try
            {
                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor objExecutor = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Profile Columns", "Student Profile List" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objStudentProfileDTO.Action);
                spParameters.Add("@StudentId", DbType.String, objStudentProfileDTO.StudentId);
                spParameters.Add("@SchoolId", DbType.Int32, objStudentProfileDTO.SchoolId);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentProfileColumns]", ds, tableNames, spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;

                List<StudentProfileFieldsList> objStuProfileFieldsList = new List<StudentProfileFieldsList>();
                List<StudentProfileDTO> result = new List<StudentProfileDTO>();
                if (ds != null)
                {
                    // The first result set holds the school's profile fields and the second holds
                    // the students. Both must be returned, in that order.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id is kept as a string here, while GetAssignedProfileColumns reads
                            // its Id as an integer.
                            objStuProfileFieldsList.Add(new StudentProfileFieldsList
                            {
                                Id = Convert.ToString(dr["Id"]),
                                Attribute = Convert.ToString(dr["Attribute"]),
                                value = Convert.ToString(dr["value"]),
                            });
                        }
                    }

                    // If the second table has no rows, result stays empty and the field list read
                    // from the first table is dropped.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Every student in the result shares the same field list instance.
                            // Changing it for one student changes it for all.
                            result.Add(new StudentProfileDTO
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentImage = Convert.ToString(dr["ImagePath"]),
                                IsChangeImage = Convert.ToBoolean(dr["ChangeStudentImage"]),
                                studentProfileFieldsList = objStuProfileFieldsList
                            });
                        }
                    }

                    responseClass.responseCode = code;
                    responseClass.responseMessage = message;
                    // recordCount stays 0 however many students are returned. Callers must count
                    // responseObject.
                    responseClass.recordCount = 0;
                    responseClass.responseObject = result;
                }
                else
                {
                    responseClass.responseCode = code;
                    responseClass.recordCount = 0;
                    responseClass.responseObject = result;
                    responseClass.responseMessage = message;
                }
            }

            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }
        /// <summary>
        /// Reads one school's profile columns from [dbo].[GetAssignedStudentProfileColumns]. Each
        /// row holds an Id, a FieldName and an IsAssign flag, and the rows are returned as a flat
        /// list.
        /// </summary>
        public ResponseClass<StudentAssignProfileFieldsList> GetAssignedProfileColumns(StudentAssignProfileFieldsList objAssignProfileFieldsList)
        {
            ResponseClass<StudentAssignProfileFieldsList> responseClass = new ResponseClass<StudentAssignProfileFieldsList>();
            try
            {
                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor objExecutor = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Profile Columns" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAssignProfileFieldsList.Action);
                spParameters.Add("@SchoolId", DbType.Int32, objAssignProfileFieldsList.SchoolId);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only one table name is given, and only the first result set is read below.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignedStudentProfileColumns]", ds, tableNames, spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;

                List<StudentAssignProfileFieldsList> objStuAssignProfileFieldsList = new List<StudentAssignProfileFieldsList>();
                if (ds != null)
                {
                    // Unlike the refer methods, this one does not check Tables.Count first. A call
                    // that returns no result set throws on Tables[0] and comes back as code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // IsAssign goes through Convert.ToInt16. Values such as 0 or 1 pass
                            // through unchanged, but a value such as 40000 overflows and the call
                            // returns code "0".
                            objStuAssignProfileFieldsList.Add(new StudentAssignProfileFieldsList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                FieldName = Convert.ToString(dr["FieldName"]),
                                IsAssign = Convert.ToInt16(dr["IsAssign"]),
                            });

                        }
                    }

                    responseClass.responseCode = code;
                    responseClass.responseMessage = message;
                    responseClass.recordCount = 0;
                    // An empty list, never null, is returned when the school has no columns.
                    responseClass.responseObject = objStuAssignProfileFieldsList;
                }
                else
                {
                    responseClass.responseCode = code;
                    responseClass.recordCount = 0;
                    responseClass.responseObject = objStuAssignProfileFieldsList;
                    responseClass.responseMessage = message;
                }
            }

            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }

        public ResponseClass<AssignProfileFieldsListDTO> SaveAssignedProfileColumns(AssignProfileFieldsListDTO objAssignedProfileColumns)
        {
            ResponseClass<AssignProfileFieldsListDTO> responseClass = new ResponseClass<AssignProfileFieldsListDTO>();
            try
            {

                DataTable dtProfileDetail = new DataTable();
                // The order FieldId, FieldName, Priority must match the procedure's table type,
                // because values map by position.
                dtProfileDetail.Columns.Add("FieldId");
                dtProfileDetail.Columns.Add("FieldName");
                dtProfileDetail.Columns.Add("Priority");

                // A null assignProfileFieldsList throws here and comes back as code "0".
                foreach (var objFieldDetail in objAssignedProfileColumns.assignProfileFieldsList)
                {
                    dtProfileDetail.Rows.Add(
                            objFieldDetail.FieldId,
                            objFieldDetail.FieldName,
                            objFieldDetail.Priority
                        );
                }

                Hashtable param = new Hashtable();
                var connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                dal.CommandExecutor objExecutor = new dal.CommandExecutor(connectionString, true);
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@SchoolId", DbType.Int32, objAssignedProfileColumns.SchoolId);
                // The list goes as SqlDbType.Structured. An empty list sends a table with no rows.
                spParameters.AddSQL("@FieldList", SqlDbType.Structured, dtProfileDetail, ParameterDirection.Input);
                // AppAccessId is sent as Int64, unlike the Int32 ids used by the other methods in
                // this class.
                spParameters.Add("@AppAccessId", DbType.Int64, objAssignedProfileColumns.AppAccessId);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress());
                // The save runs without reading rows back, so only the code and the message report
                // its outcome.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AssignStudentProfileColumns]", spParameters);
                var code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseClass.responseMessage = message;
                responseClass.responseCode = code;



                List<AssignProfileFieldsListDTO> result = new List<AssignProfileFieldsListDTO>();
                // Only code "1" counts as success. Any other code is reported as "0" with a fixed
                // message, and the procedure's own message is dropped.
                if (responseClass.responseCode == "1")
                {
                    responseClass.responseCode = code;
                    responseClass.recordCount = 0;
                    responseClass.responseObject = result;
                    responseClass.responseMessage = message;
                }
                else
                {
                    responseClass.responseObject = result;
                    // A null @Rcode becomes an empty string above and also lands here, as do codes
                    // such as "2" or "-1".
                    responseClass.responseCode = "0";
                    responseClass.recordCount = 0;
                    // A failed save also returns this text, whatever the procedure reported.
                    responseClass.responseMessage = "No Record Found!!!";
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }
            return responseClass;
        }

    }
}
