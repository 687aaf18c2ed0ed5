/*
 * Runs SQL Server stored procedures for fee concessions and turns their results into
 * ResponseConcessionMasterBO replies. Each public method reads the connection string from
 * application state and fills an SpParameters list with inputs, an optional table-valued
 * @ConcessionDetails and the @Rmessage/@Rcode outputs. It then executes one procedure through
 * CommandExecutor and maps the DataSet tables, by index, into typed lists or a JSON string.
 * Methods that take an Action string use it to choose which inputs carry values and which go as
 * DBNull. Exceptions are caught and returned as responseCode "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// No connection, command or DataSet is kept between calls: each method builds its own, so the
    /// methods can be called in any order. The only state carried from one call to the next is the
    /// three list properties that a few methods overwrite.
    /// </summary>
    public class ConcessionMaster
    {
        /// <summary>
        /// Null until _getInstance is first read; after that it holds the instance that
        /// _getInstance hands out. Nothing in this class sets it back to null.
        /// </summary>
        private static ConcessionMaster objectConcessionMaster;
        /// <summary>
        /// Creates one shared instance on first read and returns that same instance after that. The
        /// list properties below belong to that instance, so a call that sets them overwrites what
        /// the previous call left there.
        /// </summary>
        public static ConcessionMaster _getInstance
        {
            get
            {
                if (objectConcessionMaster == null)
                {
                    objectConcessionMaster = new ConcessionMaster();
                }
                return objectConcessionMaster;
            }
        }


        /// <summary>
        /// Written only by AddUpdateGetConcession, which points it at the detail list it fills, and
        /// by GetConcessiondetailsWithCategory, which replaces it with an empty list. Other methods
        /// declare a local of the same name that shadows it.
        /// </summary>
        public List<ConcessionDetailsList> objConcessionDetailsList { get; set; }
        /// <summary>
        /// Written only by AddUpdateGetConcession. Every other method that builds a master list
        /// declares a local with this name, which shadows the property, so their results never
        /// reach it.
        /// </summary>
        public List<ConcessionMasterList> objConcessionMasterList { get; set; }

        #region old
        /// <summary>
        /// Handles five Action values against Fee.AddUpdateGetConcession:
        /// getblankconcesssiondetail, getconcessiondetail, save, updateconcessionname and
        /// updateconcessiondetail. Every matched branch sends the same nine inputs in the same
        /// order and differs only in which of them carry real values. The procedure's two result
        /// sets come back as detail rows and master rows inside one ConcessionMasterBO.
        /// </summary>
        public ResponseConcessionMasterBO AddUpdateGetConcession(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();

                // Application["Setting"] must hold a Hashtable with a string "ConnectionString"
                // entry. Outside an HTTP request HttpContext.Current is null, and the
                // NullReferenceException that results is reported through the catch block as
                // responseCode "0".
                string DBName = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // The columns are added without a type, so each one is a string column and the
                // values written in the save branch are stored as text. A structured parameter is
                // matched to the table type by column position, so the order FeeId, PercentageD,
                // FixAmount has to line up with the procedure's table type.
                DataTable objdt = new DataTable();
                objdt.Columns.Add("FeeId");
                objdt.Columns.Add("PercentageD");
                objdt.Columns.Add("FixAmount");

                CommandExecutor cmdExecutor = new CommandExecutor(DBName, true);
                // These names label the result sets for ExecuteDataSet. The mapping below reads by
                // position instead: Tables[0] is treated as detail rows and Tables[1] as master
                // rows.
                string[] TableNames = new string[] { "ConcessionDetails", "ConcessionMaster" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);

                // @Action is sent in its original casing, but the branch tests compare a
                // lower-cased copy, so "Save" and "save" take the same branch. A null Action
                // throws at ToLower and ends up in the catch block.
                oSpParams.Add("@Action", DbType.String, objConcessionMasterBO.Action, ParameterDirection.Input);
                // This test stands apart from the else-if chain below. For this Action every test
                // in that chain fails, so only this block adds inputs. An Action that matches no
                // branch sends only @Action plus the two outputs.
                if (objConcessionMasterBO.Action.ToLower() == "getblankconcesssiondetail")
                {
                    oSpParams.Add("@Cid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    // The table stays empty in every branch except save. Each matched branch still
                    // passes it, so the procedure gets a zero-row table whenever no details are
                    // being written.
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Reads a single concession: apart from BranchId, Cid is the only input here that
                // carries a value.
                if (objConcessionMasterBO.Action.ToLower() == "getconcessiondetail")
                {
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objConcessionMasterBO.Action.ToLower() == "save")
                {
                    // Each detail item becomes one table row, in list order; for example, two
                    // items with FeeId 3 and 7 give two rows. An empty list sends an empty table.
                    // A null concessionDetailsList throws here before the database is called and
                    // is reported as responseCode "0".
                    foreach (var item in objConcessionMasterBO.concessionDetailsList)
                    {
                        objdt.Rows.Add(item.FeeId, item.PercentageD, item.FixAmount);

                    }
                    // For a new concession, Cid, Cdid, Percentage and FixAmount go as DBNull, and
                    // the per-fee amounts travel only in the table rows.
                    oSpParams.Add("@Cid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, objConcessionMasterBO.ConcessionName, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    // GetIPAddress fills @IpAddress in the three writing branches; the two reading
                    // branches send DBNull instead.
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objConcessionMasterBO.Action.ToLower() == "updateconcessionname")
                {
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, objConcessionMasterBO.ConcessionName, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objConcessionMasterBO.Action.ToLower() == "updateconcessiondetail")
                {
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.Int32, objConcessionMasterBO.Cdid, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.Decimal, objConcessionMasterBO.PercentageD, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.Int32, objConcessionMasterBO.FixAmount, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // The outputs are added after the branch inputs and read only after ExecuteDataSet
                // returns. @Rcode starts at 0 and @Rmessage starts as an empty string.
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Any exception from this call, whether a failing procedure or a connection error,
                // jumps to the catch block, and no result mapping runs.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetConcession", ds, TableNames, oSpParams);

                List<ConcessionMasterList> objConcessionMasterList = new List<ConcessionMasterList>();
                List<ConcessionDetailsList> objConcessionDetailsList = new List<ConcessionDetailsList>();
                // The instance properties point at these same list objects. The rows added below
                // therefore also appear on the shared instance when the method returns, and they
                // replace whatever an earlier call left there.
                this.objConcessionMasterList = objConcessionMasterList;
                this.objConcessionDetailsList = objConcessionDetailsList;
                // Convert.ToString turns the short return code into text, so 1 becomes "1". If the
                // value comes back as DBNull, it becomes an empty string.
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                // ds is created above and never reassigned, so this block runs on every call that
                // got this far without an exception.
                if (ds != null)
                {
                    // Tables[1] is taken as the master rows. If the procedure returns fewer than
                    // two result sets, this index throws, and the caller gets responseCode "0"
                    // with the exception message.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull BranchId or Cid, which abandons
                            // the whole mapping. Convert.ToString turns a DBNull CreatedOn into an
                            // empty string.
                            objConcessionMasterList.Add(new ConcessionMasterList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),

                            });
                        }

                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // PercentageD keeps its fraction as a decimal, while FixAmount is
                            // converted to int. If FixAmount comes back fractional,
                            // Convert.ToInt32 rounds halves to even: 12.5 becomes 12 and 13.5
                            // becomes 14.
                            objConcessionDetailsList.Add(new ConcessionDetailsList()
                            {
                                Cdid = Convert.ToInt32(dr["Cdid"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                PercentageD = Convert.ToDecimal(dr["PercentageD"]),
                                FixAmount = Convert.ToInt32(dr["FixAmount"])
                            });
                        }

                    }
                    // The two lists are always wrapped in a one-element list of
                    // ConcessionMasterBO, even when both are empty.
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        concessionDetailsList = objConcessionDetailsList,
                        concessionMasterList = objConcessionMasterList
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    // RecordCount adds the rows of both result sets; for example, one master row
                    // and three detail rows give 4.
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // responseCode becomes "0", the same text a returned @Rcode of 0 produces.
                // responseObject is not assigned here, and responseMessage carries the exception
                // text.
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion

        #region New
        public ResponseConcessionMasterBO AddUpdateGetConcessionNewCommon(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();

                string DBName = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Four untyped, and so string, columns in the order Cdid, FeeId, PercentageD,
                // FixAmount. The structured parameter is matched by position, so this order has to
                // line up with the procedure's table type.
                DataTable objdt = new DataTable();
                objdt.Columns.Add("Cdid");
                objdt.Columns.Add("FeeId");
                objdt.Columns.Add("PercentageD");
                objdt.Columns.Add("FixAmount");

                CommandExecutor cmdExecutor = new CommandExecutor(DBName, true);
                string[] TableNames = new string[] { "ConcessionDetails", "ConcessionMaster" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);

                oSpParams.Add("@Action", DbType.String, objConcessionMasterBO.Action, ParameterDirection.Input);
                // Here all the tests form one if/else-if chain. Any other Action, including
                // getblankconcesssiondetail, sends only @Action and the two outputs.
                if (objConcessionMasterBO.Action.ToLower() == "getconcessiondetail")
                {
                    // This procedure takes six inputs, in a different order from the older
                    // method's nine: there are no scalar @Cdid, @Percentage or @FixAmount.
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objConcessionMasterBO.Action.ToLower() == "save" || objConcessionMasterBO.Action.ToLower() == "update")
                {
                    // Reads objectConcessionDetailsNewCommonList, not concessionDetailsList, and
                    // passes each item's Cdid through unchanged. A null list throws here and is
                    // reported as responseCode "0".
                    foreach (var item in objConcessionMasterBO.objectConcessionDetailsNewCommonList)
                    {
                        objdt.Rows.Add(item.Cdid, item.FeeId, item.PercentageD, item.FixAmount);

                    }
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    // Cid is sent as Int32 for both save and update, so for save it carries
                    // whatever value the caller left on the BO.
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, objConcessionMasterBO.ConcessionName, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }

                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetConcessionNewCommon", ds, TableNames, oSpParams);

                // These lists stay local; this method does not write anything to the shared
                // instance's properties.
                List<ConcessionMasterNewCommonList> objConcessionMasterListNew = new List<ConcessionMasterNewCommonList>();
                List<ConcessionDetailsNewCommonList> objConcessionDetailsListNew = new List<ConcessionDetailsNewCommonList>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Master rows here carry CreatedDate, CreatedTime and CreatedByName
                            // instead of CreatedOn. If any named column is missing, the DataRow
                            // indexer throws ArgumentException and the mapping stops.
                            objConcessionMasterListNew.Add(new ConcessionMasterNewCommonList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CreatedDate = Convert.ToString(dr["CreatedDate"]),
                                CreatedTime = Convert.ToString(dr["CreatedTime"]),
                                CreatedByName = Convert.ToString(dr["CreatedByName"])
                            });
                        }

                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Cid, Cdid, FeeId and FixAmount must be non-null numbers or
                            // Convert.ToInt32 throws; PercentageD keeps its fraction as a decimal.
                            objConcessionDetailsListNew.Add(new ConcessionDetailsNewCommonList()
                            {
                                Cid = Convert.ToInt32(dr["Cid"]),
                                Cdid = Convert.ToInt32(dr["Cdid"]),
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                PercentageD = Convert.ToDecimal(dr["PercentageD"]),
                                FixAmount = Convert.ToInt32(dr["FixAmount"])
                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    // Results go into the BO's NewCommon properties, so concessionDetailsList and
                    // concessionMasterList stay unset in this reply.
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        objectConcessionMasterNewCommonList = objConcessionMasterListNew,
                        objectConcessionDetailsNewCommonList = objConcessionDetailsListNew
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion

        /// <summary>
        /// Written only by DeleteFeeConcessionByCidOther, which replaces it with an empty list. The
        /// month-wise read and save methods build locals of the same name that shadow it.
        /// </summary>
        public List<ConcessionMasterListWithMonth> objConcessionMasterListWithMonth { get; set; }
        #region FeeConcessionAllMonth
        /// <summary>
        /// Loads month-by-month concession figures for one student from Fee.FeeConcessionAllMonth.
        /// The first result set becomes typed rows holding an int for each month plus Adm,
        /// Percentage and cidOther. The second set is returned as JSON text in dtasstring.
        /// </summary>
        public ResponseConcessionMasterBO FeeConcessionAllMonth(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                // Stays an empty string unless both result sets have rows.
                string Output = string.Empty;
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Only the first two result sets are read: typed rows come from the first and JSON
                // from the second.
                string[] TableNames = new string[] { "ConcessionDetails", "Delatils" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);

                // @Studentid is the only input; no Action or BranchId is sent.
                oSpParams.Add("@Studentid", DbType.Int32, objConcessionMasterBO.Studentid, ParameterDirection.Input);

                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The bracketed schema-and-name form used here resolves to the same object in SQL
                // Server as an unbracketed name.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeConcessionAllMonth]", ds, TableNames, oSpParams);

                List<ConcessionMasterListWithMonth> objConcessionMasterListWithMonth = new List<ConcessionMasterListWithMonth>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every numeric column goes through Convert.ToInt32, so every month,
                            // Adm, Percentage and cidOther must be non-null. A single DBNull
                            // throws, and the whole call returns responseCode "0". A Percentage of
                            // 12.5 would arrive as 12.
                            objConcessionMasterListWithMonth.Add(new ConcessionMasterListWithMonth()
                            {
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                Percentage = Convert.ToInt32(dr["Percentage"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                Adm = Convert.ToInt32(dr["Adm"]),
                                January = Convert.ToInt32(dr["January"]),
                                February = Convert.ToInt32(dr["February"]),
                                March = Convert.ToInt32(dr["March"]),
                                April = Convert.ToInt32(dr["April"]),
                                May = Convert.ToInt32(dr["May"]),
                                June = Convert.ToInt32(dr["June"]),
                                July = Convert.ToInt32(dr["July"]),
                                August = Convert.ToInt32(dr["August"]),
                                September = Convert.ToInt32(dr["September"]),
                                October = Convert.ToInt32(dr["October"]),
                                November = Convert.ToInt32(dr["November"]),
                                December = Convert.ToInt32(dr["December"]),
                                cidOther = Convert.ToInt32(dr["cidOther"])
                            });
                        }
                        // This check sits inside the Tables[0] row check, so when the first set is
                        // empty the second set is not serialized, even if it has rows.
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            // Newtonsoft serializes a DataTable as a JSON array with one object
                            // per row, keyed by column name, so two rows give "[{...},{...}]".
                            Output = JsonConvert.SerializeObject(ds.Tables[1]);
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        ConcessionMasterListWithMonth = objConcessionMasterListWithMonth,
                        dtasstring = Output
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    // RecordCount counts only the first set's rows; rows of the JSON set are not
                    // included.
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion
        #region SaveFeeConcessionAllMonth
        /// <summary>
        /// Writes month-wise concessions for one student through Fee.SaveFeeConcessionAllMonth. It
        /// then maps the procedure's result set into the same row shape FeeConcessionAllMonth
        /// returns, except that cidOther is not mapped.
        /// </summary>
        public ResponseConcessionMasterBO SaveFeeConcessionAllMonth(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "ConcessionDetails" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                // Untyped columns FeeId, Percentage, Month, FixAmount, matched by position to the
                // procedure's table type.
                DataTable objdt = new DataTable();
                objdt.Columns.Add("FeeId");
                objdt.Columns.Add("Percentage");
                objdt.Columns.Add("Month");
                objdt.Columns.Add("FixAmount");
                // Each item's Percentage2 fills the Percentage column. A null
                // concessionDetailsList throws here before any database call.
                foreach (var item in objConcessionMasterBO.concessionDetailsList)
                {
                    objdt.Rows.Add(item.FeeId, item.Percentage2, item.Month, item.FixAmount);
                }
                oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                oSpParams.Add("@Studentid", DbType.Int32, objConcessionMasterBO.Studentid, ParameterDirection.Input);
                oSpParams.Add("@AdmissionNumber", DbType.String, objConcessionMasterBO.AdmissionNumber, ParameterDirection.Input);
                // cidOther is the same field that FeeConcessionAllMonth maps from each returned
                // row and that DeleteFeeConcessionByCidOther takes as its key.
                oSpParams.Add("@cidOther", DbType.Int32, objConcessionMasterBO.cidOther, ParameterDirection.Input);
                oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Only one table name is passed, and only Tables[0] is read afterwards.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[SaveFeeConcessionAllMonth]", ds, TableNames, oSpParams);

                List<ConcessionMasterListWithMonth> objConcessionMasterListWithMonth = new List<ConcessionMasterListWithMonth>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // cidOther is not read here, so every returned row keeps that property
                            // at its default.
                            objConcessionMasterListWithMonth.Add(new ConcessionMasterListWithMonth()
                            {
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                Percentage = Convert.ToInt32(dr["Percentage"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                Adm = Convert.ToInt32(dr["Adm"]),
                                January = Convert.ToInt32(dr["January"]),
                                February = Convert.ToInt32(dr["February"]),
                                March = Convert.ToInt32(dr["March"]),
                                April = Convert.ToInt32(dr["April"]),
                                May = Convert.ToInt32(dr["May"]),
                                June = Convert.ToInt32(dr["June"]),
                                July = Convert.ToInt32(dr["July"]),
                                August = Convert.ToInt32(dr["August"]),
                                September = Convert.ToInt32(dr["September"]),
                                October = Convert.ToInt32(dr["October"]),
                                November = Convert.ToInt32(dr["November"]),
                                December = Convert.ToInt32(dr["December"])
                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        ConcessionMasterListWithMonth = objConcessionMasterListWithMonth
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion
        #region GetConcessiondetailsForOthercocession
        /// <summary>
        /// Fetches concession master and detail rows for one student through
        /// Fee.GetConcessionListForOtherConcession. It returns them in the same two BO lists that
        /// AddUpdateGetConcession fills.
        /// </summary>
        public ResponseConcessionMasterBO GetConcessionListForOtherConcession(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "ConcessionDetails", "ConcessionMaster" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                // The value comes from Studentid on the BO and goes out under the parameter name
                // @StudentId.
                oSpParams.Add("@StudentId", DbType.Int32, objConcessionMasterBO.Studentid, ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetConcessionListForOtherConcession", ds, TableNames, oSpParams);
                // These locals shadow the instance properties of the same names, so this call
                // leaves the shared instance unchanged.
                List<ConcessionMasterList> objConcessionMasterList = new List<ConcessionMasterList>();
                List<ConcessionDetailsList> objConcessionDetailsList = new List<ConcessionDetailsList>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objConcessionMasterList.Add(new ConcessionMasterList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),

                            });
                        }

                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This mapping fills Percentage as an int rather than PercentageD, so
                            // PercentageD stays unset. A fractional value such as 12.5 rounds to
                            // 12.
                            objConcessionDetailsList.Add(new ConcessionDetailsList()
                            {
                                Cdid = Convert.ToInt32(dr["Cdid"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                Percentage = Convert.ToInt32(dr["Percentage"]),
                                FixAmount = Convert.ToInt32(dr["FixAmount"])
                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        concessionDetailsList = objConcessionDetailsList,
                        concessionMasterList = objConcessionMasterList
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }

        #endregion

        #region WithCategory
        /// <summary>
        /// Runs [dbo].[AddGetUpdateConcessionCategory] and returns its single result set as a JSON
        /// string in dtasstring, alongside an empty ConcessionMasterListWithMonth list.
        /// </summary>
        public ResponseConcessionMasterBO AddGetUpdateConcessionCategory(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                string Output = string.Empty;
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "ConcessionDetails" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                // This method does not branch on Action: BranchId, CreatedBy, CategoryId, Action
                // and CategoryName are always sent with the BO's values, and the procedure decides
                // what each Action means.
                oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                oSpParams.Add("@CategoryId", DbType.Int32, objConcessionMasterBO.CategoryId, ParameterDirection.Input);
                oSpParams.Add("@Action", DbType.String, objConcessionMasterBO.Action, ParameterDirection.Input);
                oSpParams.Add("@CategoryName", DbType.String, objConcessionMasterBO.CategoryName, ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddGetUpdateConcessionCategory]", ds, TableNames, oSpParams);

                // This list is never filled; it goes into the reply empty, so that BO property is
                // non-null.
                List<ConcessionMasterListWithMonth> objConcessionMasterListWithMonth = new List<ConcessionMasterListWithMonth>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Output stays an empty string when the set has no rows. RecordCount below
                        // still reports the row count.
                        Output = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        ConcessionMasterListWithMonth = objConcessionMasterListWithMonth,
                        dtasstring = Output
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        public ResponseConcessionMasterBO AddUpdateGetConcessionWithCategory(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();

                string DBName = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Untyped columns FeeId, Percentage, FixAmount; the structured parameter is
                // matched to the table type in this order.
                DataTable objdt = new DataTable();
                objdt.Columns.Add("FeeId");
                objdt.Columns.Add("Percentage");
                objdt.Columns.Add("FixAmount");

                CommandExecutor cmdExecutor = new CommandExecutor(DBName, true);
                string[] TableNames = new string[] { "ConcessionDetails", "ConcessionMaster" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);

                oSpParams.Add("@Action", DbType.String, objConcessionMasterBO.Action, ParameterDirection.Input);
                // As in AddUpdateGetConcession, this test stands apart from the else-if chain. For
                // this Action only this block adds inputs; an unmatched Action sends just @Action
                // and the outputs.
                if (objConcessionMasterBO.Action.ToLower() == "getblankconcesssiondetail")
                {
                    oSpParams.Add("@Cid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                if (objConcessionMasterBO.Action.ToLower() == "getconcessiondetail")
                {
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objConcessionMasterBO.Action.ToLower() == "save")
                {
                    // Copies item.Percentage, not PercentageD, into the table. A null
                    // concessionDetailsList throws here and is reported as responseCode "0".
                    foreach (var item in objConcessionMasterBO.concessionDetailsList)
                    {
                        objdt.Rows.Add(item.FeeId, item.Percentage, item.FixAmount);

                    }
                    oSpParams.Add("@Cid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, objConcessionMasterBO.ConcessionName, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Only the save branch sends a category; getconcessiondetail and both update
                    // branches send @CategoryId as DBNull.
                    oSpParams.Add("@CategoryId", DbType.Int32, objConcessionMasterBO.CategoryId, ParameterDirection.Input);

                }
                else if (objConcessionMasterBO.Action.ToLower() == "updateconcessionname")
                {
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@Percentage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, objConcessionMasterBO.ConcessionName, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    oSpParams.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objConcessionMasterBO.Action.ToLower() == "updateconcessiondetail")
                {
                    oSpParams.Add("@Cid", DbType.Int32, objConcessionMasterBO.Cid, ParameterDirection.Input);
                    oSpParams.Add("@Cdid", DbType.Int32, objConcessionMasterBO.Cdid, ParameterDirection.Input);
                    // @Percentage is declared Int32 here, where AddUpdateGetConcession declares
                    // Decimal, so the BO's integer Percentage is what gets sent.
                    oSpParams.Add("@Percentage", DbType.Int32, objConcessionMasterBO.Percentage, ParameterDirection.Input);
                    oSpParams.Add("@FixAmount", DbType.Int32, objConcessionMasterBO.FixAmount, ParameterDirection.Input);
                    oSpParams.Add("@ConcessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                    oSpParams.AddSQL("@ConcessionDetails", SqlDbType.Structured, objdt, ParameterDirection.Input);
                    oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                    oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    oSpParams.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetConcessionWithCategory", ds, TableNames, oSpParams);

                // These lists are local; this method does not touch the shared instance's
                // properties.
                List<ConcessionMasterList> objConcessionMasterList = new List<ConcessionMasterList>();
                List<ConcessionDetailsList> objConcessionDetailsList = new List<ConcessionDetailsList>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // CategoryName must be present in the master result set, or the row
                            // indexer throws and the call returns responseCode "0".
                            objConcessionMasterList.Add(new ConcessionMasterList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),

                            });
                        }

                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objConcessionDetailsList.Add(new ConcessionDetailsList()
                            {
                                Cdid = Convert.ToInt32(dr["Cdid"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                Percentage = Convert.ToInt32(dr["Percentage"]),
                                FixAmount = Convert.ToInt32(dr["FixAmount"])
                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        concessionDetailsList = objConcessionDetailsList,
                        concessionMasterList = objConcessionMasterList
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #region GetConcessiondetailsWithCategory
        /// <summary>
        /// Lists concession masters for a branch and category from
        /// Fee.GetConcessiondetailsWithCategory. Only one result set is read, and the reply carries
        /// no detail rows.
        /// </summary>
        public ResponseConcessionMasterBO GetConcessiondetailsWithCategory(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "ConcessionMasterList" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                oSpParams.Add("@CategoryId", DbType.Int32, objConcessionMasterBO.CategoryId, ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetConcessiondetailsWithCategory", ds, TableNames, oSpParams);
                List<ConcessionMasterList> objConcessionMasterList = new List<ConcessionMasterList>();
                // This assignment has no type, so it sets the instance property
                // objConcessionDetailsList rather than a local. Each call replaces what
                // AddUpdateGetConcession left on the shared instance with an empty list, and
                // nothing fills it afterwards.
                objConcessionDetailsList = new List<ConcessionDetailsList>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objConcessionMasterList.Add(new ConcessionMasterList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),

                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        concessionMasterList = objConcessionMasterList
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    // RecordCount is the number of master rows mapped above, because only the one
                    // set is read.
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion
        #region GetAssignUnassignConcessionList
        /// <summary>
        /// Reads concession rows for a branch and category from
        /// [dbo].[GetAssignUnassignConcessionList] and maps IsAssigned and ConCategoryId along with
        /// the basic fields.
        /// </summary>
        public ResponseConcessionMasterBO GetAssignUnassignConcessionList(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "ConcessionMasterList" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                oSpParams.Add("@CategoryId", DbType.Int32, objConcessionMasterBO.CategoryId, ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignUnassignConcessionList]", ds, TableNames, oSpParams);
                List<ConcessionMasterList> objConcessionMasterList = new List<ConcessionMasterList>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // IsAssigned and ConCategoryId are read as ints, and CreatedOn is not
                            // read. A DBNull in either int column throws, and the call returns
                            // responseCode "0".
                            objConcessionMasterList.Add(new ConcessionMasterList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                IsAssigned = Convert.ToInt32(dr["IsAssigned"]),
                                ConCategoryId = Convert.ToInt32(dr["ConCategoryId"]),
                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        concessionMasterList = objConcessionMasterList
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }

        #endregion


        #region AssignCategoryToConcession
        /// <summary>
        /// Sends a CIDS string and a category to [dbo].[AssignCategoryToConcession]. It maps the
        /// returned rows exactly as GetAssignUnassignConcessionList does, so a caller can refresh
        /// its list from this single reply.
        /// </summary>
        public ResponseConcessionMasterBO AssignCategoryToConcession(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "ConcessionMasterList" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                oSpParams.Add("@BranchId", DbType.Int32, objConcessionMasterBO.BranchId, ParameterDirection.Input);
                oSpParams.Add("@CategoryId", DbType.Int32, objConcessionMasterBO.CategoryId, ParameterDirection.Input);
                // CIDS is sent as one string; the procedure decides how to split it.
                oSpParams.Add("@CIDS", DbType.String, objConcessionMasterBO.CIDS, ParameterDirection.Input);
                // CreatedBy is declared Int64 here, while the other methods declare it Int32.
                oSpParams.Add("@CreatedBy", DbType.Int64, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignCategoryToConcession]", ds, TableNames, oSpParams);
                List<ConcessionMasterList> objConcessionMasterList = new List<ConcessionMasterList>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objConcessionMasterList.Add(new ConcessionMasterList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                IsAssigned = Convert.ToInt32(dr["IsAssigned"]),
                                ConCategoryId = Convert.ToInt32(dr["ConCategoryId"]),
                            });
                        }

                    }
                    List<ConcessionMasterBO> getOutPut = new List<ConcessionMasterBO>();
                    getOutPut.Add(new ConcessionMasterBO()
                    {
                        concessionMasterList = objConcessionMasterList
                    });
                    objResponseConcessionMasterBO.responseCode = RCode;
                    objResponseConcessionMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseConcessionMasterBO.responseObject = getOutPut;
                    objResponseConcessionMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion
        #endregion
        #region DeleteFeeConcessionByCidOther
        /// <summary>
        /// Calls [Fee].[DeleteFeeConcessionByCidOther] for one student and cidOther, and returns
        /// only the code and message.
        /// </summary>
        public ResponseConcessionMasterBO DeleteFeeConcessionByCidOther(ConcessionMasterBO objConcessionMasterBO)
        {
            ResponseConcessionMasterBO objResponseConcessionMasterBO = new ResponseConcessionMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = new string[] { "MonthWiseConcessionHistory", "MonthWiseConcession" };
                SpParameters oSpParams = new SpParameters(RdbmsType.SqlServer);
                oSpParams.Add("@Studentid", DbType.Int32, objConcessionMasterBO.Studentid, ParameterDirection.Input);
                oSpParams.Add("@AdmissionNumber", DbType.String, objConcessionMasterBO.AdmissionNumber, ParameterDirection.Input);
                oSpParams.Add("@cidOther", DbType.Int32, objConcessionMasterBO.cidOther, ParameterDirection.Input);
                oSpParams.Add("@CreatedBy", DbType.Int32, objConcessionMasterBO.CreatedBy, ParameterDirection.Input);
                oSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDBQuery is given no DataSet, so the procedure's results come back only
                // through @Rcode and @Rmessage.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Fee].[DeleteFeeConcessionByCidOther]", oSpParams);
                // Assigns the instance property, so each delete clears
                // objConcessionMasterListWithMonth on the shared instance.
                objConcessionMasterListWithMonth = new List<ConcessionMasterListWithMonth>();
                string RCode = Convert.ToString(oSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oSpParams.GetOutputParamValue("@Rmessage"));


                objResponseConcessionMasterBO.responseCode = RCode;
                objResponseConcessionMasterBO.RecordCount = 0;
                // RecordCount is always 0 and responseObject is null on success, whatever the
                // procedure did.
                objResponseConcessionMasterBO.responseObject = null;
                objResponseConcessionMasterBO.responseMessage = Rmessage;

            }
            catch (Exception ex)
            {
                objResponseConcessionMasterBO.responseCode = "0";
                objResponseConcessionMasterBO.RecordCount = 0;
                objResponseConcessionMasterBO.responseMessage = ex.Message;
            }
            return objResponseConcessionMasterBO;
        }
        #endregion
    }
}
