/*
 * Runs one of six SQL Server stored procedures through the dal CommandExecutor and turns the first
 * result table into a ResponseGetBranchDetailsBO. Every method takes the same path. It reads the
 * connection string from the application's "Setting" Hashtable and adds inputs from the request
 * GetBranchDetailsBO, plus the @Rcode and @Rmessage output parameters. It then runs the procedure,
 * maps each row into a GetBranchDetailsList, and wraps the list in a single GetBranchDetailsBO
 * that repeats the request's BranchId. The methods differ only in the procedure, the inputs sent
 * and the columns read. No method reads or writes instance state, so all state lives in locals for
 * the length of one call.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Methods reach the database only through objects they create per call, so the one instance
    /// handed out by _getInstance can serve every caller.
    /// </summary>
    public class GetBranchDetails
    {
        /// <summary>
        /// Shared by every caller through _getInstance.
        /// </summary>
        static GetBranchDetails getBranchDetails;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static GetBranchDetails _getInstance
        {

            get
            {
                if (getBranchDetails == null)
                {
                    getBranchDetails = new GetBranchDetails();
                }
                return getBranchDetails;

            }
        }
        /// <summary>
        /// The methods below build their rows in a local list of their own, so they leave this
        /// property unset.
        /// </summary>
        public List<GetBranchDetailsList> objGetBranchDetailsList { get; set; }
        /// <summary>
        /// Fetches branch rows for the request's BranchId and maps ten columns per row, from
        /// BranchMasterId through Session. For example, if the procedure returns two rows,
        /// RecordCount is 2. In that case responseObject holds one GetBranchDetailsBO whose
        /// getBranchDetailsList has two entries, in the order the procedure returned them.
        /// </summary>
        public ResponseGetBranchDetailsBO GetAllBranchDetails(GetBranchDetailsBO objGetBranchDetailsBO)
        {
            ResponseGetBranchDetailsBO objResponseGetBranchDetailsBO = new ResponseGetBranchDetailsBO();
            try
            {
                // Both casts must succeed: Application["Setting"] has to be a Hashtable and its
                // "ConnectionString" entry a string, or an InvalidCastException goes to the catch
                // below. Outside an HTTP request HttpContext.Current is null, which also ends in
                // the catch.
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                // BranchId is passed to the procedure as Int32 exactly as the request holds it; no
                // range or existence check happens here.
                spParametersSP.Add("@BranchId", DbType.Int32, objGetBranchDetailsBO.BranchId, ParameterDirection.Input);

                // The output parameters are registered with placeholder values; their real values
                // exist only after ExecuteDataSet runs, which is why they are read afterwards and
                // not before.
                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetAllBranchDetails", dsPurchaseSP, strArrTableNames, spParametersSP);
                // Convert.ToString turns the output values into strings, so a code of 1 becomes
                // "1" and a null value becomes an empty string.
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetBranchDetailsList> objGetBranchDetailsList = new List<GetBranchDetailsList>();

                if (dsPurchaseSP != null)
                {
                    // Only the first table of the data set is used. If the procedure returns no
                    // result set, indexing Tables[0] throws and the catch reports the error with
                    // code "0".
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetBranchDetailsBO> _GetBranchDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // A DBNull BranchMasterId makes Convert.ToInt32 throw, which aborts
                            // the whole call through the catch. A DBNull in any text column just
                            // becomes an empty string through Convert.ToString.
                            objGetBranchDetailsList.Add(new GetBranchDetailsList()
                            {

                                BranchMasterId = Convert.ToInt32(row["BranchMasterId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                AffiliationNo = Convert.ToString(row["AffiliationNo"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                Session = Convert.ToString(row["Session"]),
                            });
                        }
                        // The wrapper list always has exactly one element, carrying the request's
                        // BranchId rather than any value taken from the rows.
                        _GetBranchDetailsBO = new List<GetBranchDetailsBO>();
                        _GetBranchDetailsBO.Add(new GetBranchDetailsBO()
                        {
                            BranchId = objGetBranchDetailsBO.BranchId,
                            getBranchDetailsList = objGetBranchDetailsList
                        });
                        // These four fields are set only after every row has converted, so a
                        // failing row leaves the response without partial data. The procedure's
                        // own code and message are passed through unchanged.
                        objResponseGetBranchDetailsBO.responseCode = responseCode;
                        objResponseGetBranchDetailsBO.responseMessage = responseMessage;
                        objResponseGetBranchDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetBranchDetailsBO.responseObject = _GetBranchDetailsBO;

                    }
                    else
                    {
                        // An empty result replaces the procedure's message with this fixed text
                        // and forces code "0"; responseObject stays as the response was
                        // constructed.
                        objResponseGetBranchDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetBranchDetailsBO.RecordCount = 0;
                        objResponseGetBranchDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the try also yields code "0", the same as an empty result, so
                // callers can tell the two apart only by the message. RecordCount and
                // responseObject keep their constructed values, because the exception always comes
                // before they are assigned.
                objResponseGetBranchDetailsBO.responseCode = "0";
                objResponseGetBranchDetailsBO.responseMessage = ex.Message;
            }
            // Errors raised inside the try do not propagate; the caller receives this response
            // object in every such case.
            return objResponseGetBranchDetailsBO;
        }
        /// <summary>
        /// Sends BranchId with a Fromdate/Todate range and reads only the Date column of each row;
        /// every other GetBranchDetailsList field keeps its default.
        /// </summary>
        public ResponseGetBranchDetailsBO Getlistlessonplanner(GetBranchDetailsBO objGetBranchDetailsBO)
        {
            ResponseGetBranchDetailsBO objResponseGetBranchDetailsBO = new ResponseGetBranchDetailsBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@BranchId", DbType.Int32, objGetBranchDetailsBO.BranchId, ParameterDirection.Input);
                // Fromdate and Todate go to the procedure as strings and are not parsed here, so
                // their format is whatever the caller supplied and the procedure must accept it.
                spParametersSP.Add("@Fromdate", DbType.String, objGetBranchDetailsBO.Fromdate, ParameterDirection.Input);
                spParametersSP.Add("@Todate", DbType.String, objGetBranchDetailsBO.Todate, ParameterDirection.Input);
                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Same executor call as the other methods but with a different procedure; the
                // output parameters and the response shape are unchanged.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[Getstudentlist13june2023]", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetBranchDetailsList> objGetBranchDetailsList = new List<GetBranchDetailsList>();

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetBranchDetailsBO> _GetBranchDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // Date is read as text through Convert.ToString. If the column holds a
                            // date value, its text follows the current thread's culture, and a
                            // DBNull gives an empty string.
                            objGetBranchDetailsList.Add(new GetBranchDetailsList()
                            {

                                Date = Convert.ToString(row["Date"])

                            });
                        }
                        _GetBranchDetailsBO = new List<GetBranchDetailsBO>();
                        _GetBranchDetailsBO.Add(new GetBranchDetailsBO()
                        {
                            BranchId = objGetBranchDetailsBO.BranchId,
                            getBranchDetailsList = objGetBranchDetailsList
                        });
                        objResponseGetBranchDetailsBO.responseCode = responseCode;
                        objResponseGetBranchDetailsBO.responseMessage = responseMessage;
                        // RecordCount is the number of result rows, which here equals the number
                        // of dates returned.
                        objResponseGetBranchDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetBranchDetailsBO.responseObject = _GetBranchDetailsBO;

                    }
                    else
                    {
                        objResponseGetBranchDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetBranchDetailsBO.RecordCount = 0;
                        objResponseGetBranchDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseGetBranchDetailsBO.responseCode = "0";
                objResponseGetBranchDetailsBO.responseMessage = ex.Message;
            }
            return objResponseGetBranchDetailsBO;
        }


        /// <summary>
        /// Sends BranchId, WeekId and StaffCategoryId, and reads Date, Day_Status and Remarks for
        /// each row.
        /// </summary>
        public ResponseGetBranchDetailsBO GetDatelistForlessonplanner(GetBranchDetailsBO objGetBranchDetailsBO)
        {
            ResponseGetBranchDetailsBO objResponseGetBranchDetailsBO = new ResponseGetBranchDetailsBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@BranchId", DbType.Int32, objGetBranchDetailsBO.BranchId, ParameterDirection.Input);
                spParametersSP.Add("@WeekId", DbType.Int32, objGetBranchDetailsBO.WeekId, ParameterDirection.Input);
                // StaffCategoryId is sent with DbType.String, unlike the Int32 ids around it, so
                // the procedure receives it as text.
                spParametersSP.Add("@StaffCategoryId", DbType.String, objGetBranchDetailsBO.StaffCategoryId, ParameterDirection.Input);
                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetDatelistwithDaystaus]", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetBranchDetailsList> objGetBranchDetailsList = new List<GetBranchDetailsList>();

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetBranchDetailsBO> _GetBranchDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // All three columns go through Convert.ToString, so no conversion in
                            // this method throws on DBNull. A column missing from the result still
                            // throws from the row indexer and reaches the catch.
                            objGetBranchDetailsList.Add(new GetBranchDetailsList()
                            {
                                Date = Convert.ToString(row["Date"]),
                                Day_Status = Convert.ToString(row["Day_Status"]),
                                Remarks = Convert.ToString(row["Remarks"])
                            });
                        }
                        _GetBranchDetailsBO = new List<GetBranchDetailsBO>();
                        _GetBranchDetailsBO.Add(new GetBranchDetailsBO()
                        {
                            BranchId = objGetBranchDetailsBO.BranchId,
                            getBranchDetailsList = objGetBranchDetailsList
                        });
                        objResponseGetBranchDetailsBO.responseCode = responseCode;
                        objResponseGetBranchDetailsBO.responseMessage = responseMessage;
                        objResponseGetBranchDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetBranchDetailsBO.responseObject = _GetBranchDetailsBO;

                    }
                    else
                    {
                        objResponseGetBranchDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetBranchDetailsBO.RecordCount = 0;
                        objResponseGetBranchDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseGetBranchDetailsBO.responseCode = "0";
                objResponseGetBranchDetailsBO.responseMessage = ex.Message;
            }
            return objResponseGetBranchDetailsBO;
        }

        /// <summary>
        /// Sends the teacher, subject, section, class and branch ids with a Fromdate/Todate range,
        /// and reads seven lesson columns per row. Its inputs and columns match
        /// GetLessonPlannerDetails; only the procedure differs.
        /// </summary>
        public ResponseGetBranchDetailsBO Getlistlessonplannerold(GetBranchDetailsBO objGetBranchDetailsBO)
        {
            ResponseGetBranchDetailsBO objResponseGetBranchDetailsBO = new ResponseGetBranchDetailsBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@TeacherId", DbType.Int32, objGetBranchDetailsBO.TeacherId, ParameterDirection.Input);
                spParametersSP.Add("@SubjectId", DbType.Int32, objGetBranchDetailsBO.SubjectId, ParameterDirection.Input);
                spParametersSP.Add("@SectionId", DbType.Int32, objGetBranchDetailsBO.SectionId, ParameterDirection.Input);
                spParametersSP.Add("@ClassId", DbType.Int32, objGetBranchDetailsBO.ClassId, ParameterDirection.Input);
                spParametersSP.Add("@BranchId", DbType.Int32, objGetBranchDetailsBO.BranchId, ParameterDirection.Input);
                spParametersSP.Add("@Fromdate", DbType.String, objGetBranchDetailsBO.Fromdate, ParameterDirection.Input);
                spParametersSP.Add("@Todate", DbType.String, objGetBranchDetailsBO.Todate, ParameterDirection.Input);
                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The rows arrive already selected by the procedure; this method does no filtering
                // or sorting of its own.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[Getstudentlist13june2023new]", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetBranchDetailsList> objGetBranchDetailsList = new List<GetBranchDetailsList>();

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetBranchDetailsBO> _GetBranchDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // LessonMasterId, Id and TeacherId are converted with Convert.ToInt32,
                            // so a DBNull in any of them throws and the call returns code "0" with
                            // the exception message.
                            objGetBranchDetailsList.Add(new GetBranchDetailsList()
                            {
                                LessonMasterId = Convert.ToInt32(row["LessonMasterId"]),
                                Id = Convert.ToInt32(row["Id"]),
                                Date = Convert.ToString(row["Date"]),
                                TeacherId = Convert.ToInt32(row["TeacherId"]),
                                Description = Convert.ToString(row["Description"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                ChapterName = Convert.ToString(row["ChapterName"])
                            });
                        }
                        // The BranchId placed on the wrapper comes from the request, even though
                        // each row carries its own TeacherId.
                        _GetBranchDetailsBO = new List<GetBranchDetailsBO>();
                        _GetBranchDetailsBO.Add(new GetBranchDetailsBO()
                        {
                            BranchId = objGetBranchDetailsBO.BranchId,
                            getBranchDetailsList = objGetBranchDetailsList
                        });
                        objResponseGetBranchDetailsBO.responseCode = responseCode;
                        objResponseGetBranchDetailsBO.responseMessage = responseMessage;
                        objResponseGetBranchDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetBranchDetailsBO.responseObject = _GetBranchDetailsBO;

                    }
                    else
                    {
                        objResponseGetBranchDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetBranchDetailsBO.RecordCount = 0;
                        objResponseGetBranchDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseGetBranchDetailsBO.responseCode = "0";
                objResponseGetBranchDetailsBO.responseMessage = ex.Message;
            }
            return objResponseGetBranchDetailsBO;
        }


        /// <summary>
        /// Takes the same ids as Getlistlessonplannerold but filters by WeekId instead of a date
        /// range. It also reads ChapterId and WeekId from each row, nine columns in all.
        /// </summary>
        public ResponseGetBranchDetailsBO GetLesoonPlannerDetailListNew(GetBranchDetailsBO objGetBranchDetailsBO)
        {
            ResponseGetBranchDetailsBO objResponseGetBranchDetailsBO = new ResponseGetBranchDetailsBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@TeacherId", DbType.Int32, objGetBranchDetailsBO.TeacherId, ParameterDirection.Input);
                spParametersSP.Add("@SubjectId", DbType.Int32, objGetBranchDetailsBO.SubjectId, ParameterDirection.Input);
                spParametersSP.Add("@SectionId", DbType.Int32, objGetBranchDetailsBO.SectionId, ParameterDirection.Input);
                spParametersSP.Add("@ClassId", DbType.Int32, objGetBranchDetailsBO.ClassId, ParameterDirection.Input);
                spParametersSP.Add("@BranchId", DbType.Int32, objGetBranchDetailsBO.BranchId, ParameterDirection.Input);
                // WeekId takes the place of the Fromdate and Todate inputs that the date-range
                // methods send.
                spParametersSP.Add("@WeekId", DbType.Int32, objGetBranchDetailsBO.WeekId, ParameterDirection.Input);
                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetStudentLessonDeatilNew]", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetBranchDetailsList> objGetBranchDetailsList = new List<GetBranchDetailsList>();

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetBranchDetailsBO> _GetBranchDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // Five of the nine columns here are integers: LessonMasterId, Id,
                            // ChapterId, WeekId and TeacherId. A DBNull in any of them fails the
                            // whole call.
                            objGetBranchDetailsList.Add(new GetBranchDetailsList()
                            {
                                LessonMasterId = Convert.ToInt32(row["LessonMasterId"]),
                                Id = Convert.ToInt32(row["Id"]),
                                ChapterId = Convert.ToInt32(row["ChapterId"]),
                                WeekId = Convert.ToInt32(row["WeekId"]),
                                Date = Convert.ToString(row["Date"]),
                                TeacherId = Convert.ToInt32(row["TeacherId"]),
                                Description = Convert.ToString(row["Description"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                ChapterName = Convert.ToString(row["ChapterName"])
                            });
                        }
                        _GetBranchDetailsBO = new List<GetBranchDetailsBO>();
                        _GetBranchDetailsBO.Add(new GetBranchDetailsBO()
                        {
                            BranchId = objGetBranchDetailsBO.BranchId,
                            getBranchDetailsList = objGetBranchDetailsList
                        });
                        objResponseGetBranchDetailsBO.responseCode = responseCode;
                        objResponseGetBranchDetailsBO.responseMessage = responseMessage;
                        objResponseGetBranchDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetBranchDetailsBO.responseObject = _GetBranchDetailsBO;

                    }
                    else
                    {
                        objResponseGetBranchDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetBranchDetailsBO.RecordCount = 0;
                        objResponseGetBranchDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseGetBranchDetailsBO.responseCode = "0";
                objResponseGetBranchDetailsBO.responseMessage = ex.Message;
            }
            return objResponseGetBranchDetailsBO;
        }

        /// <summary>
        /// Sends the same seven inputs as Getlistlessonplannerold and maps the same seven columns,
        /// but runs the GetLessonPlannerDetails procedure.
        /// </summary>
        public ResponseGetBranchDetailsBO GetLessonPlannerDetails(GetBranchDetailsBO objGetBranchDetailsBO)
        {
            ResponseGetBranchDetailsBO objResponseGetBranchDetailsBO = new ResponseGetBranchDetailsBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@TeacherId", DbType.Int32, objGetBranchDetailsBO.TeacherId, ParameterDirection.Input);
                spParametersSP.Add("@SubjectId", DbType.Int32, objGetBranchDetailsBO.SubjectId, ParameterDirection.Input);
                spParametersSP.Add("@SectionId", DbType.Int32, objGetBranchDetailsBO.SectionId, ParameterDirection.Input);
                spParametersSP.Add("@ClassId", DbType.Int32, objGetBranchDetailsBO.ClassId, ParameterDirection.Input);
                spParametersSP.Add("@BranchId", DbType.Int32, objGetBranchDetailsBO.BranchId, ParameterDirection.Input);
                spParametersSP.Add("@Fromdate", DbType.String, objGetBranchDetailsBO.Fromdate, ParameterDirection.Input);
                spParametersSP.Add("@Todate", DbType.String, objGetBranchDetailsBO.Todate, ParameterDirection.Input);
                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rcode and Rmessage are read into locals before any row is touched. If a later
                // row conversion fails, the catch writes its own code and message, and these
                // values never reach the response.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetLessonPlannerDetails]", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetBranchDetailsList> objGetBranchDetailsList = new List<GetBranchDetailsList>();

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetBranchDetailsBO> _GetBranchDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            objGetBranchDetailsList.Add(new GetBranchDetailsList()
                            {
                                LessonMasterId = Convert.ToInt32(row["LessonMasterId"]),
                                Id = Convert.ToInt32(row["Id"]),
                                Date = Convert.ToString(row["Date"]),
                                TeacherId = Convert.ToInt32(row["TeacherId"]),
                                Description = Convert.ToString(row["Description"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                ChapterName = Convert.ToString(row["ChapterName"])
                            });
                        }
                        // The collection initializer builds the same one-element list that the
                        // other methods build with Add.
                        _GetBranchDetailsBO = new List<GetBranchDetailsBO>()
                        {
                            new GetBranchDetailsBO()
                        {
                            BranchId = objGetBranchDetailsBO.BranchId,
                            getBranchDetailsList = objGetBranchDetailsList
                        }
                        };
                        objResponseGetBranchDetailsBO.responseCode = responseCode;
                        objResponseGetBranchDetailsBO.responseMessage = responseMessage;
                        objResponseGetBranchDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetBranchDetailsBO.responseObject = _GetBranchDetailsBO;

                    }
                    else
                    {
                        objResponseGetBranchDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetBranchDetailsBO.RecordCount = 0;
                        objResponseGetBranchDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseGetBranchDetailsBO.responseCode = "0";
                objResponseGetBranchDetailsBO.responseMessage = ex.Message;
            }
            return objResponseGetBranchDetailsBO;
        }


    }
}
