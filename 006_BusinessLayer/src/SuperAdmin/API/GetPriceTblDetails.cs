/*
 * Runs prize-table and prize-distribution stored procedures on SQL Server and maps their rows into
 * response objects for callers. Each public method reads the connection string from the
 * application-level "Setting" hashtable, fills an SpParameters list, runs one procedure through
 * CommandExecutor.ExecuteDataSet, then reads the @Rcode and @Rmessage output values. The
 * price-table methods group the first result table by PrizeType into PositionList entries, and the
 * distribution methods map each row to an OTPVerifyBO. Callers reach the methods through one
 * lazily created shared instance, whose objPriceTblBOList property the four price-table methods
 * replace on each call. Any exception is caught and returned as response code "0" with the
 * exception message, so callers must check the code rather than expect a throw.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Holds the prize data-access methods; it has no constructor of its own, so instances come
    /// from the default constructor, normally through _getInstance.
    /// </summary>
    public class GetPriceTblDetails
    {
        /// <summary>
        /// Backing field for the single shared instance; it stays null until _getInstance is first
        /// read.
        /// </summary>
        private static GetPriceTblDetails PriceTbl;
        /// <summary>
        /// Lazy accessor: the first read creates the instance and every later read returns that
        /// same object, so any state on it is shared by all callers in the process.
        /// </summary>
        public static GetPriceTblDetails _getInstance
        {
            get
            {
                // The null check is what makes creation happen once; the instance is built on
                // first use rather than at type load.
                if (PriceTbl == null)
                {
                    PriceTbl = new GetPriceTblDetails();
                }
                return PriceTbl;
            }
        }
        /// <summary>
        /// Instance property on the shared object; GetPriceTblDetail, GetPriceTblDetail_V2 and both
        /// refer price-table methods assign a new empty list to it while handling their results.
        /// </summary>
        public List<GetPriceTblDetailsBO> objPriceTblBOList { get; set; }


        public ResponsePriceTblBO GetPriceTblDetail(GetPriceTblDetailsBO objPriceTblBO)
        {
            ResponsePriceTblBO response = new ResponsePriceTblBO();
            try
            {


                Hashtable hstbl = new Hashtable();
                // The connection string comes from the current HTTP request's application state,
                // so this needs a live request; outside one HttpContext.Current is null and the
                // resulting exception is reported by the catch block.
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]

                    , true);


                DataSet ds = new DataSet();
                string[] autoNameArray = { "Quiz.PriceTbl" };

                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // Action is sent as given, but the branch checks below use its lower-cased form,
                // so "Save" and "save" take the same path. A null Action makes ToLower throw,
                // which ends in the catch block.
                oParams.Add("@Action", DbType.String, objPriceTblBO.Action, ParameterDirection.Input);
                // Save sends all fields from the request but a null PrizeId, which suggests the
                // procedure assigns the id; update, by contrast, sends the caller's PrizeId.
                if (objPriceTblBO.Action.ToLower() == "save")
                {

                    // DBNull.Value is what makes the parameter an SQL NULL; a C# null would not be
                    // sent the same way by ADO.NET.
                    oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    oParams.Add("@PrizeName", DbType.String, objPriceTblBO.PrizeName, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, objPriceTblBO.PrizePhoto, ParameterDirection.Input);

                    // The request date arrives as day/month/year with slashes and is re-sent as a
                    // year-month-day string; ParseExact with the invariant culture rejects any
                    // other layout, for example a two-digit year, by throwing FormatException.
                    if (!string.IsNullOrEmpty(objPriceTblBO.PrizeDate))
                    {
                        DateTime parsedPrizeDate = DateTime.ParseExact(objPriceTblBO.PrizeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        oParams.Add("@PrizeDate", DbType.String, parsedPrizeDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty or null date becomes an SQL NULL instead of failing to parse.
                        oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    oParams.Add("@PrizePosition", DbType.String, objPriceTblBO.PrizePosition, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, objPriceTblBO.PrizeDescription, ParameterDirection.Input);


                }
                else if (objPriceTblBO.Action.ToLower() == "get" || objPriceTblBO.Action.ToLower() == "deactivate")
                {
                    // Deactivate needs the target PrizeId; a plain get sends NULL so the procedure
                    // is not limited to one prize.
                    if (objPriceTblBO.Action.ToLower() == "deactivate")
                    {
                        oParams.Add("@PrizeId", DbType.Int32, objPriceTblBO.PrizeId, ParameterDirection.Input);
                    }
                    else
                    {
                        oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    }
                    // Both get and deactivate send NULL for every descriptive field, so only
                    // Action, PrizeId and PrizeType carry meaning to the procedure on these paths.
                    oParams.Add("@PrizeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // PrizeType is still passed through on get and deactivate, so the caller's
                    // value can narrow what the procedure returns.
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizePosition", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objPriceTblBO.Action.ToLower() == "update")
                {
                    // Update sends the same fields as save plus the caller's PrizeId to identify
                    // the row.
                    oParams.Add("@PrizeId", DbType.Int32, objPriceTblBO.PrizeId, ParameterDirection.Input);
                    oParams.Add("@PrizeName", DbType.String, objPriceTblBO.PrizeName, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, objPriceTblBO.PrizePhoto, ParameterDirection.Input);

                    // Same date conversion as in the save branch: slashes and day-first order in,
                    // ISO-style year-month-day string out, NULL when empty.
                    if (!string.IsNullOrEmpty(objPriceTblBO.PrizeDate))
                    {
                        DateTime parsedPrizeDate = DateTime.ParseExact(objPriceTblBO.PrizeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        oParams.Add("@PrizeDate", DbType.String, parsedPrizeDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    oParams.Add("@PrizePosition", DbType.String, objPriceTblBO.PrizePosition, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, objPriceTblBO.PrizeDescription, ParameterDirection.Input);
                }
                // The three output parameters are added for every Action, including one that
                // matches no branch; in that case only @Action and these outputs reach the
                // procedure.
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oParams.Add("@PrizeNote", DbType.String, "", ParameterDirection.Output);
                // The call fills ds and writes the output parameter values back into oParams, so
                // the output reads must come after it.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetPriceTblDetails]", ds, autoNameArray, oParams);
                // Convert.ToString turns the Int16 code into text such as "1"; a DBNull output
                // converts to an empty string.
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                string prizeNote = Convert.ToString(oParams.GetOutputParamValue("@PrizeNote"));

                // The shared property is replaced with a new empty list on each call that gets
                // this far.
                objPriceTblBOList = new List<GetPriceTblDetailsBO>();
                List<PositionList> listo = new List<PositionList>();
                if (ds != null)
                {
                    // Indexing Tables[0] assumes the procedure returned at least one result set;
                    // if it did not, the indexer throws and the catch block reports it with code
                    // "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The array is sized to the row count first and then reduced to distinct
                        // values, so for five rows with types A, A, B, A, B it holds five entries
                        // before the Distinct call and two after.
                        String[] arrDistinctName = new String[ds.Tables[0].Rows.Count];
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Values are trimmed before de-duplication, so "A" and "A " count as
                            // one group key.
                            arrDistinctName[i] = Convert.ToString(ds.Tables[0].Rows[i]["PrizeType"]).Trim();

                        }
                        // Distinct uses ordinal string equality, so "Gold" and "gold" stay
                        // separate groups.
                        arrDistinctName = arrDistinctName.Distinct().ToArray();


                        // For each distinct type the whole table is scanned again, so work grows
                        // as types times rows; with 3 types and 40 rows that is 120 row visits.
                        for (int i = 0; i < arrDistinctName.Length; i++)
                        {
                            List<PositionListNested> listN = new List<PositionListNested>();

                            // The match compares the raw column text with the trimmed key, so a
                            // row's stored PrizeType decides which group it lands in.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (Convert.ToString(dr["PrizeType"]) == arrDistinctName[i])
                                {
                                    PositionListNested nest = new PositionListNested();
                                    nest.PrizeId = Convert.ToInt32(dr["PrizeId"]);
                                    nest.PrizeName = Convert.ToString(dr["PrizeName"]);
                                    nest.PrizeType = Convert.ToString(dr["PrizeType"]);
                                    nest.PrizePhoto = Convert.ToString(dr["PrizePhoto"]);

                                    // Database dates come back as year-month-day text and are
                                    // turned into day/month/year with slashes, the same layout the
                                    // save and update paths accept, so a value can round-trip
                                    // through the client.
                                    if (Convert.ToString(dr["PrizeDate"]) != "")
                                    {
                                        // ParseExact throws if the stored value has a time part or
                                        // another layout, and that stops the whole result in the
                                        // catch block rather than skipping the row.
                                        DateTime PrizeDate = DateTime.ParseExact(Convert.ToString(dr["PrizeDate"]), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                        nest.PrizeDate = PrizeDate.ToString("dd/MM/yyyy");
                                    }
                                    else
                                    {
                                        // An empty or NULL date (Convert.ToString of DBNull gives
                                        // "") is returned as an empty string, not null.
                                        nest.PrizeDate = "";
                                    }

                                    nest.PrizePosition = Convert.ToString(dr["PrizePosition"]);
                                    nest.PrizeDescription = Convert.ToString(dr["PrizeDescription"]);
                                    listN.Add(nest);
                                }

                            }



                            // One PositionList is added per distinct prize type, holding that
                            // type's rows.
                            PositionList li = new PositionList();

                            // The group key, which is a PrizeType value, is stored in the
                            // PrizePosition field of the group object; clients reading
                            // PrizePosition on a group get the type text.
                            li.PrizePosition = Convert.ToString(arrDistinctName[i]);
                            li.PositionListNested = listN;
                            listo.Add(li);

                        }
                        // A fresh response object receives the grouped data, the codes and the
                        // count.
                        response = new ResponsePriceTblBO();
                        List<GetPriceTblDetailsBO> objPriceTblBOList = new List<GetPriceTblDetailsBO>();
                        // The whole result is one GetPriceTblDetailsBO wrapping all groups plus
                        // the note; with two types and five rows the list has one element whose
                        // PositionList has two entries.
                        objPriceTblBOList.Add(new GetPriceTblDetailsBO { PrizeNote = prizeNote, PositionList = listo });
                        response.responseObject = objPriceTblBOList;
                        response.responseCode = ResCode;
                        // RecordCount counts raw rows, not groups: five rows in two types gives 5,
                        // not 2.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // With no rows, the code, the message and a zero count are set;
                        // responseObject keeps whatever the response object started with.
                        response.responseCode = ResCode;
                        response.responseMessage = ResMsg;
                        response.RecordCount = 0;
                    }

                }


            }
            catch (Exception ex)
            {
                // "0" marks failure here; exceptions from parsing, database access, missing
                // columns or a missing result table all end up with this code and the exception's
                // message as responseMessage.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }


            // The response is returned in every path, so callers always get an object rather than
            // an exception.
            return response;
        }

     
        /// <summary>
        /// Sends the OTP with school, branch and app access ids to
        /// [quiz].[GetDetailsAfterResultOTPVerify] and maps each returned row to an OTPVerifyBO
        /// describing the student, the prize and the pickup details.
        /// </summary>
        public ResponseClass<OTPVerifyBO> GetDetailsAfterResultOTPVerify(OTP objOTPBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                // Same connection-string lookup as the other methods; it depends on the
                // application "Setting" hashtable holding a ConnectionString entry.
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);


                DataSet ds = new DataSet();
                string[] autoNameArray = { "Quiz.PriceTbl" };

                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // The OTP is sent as Int32, so an OTP with a leading zero loses it when the
                // request object holds it as a number.
                oParams.Add("@OTP", DbType.Int32, objOTPBO.VerifyOTP, ParameterDirection.Input);
                oParams.Add("@SchoolId", DbType.Int32, objOTPBO.SchoolId, ParameterDirection.Input);
                oParams.Add("@BranchId", DbType.Int32, objOTPBO.BranchId, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objOTPBO.AppAccessId, ParameterDirection.Input);
                // Only code and message come back as outputs here; there is no note parameter as
                // in the price-table calls.
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                

                // The first result table is the one mapped below; any further result sets the
                // procedure returns are not read.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[quiz].[GetDetailsAfterResultOTPVerify]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));


                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();
               
                // Unlike the distribution methods further down, this one does not check
                // Tables.Count before reading Tables[0], so an empty DataSet reaches the catch
                // block.
                if (ds != null)
                {
                    // With no rows the else branch sets only message and count, leaving
                    // responseCode and responseObject as the freshly constructed response had
                    // them.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row becomes one object; Convert.ToInt32 on a NULL id, class,
                            // section or prizeOTP column throws InvalidCastException, which fails
                            // the whole call rather than the single row. The pickup address comes
                            // from the "address" column and the school from "displaybranchname".
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {
                                
                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                school = Convert.ToString(dr["displaybranchname"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });

                        }
                        // The list holds exactly one entry per row, so recordCount equals the
                        // list's length.
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // responseCode is left untouched on this path, so callers cannot rely on
                        // it to tell an empty result from success.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with code "0" and the exception message; responseObject is
                // not cleared here.
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Records a prize handover for AssignId with a photo through
        /// [quiz].[FinalPrizeDistributionStatus] and returns the rows the procedure sends back,
        /// mapped the same way as in the OTP lookup plus the taken date and time.
        /// </summary>
        public ResponseClass<OTPVerifyBO> FinalPrizeDistributionStatus(PrizeBO objPrizeBO)
        { 
        
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
        
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // AssignId identifies the assignment being closed, Photo is sent as text and
                // AppAccessId identifies the acting app user; none of them is checked here before
                // the call.
                oParams.Add("@AssignId", DbType.Int32, objPrizeBO.AssignId, ParameterDirection.Input);
                oParams.Add("@Photo", DbType.String, objPrizeBO.Photo, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objPrizeBO.AppAccessId, ParameterDirection.Input);
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The single name in autoNameArray is "Prize" here, unlike the "Quiz.PriceTbl"
                // name used by the price-table calls.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[quiz].[FinalPrizeDistributionStatus]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                // Checking Tables.Count first lets a procedure that returns no result set still
                // yield its output code and message instead of an exception.
                if (ds.Tables.Count > 0) {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // prizeTakenTime is built by interpolation as "date - time"; NULL
                            // columns format as empty text, so a row with neither value gives " -
                            // ". prizeTakenPhoto is not mapped in this method.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {

                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });

                        }
                        // On success the response carries the list, the procedure's code and
                        // message, and the row count.
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // Unlike the OTP lookup, the empty-table path here copies the procedure's
                        // code into the response.
                        response.responseCode = ResCode;
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                } else
                {
                    // With no result set at all, responseObject is set to null explicitly, so
                    // callers must null-check it before iterating.
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                // Code "0" on failure; if the exception was thrown after the procedure ran, the
                // procedure's own changes are not undone by this method.
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }


        /// <summary>
        /// Looks up prize and distribution rows for one StudentId through
        /// [quiz].[GetPrizeDetailsforPrize] and maps them, including the taken photo and taken
        /// time.
        /// </summary>
        public ResponseClass<OTPVerifyBO> GetPrizeDetailsForPrizeforStudent(PrizeBO objPrizeBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // StudentId is the only input; the outputs are the usual code and message.
                oParams.Add("@StudentId", DbType.Int32, objPrizeBO.StudentId, ParameterDirection.Input);

                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[quiz].[GetPrizeDetailsforPrize]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                // Same three-way outcome as the other distribution methods: rows mapped, empty
                // table with message only, or no table with a null responseObject.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Here a NULL prizeOTP maps to 0 instead of throwing, so students
                            // whose prize has no OTP yet still come back; callers should treat 0
                            // as "no OTP". The other Int32 columns still throw on NULL.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {

                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = DBNull.Value == dr["prizeOTP"] ? 0 : Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                prizeTakenPhoto = Convert.ToString(dr["P_TakenPhoto"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });

                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // The empty-table path sets only message and count, so responseCode stays
                        // as constructed.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    // A missing result table gives a null responseObject together with the
                    // procedure's code.
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }


        /// <summary>
        /// Returns distribution history for a branch and app user, optionally bounded by a from and
        /// to date, through [quiz].[PrizeDistributionHistory].
        /// </summary>
        public ResponseClass<OTPVerifyBO> PrizeDistributionHistory(PrizeBO objPrizeBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // BranchId and AppAccessId are always sent; the date bounds below are optional.
                oParams.Add("@BranchId", DbType.Int32, objPrizeBO.BranchId, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objPrizeBO.AppAccessId, ParameterDirection.Input);

                // Check and format FromDate
                if (!string.IsNullOrEmpty(objPrizeBO.FromDate))
                {
                    // History dates use day-month-year with hyphens, not the slashes the
                    // price-table methods expect; a slash-separated value makes ParseExact throw
                    // and the call returns code "0".
                    DateTime parsedFromDate = DateTime.ParseExact(objPrizeBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An empty FromDate becomes NULL, leaving the lower bound to the procedure;
                    // the upper bound is handled the same way independently, so either, both or
                    // neither may be given.
                    oParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Check and format ToDate
                if (!string.IsNullOrEmpty(objPrizeBO.ToDate))
                {
                    DateTime parsedToDate = DateTime.ParseExact(objPrizeBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The reformatted year-month-day strings are sent as text, so the procedure
                // receives sortable date strings rather than typed dates.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[quiz].[PrizeDistributionHistory]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Same row mapping as the student lookup except that prizeOTP is
                            // converted without a NULL guard, so a history row with NULL prizeOTP
                            // fails the whole call.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {

                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                prizeTakenPhoto = Convert.ToString(dr["P_TakenPhoto"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });

                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // Empty history gives an empty-message response with recordCount 0 and no
                        // responseCode set here.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Lists prize assignments for distribution for a branch and app user within optional dates
        /// through [Quiz].[GetListForPrizeDistribution]; the parameters and mapping match
        /// PrizeDistributionHistory.
        /// </summary>
        public ResponseClass<OTPVerifyBO> GetListForPrizeDistribution(PrizeBO objPrizeBO)
        {

            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // Input order here matches the history method: branch, app access, then the
                // optional dates.
                oParams.Add("@BranchId", DbType.Int32, objPrizeBO.BranchId, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objPrizeBO.AppAccessId, ParameterDirection.Input);

                // Check and format FromDate
                if (!string.IsNullOrEmpty(objPrizeBO.FromDate))
                {
                    // The from-date must be day-month-year with hyphens; it is resent as
                    // year-month-day text.
                    DateTime parsedFromDate = DateTime.ParseExact(objPrizeBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Check and format ToDate
                if (!string.IsNullOrEmpty(objPrizeBO.ToDate))
                {
                    DateTime parsedToDate = DateTime.ParseExact(objPrizeBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is written with a capitalised schema, unlike the lower-case
                // quiz schema used elsewhere; SQL Server resolves it either way under a
                // case-insensitive collation.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[GetListForPrizeDistribution]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row maps to one OTPVerifyBO; a NULL in prizeOTP or any integer
                            // id column throws and turns the whole result into a code "0"
                            // response.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {

                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                prizeTakenPhoto = Convert.ToString(dr["P_TakenPhoto"]),
                                remarks = Convert.ToString(dr["Remarks"])

                            });

                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // With an empty table the procedure's code is not copied across, matching
                        // the history and student lookups.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Extended price-table call to [examptc].[GetPriceTblDetails_v2]: adds ItemId handling and
        /// an activate / getactiveanddeactive path with a Status filter, and returns each entry's
        /// active flag and item details.
        /// </summary>
        public ResponsePriceTblBO GetPriceTblDetail_V2(GetPriceTblDetailsBO objPriceTblBO)
        {
            ResponsePriceTblBO response = new ResponsePriceTblBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);

                DataSet ds = new DataSet();
                string[] autoNameArray = { "Quiz.PriceTbl" };

                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                oParams.Add("@Action", DbType.String, objPriceTblBO.Action, ParameterDirection.Input);
                // Actions are compared in lower case; any Action other than the five handled ones
                // sends only @Action and the three outputs.
                if (objPriceTblBO.Action.ToLower() == "save")
                {
                    oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Save passes the caller's ItemId with a NULL PrizeId, the same way the first
                    // version handles PrizeId.
                    oParams.Add("@ItemId", DbType.Int32, objPriceTblBO.ItemId, ParameterDirection.Input);
                    oParams.Add("@PrizeName", DbType.String, objPriceTblBO.PrizeName, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, objPriceTblBO.PrizePhoto, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objPriceTblBO.PrizeDate))
                    {
                        DateTime parsedPrizeDate = DateTime.ParseExact(objPriceTblBO.PrizeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        oParams.Add("@PrizeDate", DbType.String, parsedPrizeDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    oParams.Add("@PrizePosition", DbType.String, objPriceTblBO.PrizePosition, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, objPriceTblBO.PrizeDescription, ParameterDirection.Input);
                }
                else if (objPriceTblBO.Action.ToLower() == "get" || objPriceTblBO.Action.ToLower() == "deactivate")
                {
                    // Deactivate sends the PrizeId to change and a NULL ItemId; plain get sends
                    // NULL for both.
                    if (objPriceTblBO.Action.ToLower() == "deactivate")
                    {
                        oParams.Add("@PrizeId", DbType.Int32, objPriceTblBO.PrizeId, ParameterDirection.Input);
                        oParams.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        oParams.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    oParams.Add("@PrizeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizePosition", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objPriceTblBO.Action.ToLower() == "update")
                {
                    // Update identifies the row by PrizeId and also sends ItemId, so the item link
                    // can change together with the other fields.
                    oParams.Add("@PrizeId", DbType.Int32, objPriceTblBO.PrizeId, ParameterDirection.Input);
                    oParams.Add("@PrizeName", DbType.String, objPriceTblBO.PrizeName, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, objPriceTblBO.PrizePhoto, ParameterDirection.Input);
                    oParams.Add("@ItemId", DbType.Int32, objPriceTblBO.ItemId, ParameterDirection.Input);

                    // Same slash-separated day/month/year parsing as in the save branch.
                    if (!string.IsNullOrEmpty(objPriceTblBO.PrizeDate))
                    {
                        DateTime parsedPrizeDate = DateTime.ParseExact(objPriceTblBO.PrizeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        oParams.Add("@PrizeDate", DbType.String, parsedPrizeDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    oParams.Add("@PrizePosition", DbType.String, objPriceTblBO.PrizePosition, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, objPriceTblBO.PrizeDescription, ParameterDirection.Input);
                }
                else if (objPriceTblBO.Action.ToLower() == "getactiveanddeactive" || objPriceTblBO.Action.ToLower() == "activate")
                {
                    // Activate needs the PrizeId; getactiveanddeactive sends NULL so it is not
                    // limited to one prize.
                    if (objPriceTblBO.Action.ToLower() == "activate")
                    {
                        oParams.Add("@PrizeId", DbType.Int32, objPriceTblBO.PrizeId, ParameterDirection.Input);
                        oParams.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        oParams.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    // @Status is only added on the activate and getactiveanddeactive paths; the
                    // other actions do not send it at all.
                    oParams.Add("@Status", DbType.Int32, objPriceTblBO.Status, ParameterDirection.Input);
                    oParams.Add("@PrizeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizePosition", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oParams.Add("@PrizeNote", DbType.String, "", ParameterDirection.Output);
                // The v2 procedure receives a different parameter set per action, so it must
                // tolerate parameters that are absent, not only NULL.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetPriceTblDetails_v2]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                string prizeNote = Convert.ToString(oParams.GetOutputParamValue("@PrizeNote"));

                // As in the first version, the shared property is replaced before the rows are
                // read.
                objPriceTblBOList = new List<GetPriceTblDetailsBO>();
                List<PositionList> listo = new List<PositionList>();
                if (ds != null)
                {
                    // Tables[0] is indexed without a Tables.Count check, so a call that returns no
                    // result set is reported through the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        String[] arrDistinctName = new String[ds.Tables[0].Rows.Count];
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            arrDistinctName[i] = Convert.ToString(ds.Tables[0].Rows[i]["PrizeType"]).Trim();
                        }
                        // Grouping works as in GetPriceTblDetail: trimmed PrizeType values
                        // de-duplicated with ordinal comparison.
                        arrDistinctName = arrDistinctName.Distinct().ToArray();

                        for (int i = 0; i < arrDistinctName.Length; i++)
                        {
                            List<PositionListNested> listN = new List<PositionListNested>();

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (Convert.ToString(dr["PrizeType"]) == arrDistinctName[i])
                                {
                                    PositionListNested nest = new PositionListNested();
                                    // Status holds the IsActive column as text, for example "True"
                                    // for a bit column, so clients compare strings, not booleans.
                                    nest.Status = Convert.ToString(dr["IsActive"]);
                                    nest.PrizeId = Convert.ToInt32(dr["PrizeId"]);
                                    nest.PrizeName = Convert.ToString(dr["PrizeName"]);
                                    nest.PrizeType = Convert.ToString(dr["PrizeType"]);
                                    nest.PrizePhoto = Convert.ToString(dr["PrizePhoto"]);
                                    // A NULL ItemId becomes 0, so 0 means "no item linked";
                                    // ItemName stays an empty string in that case.
                                    nest.ItemId = DBNull.Value == dr["ItemId"] ? 0 : Convert.ToInt32(dr["ItemId"]);
                                    nest.ItemName = Convert.ToString(dr["ItemName"]);

                                    if (Convert.ToString(dr["PrizeDate"]) != "")
                                    {
                                        // Stored dates must be year-month-day text; they come back
                                        // to the client as day/month/year with slashes.
                                        DateTime PrizeDate = DateTime.ParseExact(Convert.ToString(dr["PrizeDate"]), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                        nest.PrizeDate = PrizeDate.ToString("dd/MM/yyyy");
                                    }
                                    else
                                    {
                                        nest.PrizeDate = "";
                                    }

                                    nest.PrizePosition = Convert.ToString(dr["PrizePosition"]);
                                    nest.PrizeDescription = Convert.ToString(dr["PrizeDescription"]);
                                    listN.Add(nest);
                                }
                            }

                            PositionList li = new PositionList();

                            // As before, the group object's PrizePosition carries the PrizeType
                            // key.
                            li.PrizePosition = Convert.ToString(arrDistinctName[i]);
                            li.PositionListNested = listN;
                            listo.Add(li);
                        }
                        // A new response is built and the grouped list goes in a local list of one
                        // wrapper object with the note.
                        response = new ResponsePriceTblBO();
                        List<GetPriceTblDetailsBO> resultList = new List<GetPriceTblDetailsBO>();
                        resultList.Add(new GetPriceTblDetailsBO { PrizeNote = prizeNote, PositionList = listo });
                        response.responseObject = resultList;
                        response.responseCode = ResCode;
                        // RecordCount is the raw row count across all groups.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // The empty-table path copies the procedure's code, message and a zero
                        // count.
                        response.responseCode = ResCode;
                        response.responseMessage = ResMsg;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures give code "0" and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Reads refer prize entries from [Refer].[GetReferPrizeDetails_V1] with a fixed parameter
        /// set regardless of Action, and groups them by PrizeType including each entry's
        /// ReferCount.
        /// </summary>
        public ResponsePriceTblBO GetReferPriceTblDetail_V1(GetPriceTblDetailsBO objPriceTblBO)
        {
            ResponsePriceTblBO response = new ResponsePriceTblBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);

                DataSet ds = new DataSet();
                string[] autoNameArray = { "Quiz.PriceTbl" };

                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through, but no branch here depends on it.
                oParams.Add("@Action", DbType.String, objPriceTblBO.Action, ParameterDirection.Input);
                // Every field except PrizeType is NULL, so this method only reads; there is no
                // @PrizeDate parameter even though the rows carry a PrizeDate column.
                oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                oParams.Add("@PrizeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                oParams.Add("@PrizePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                oParams.Add("@PrizePosition", DbType.String, DBNull.Value, ParameterDirection.Input);
                oParams.Add("@PrizeDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oParams.Add("@PrizeNote", DbType.String, "", ParameterDirection.Output);
                // Result handling after this call matches the price-table grouping, with
                // ReferCount added to each entry.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferPrizeDetails_V1]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                string prizeNote = Convert.ToString(oParams.GetOutputParamValue("@PrizeNote"));

                objPriceTblBOList = new List<GetPriceTblDetailsBO>();
                List<PositionList> listo = new List<PositionList>();
                // The check on ds does not cover a missing result table; indexing Tables[0] in
                // that case throws into the catch block.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        String[] arrDistinctName = new String[ds.Tables[0].Rows.Count];
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            arrDistinctName[i] = Convert.ToString(ds.Tables[0].Rows[i]["PrizeType"]).Trim();
                        }
                        arrDistinctName = arrDistinctName.Distinct().ToArray();

                        for (int i = 0; i < arrDistinctName.Length; i++)
                        {
                            List<PositionListNested> listN = new List<PositionListNested>();

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (Convert.ToString(dr["PrizeType"]) == arrDistinctName[i])
                                {
                                    PositionListNested nest = new PositionListNested();
                                    nest.PrizeId = Convert.ToInt32(dr["PrizeId"]);
                                    nest.PrizeName = Convert.ToString(dr["PrizeName"]);
                                    nest.PrizeType = Convert.ToString(dr["PrizeType"]);
                                    nest.PrizePhoto = Convert.ToString(dr["PrizePhoto"]);
                                    // ReferCount is converted without a NULL guard, so one NULL in
                                    // that column makes the call return code "0".
                                    nest.ReferCount = Convert.ToInt32(dr["ReferCount"]);

                                    // The date still converts from year-month-day to
                                    // day/month/year when present, and becomes "" when empty.
                                    if (Convert.ToString(dr["PrizeDate"]) != "")
                                    {
                                        DateTime PrizeDate = DateTime.ParseExact(Convert.ToString(dr["PrizeDate"]), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                        nest.PrizeDate = PrizeDate.ToString("dd/MM/yyyy");
                                    }
                                    else
                                    {
                                        nest.PrizeDate = "";
                                    }

                                    nest.PrizePosition = Convert.ToString(dr["PrizePosition"]);
                                    nest.PrizeDescription = Convert.ToString(dr["PrizeDescription"]);
                                    listN.Add(nest);
                                }
                            }

                            PositionList li = new PositionList();

                            li.PrizePosition = Convert.ToString(arrDistinctName[i]);
                            li.PositionListNested = listN;
                            listo.Add(li);
                        }
                        response = new ResponsePriceTblBO();
                        List<GetPriceTblDetailsBO> resultList = new List<GetPriceTblDetailsBO>();
                        // The single wrapper holds the note and all groups, as in the other
                        // price-table methods.
                        resultList.Add(new GetPriceTblDetailsBO { PrizeNote = prizeNote, PositionList = listo });
                        response.responseObject = resultList;
                        response.responseCode = ResCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // This empty-table path does not set responseCode.
                        response.responseMessage = ResMsg;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Saves or reads refer prize entries through [Refer].[GetReferPrizeDetails_V2]; only
        /// "save" and "get" build input parameters, and the rows are grouped by PrizeType with item
        /// and refer-count details.
        /// </summary>
        public ResponsePriceTblBO GetReferPriceTblDetail_V2(GetPriceTblDetailsBO objPriceTblBO)
        {
            ResponsePriceTblBO response = new ResponsePriceTblBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);

                DataSet ds = new DataSet();
                string[] autoNameArray = { "Quiz.PriceTbl" };

                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                oParams.Add("@Action", DbType.String, objPriceTblBO.Action, ParameterDirection.Input);
                // Save sends ItemId, ReferCount and the descriptive fields with a NULL PrizeId;
                // there is no date parameter on this path.
                if (objPriceTblBO.Action.ToLower() == "save")
                {
                    oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@ItemId", DbType.Int32, objPriceTblBO.ItemId, ParameterDirection.Input);
                    // ReferCount is the number sent with a new entry; this method does not check
                    // its range.
                    oParams.Add("@ReferCount", DbType.Int32, objPriceTblBO.ReferCount, ParameterDirection.Input);
                    oParams.Add("@PrizeName", DbType.String, objPriceTblBO.PrizeName, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, objPriceTblBO.PrizePhoto, ParameterDirection.Input);
                    oParams.Add("@PrizePosition", DbType.String, objPriceTblBO.PrizePosition, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, objPriceTblBO.PrizeDescription, ParameterDirection.Input);
                }
                else if (objPriceTblBO.Action.ToLower() == "get")
                {
                    // Get sends NULL for everything except PrizeType, so the type can narrow the
                    // list.
                    oParams.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@ReferCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeType", DbType.String, objPriceTblBO.PrizeType, ParameterDirection.Input);
                    oParams.Add("@PrizePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizePosition", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oParams.Add("@PrizeDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oParams.Add("@PrizeNote", DbType.String, "", ParameterDirection.Output);
                // Any other Action value reaches the procedure with only @Action and the three
                // outputs.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferPrizeDetails_V2]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                string prizeNote = Convert.ToString(oParams.GetOutputParamValue("@PrizeNote"));

                objPriceTblBOList = new List<GetPriceTblDetailsBO>();
                List<PositionList> listo = new List<PositionList>();
                if (ds != null)
                {
                    // As in the other price-table methods, Tables[0] is read directly and an
                    // absent table is reported by the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        String[] arrDistinctName = new String[ds.Tables[0].Rows.Count];
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            arrDistinctName[i] = Convert.ToString(ds.Tables[0].Rows[i]["PrizeType"]).Trim();
                        }
                        // Trimmed, ordinally distinct PrizeType values form the group keys.
                        arrDistinctName = arrDistinctName.Distinct().ToArray();

                        for (int i = 0; i < arrDistinctName.Length; i++)
                        {
                            List<PositionListNested> listN = new List<PositionListNested>();

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (Convert.ToString(dr["PrizeType"]) == arrDistinctName[i])
                                {
                                    PositionListNested nest = new PositionListNested();
                                    nest.PrizeId = Convert.ToInt32(dr["PrizeId"]);
                                    nest.PrizeName = Convert.ToString(dr["PrizeName"]);
                                    nest.PrizeType = Convert.ToString(dr["PrizeType"]);
                                    nest.PrizePhoto = Convert.ToString(dr["PrizePhoto"]);
                                    // A NULL ItemId maps to 0, while ReferCount below has no such
                                    // guard and throws on NULL.
                                    nest.ItemId = DBNull.Value == dr["ItemId"] ? 0 : Convert.ToInt32(dr["ItemId"]);
                                    nest.ItemName = Convert.ToString(dr["ItemName"]);

                                    if (Convert.ToString(dr["PrizeDate"]) != "")
                                    {
                                        DateTime PrizeDate = DateTime.ParseExact(Convert.ToString(dr["PrizeDate"]), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                        nest.PrizeDate = PrizeDate.ToString("dd/MM/yyyy");
                                    }
                                    else
                                    {
                                        nest.PrizeDate = "";
                                    }

                                    // ReferCount is read after the date, so a bad date fails the
                                    // call before ReferCount is even read; either failure lands in
                                    // the catch block.
                                    nest.ReferCount = Convert.ToInt32(dr["ReferCount"]);
                                    nest.PrizePosition = Convert.ToString(dr["PrizePosition"]);
                                    nest.PrizeDescription = Convert.ToString(dr["PrizeDescription"]);
                                    listN.Add(nest);
                                }
                            }

                            PositionList li = new PositionList();

                            // The group's PrizePosition field again holds the PrizeType key.
                            li.PrizePosition = Convert.ToString(arrDistinctName[i]);
                            li.PositionListNested = listN;
                            listo.Add(li);
                        }
                        response = new ResponsePriceTblBO();
                        List<GetPriceTblDetailsBO> resultList = new List<GetPriceTblDetailsBO>();
                        resultList.Add(new GetPriceTblDetailsBO { PrizeNote = prizeNote, PositionList = listo });
                        response.responseObject = resultList;
                        response.responseCode = ResCode;
                        // RecordCount is rows, not groups.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // The empty-table path copies code and message, matching
                        // GetPriceTblDetail_V2 rather than GetReferPriceTblDetail_V1.
                        response.responseCode = ResCode;
                        response.responseMessage = ResMsg;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures give code "0" and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Lists refer-prize assignments awaiting distribution for a branch and app user within
        /// optional dates through [Refer].[GetListForReferPrizeDistribution], with the same inputs
        /// and mapping as GetListForPrizeDistribution.
        /// </summary>
        public ResponseClass<OTPVerifyBO> GetListForReferPrizeDistribution(PrizeBO objPrizeBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // The branch and app access ids are sent as given; 0 is passed through as a value,
                // not as NULL.
                oParams.Add("@BranchId", DbType.Int32, objPrizeBO.BranchId, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objPrizeBO.AppAccessId, ParameterDirection.Input);

                // Check and format FromDate
                if (!string.IsNullOrEmpty(objPrizeBO.FromDate))
                {
                    // The optional from-date is parsed as day-month-year with hyphens and resent
                    // in year-month-day form; a bad layout throws and yields code "0".
                    DateTime parsedFromDate = DateTime.ParseExact(objPrizeBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Check and format ToDate
                if (!string.IsNullOrEmpty(objPrizeBO.ToDate))
                {
                    DateTime parsedToDate = DateTime.ParseExact(objPrizeBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name differs from the quiz-prize list; the result handling
                // below is the same.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetListForReferPrizeDistribution]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                // Three outcomes: mapped rows, empty table with message only, or no table with a
                // null responseObject.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row maps to one OTPVerifyBO; prizeOTP has no NULL guard here,
                            // so refer rows without an OTP fail the call.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {
                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                prizeTakenPhoto = Convert.ToString(dr["P_TakenPhoto"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });
                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // responseCode is not copied on an empty table.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Records a refer prize handover through [Refer].[FinalReferPrizeDistributionStatus],
        /// sending a winner image in addition to the photo, and returns the resulting rows mapped
        /// like FinalPrizeDistributionStatus.
        /// </summary>
        public ResponseClass<OTPVerifyBO> FinalReferPrizeDistributionStatus(PrizeBO objPrizeBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                oParams.Add("@AssignId", DbType.Int32, objPrizeBO.AssignId, ParameterDirection.Input);
                oParams.Add("@Photo", DbType.String, objPrizeBO.Photo, ParameterDirection.Input);
                // WinnerImage is the one input this method adds over the quiz version; it is sent
                // as text exactly as received.
                oParams.Add("@WinnerImage", DbType.String, objPrizeBO.WinnerImage, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objPrizeBO.AppAccessId, ParameterDirection.Input);
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure both records the handover and returns rows, so a later mapping
                // failure reports code "0" even though the database call has already run.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[FinalReferPrizeDistributionStatus]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The mapping omits prizeTakenPhoto and builds prizeTakenTime as "date
                            // - time", giving " - " when both columns are NULL.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {
                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });
                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // An empty table still copies the procedure's code, as the quiz version
                        // does.
                        response.responseCode = ResCode;
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    // A missing result table gives a null responseObject with the procedure's code
                    // and message.
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Returns refer-prize distribution history for a branch and app user with optional
        /// hyphenated day-month-year bounds through [Refer].[ReferPrizeDistributionHistory].
        /// </summary>
        public ResponseClass<OTPVerifyBO> ReferPrizeDistributionHistory(PrizeBO objPrizeBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                oParams.Add("@BranchId", DbType.Int32, objPrizeBO.BranchId, ParameterDirection.Input);
                oParams.Add("@AppAccessId", DbType.Int32, objPrizeBO.AppAccessId, ParameterDirection.Input);

                // Check and format FromDate
                if (!string.IsNullOrEmpty(objPrizeBO.FromDate))
                {
                    // Bounds are reformatted to year-month-day strings; an empty value becomes
                    // NULL and leaves that side open to the procedure.
                    DateTime parsedFromDate = DateTime.ParseExact(objPrizeBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Check and format ToDate
                if (!string.IsNullOrEmpty(objPrizeBO.ToDate))
                {
                    DateTime parsedToDate = DateTime.ParseExact(objPrizeBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oParams.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Result handling after this call matches PrizeDistributionHistory.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[ReferPrizeDistributionHistory]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Mapping includes the taken photo and combined taken time; a NULL
                            // prizeOTP or integer id throws and fails the call.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {
                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                prizeTakenPhoto = Convert.ToString(dr["P_TakenPhoto"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });
                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // With no rows only message and a zero count are set.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Looks up refer prize rows for one StudentId through
        /// [Refer].[GetReferPrizeDetailsforPrize], mapping them like
        /// GetPrizeDetailsForPrizeforStudent.
        /// </summary>
        public ResponseClass<OTPVerifyBO> GetReferPrizeDetailsForPrizeforStudent(PrizeBO objPrizeBO)
        {
            ResponseClass<OTPVerifyBO> response = new ResponseClass<OTPVerifyBO>();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"]
                    , true);
                DataSet ds = new DataSet();
                string[] autoNameArray = { "Prize" };
                SpParameters oParams = new SpParameters(RdbmsType.SqlServer);
                // StudentId is the only input; the procedure returns code and message as outputs.
                oParams.Add("@StudentId", DbType.Int32, objPrizeBO.StudentId, ParameterDirection.Input);
                oParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // As in the other student lookup, the first result table is the only one mapped.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferPrizeDetailsforPrize]", ds, autoNameArray, oParams);
                string ResCode = Convert.ToString(oParams.GetOutputParamValue("@Rcode"));
                string ResMsg = Convert.ToString(oParams.GetOutputParamValue("@Rmessage"));
                List<OTPVerifyBO> OTPDetaisBO = new List<OTPVerifyBO>();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A NULL prizeOTP becomes 0 here, so a student whose refer prize has
                            // no OTP yet is still listed; other integer columns still throw on
                            // NULL.
                            OTPDetaisBO.Add(new OTPVerifyBO
                            {
                                assignId = Convert.ToInt32(dr["AssignId"]),
                                distributorId = Convert.ToInt32(dr["DistributorId"]),
                                studentName = Convert.ToString(dr["studentName"]),
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                mobile = Convert.ToString(dr["mobileno1"]),
                                fatherName = Convert.ToString(dr["fatherName"]),
                                motherName = Convert.ToString(dr["motherName"]),
                                className = Convert.ToString(dr["className"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                sectioName = Convert.ToString(dr["sectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                position = Convert.ToString(dr["position"]),
                                prizeOTP = DBNull.Value == dr["prizeOTP"] ? 0 : Convert.ToInt32(dr["prizeOTP"]),
                                examName = Convert.ToString(dr["examName"]),
                                examDate = Convert.ToString(dr["examDate"]),
                                prizeName = Convert.ToString(dr["prizeName"]),
                                prizePhoto = Convert.ToString(dr["prizePhoto"]),
                                name = Convert.ToString(dr["name"]),
                                contactPerson = Convert.ToString(dr["contactPerson"]),
                                contactNo = Convert.ToString(dr["contactNo"]),
                                pickupAddress = Convert.ToString(dr["address"]),
                                location = Convert.ToString(dr["location"]),
                                prizeDistributionDate = Convert.ToString(dr["prizeDistributionDate"]),
                                prizeTakenStatus = Convert.ToString(dr["prizeTakenStatus"]),
                                prizeTakenTime = Convert.ToString($"{dr["P_Taken_Date"]} - {dr["P_Taken_Time"]}"),
                                school = Convert.ToString(dr["displaybranchname"]),
                                prizeTakenPhoto = Convert.ToString(dr["P_TakenPhoto"]),
                                remarks = Convert.ToString(dr["Remarks"])
                            });
                        }
                        response.responseObject = OTPDetaisBO;
                        response.responseCode = ResCode;
                        response.recordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = ResMsg;
                    }
                    else
                    {
                        // The empty-table path leaves responseCode and responseObject as
                        // constructed.
                        response.responseMessage = ResMsg;
                        response.recordCount = 0;
                    }
                }
                else
                {
                    response.responseObject = null;
                    response.responseCode = ResCode;
                    response.recordCount = 0;
                    response.responseMessage = ResMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a missing column name in the row mapping,
                // becomes code "0" with its message.
                response.responseCode = "0";
                response.recordCount = 0;
                response.responseMessage = ex.Message;
            }
            // The response is returned on every path, success, empty or failure, so callers need
            // to inspect its code and count.
            return response;
        }
    }
   }
