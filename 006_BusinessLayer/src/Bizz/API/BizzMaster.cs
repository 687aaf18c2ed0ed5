/*
 * Wraps SQL Server stored procedures for offers, categories, shops, advertisements, click counts
 * and reports, quiz menus and prize distribution behind one lazily created shared instance. Each
 * method reads the connection string from the "Setting" Hashtable in the current HttpContext
 * application state, fills an SpParameters set that depends on the request's Action, runs one
 * procedure through CommandExecutor.ExecuteDataSet and copies the @Rcode and @Rmessage outputs
 * into its response. Where rows come back they are mapped into typed lists, mostly wrapped in a
 * single BizzMasterBO. Any exception becomes response code "0" with the exception text. The only
 * instance member any method writes is AdvertisementList, in DeleteAssignedDistributorToStudents.
 */
using BusinessLayer.Bizz.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Bizz.API
{
    /// <summary>
    /// Each call builds its own CommandExecutor, SpParameters and DataSet, so calls need no set-up
    /// step and no particular order. Each public method takes one BizzMasterBO whose Action string
    /// picks the branch and whose other fields feed the parameters. Results come back either as
    /// ResponseBizzMasterBO, with a RecordCount and a list of BizzMasterBO, or as
    /// ResponseClass&lt;T&gt;, with a lower-case recordCount and the typed list itself.
    /// </summary>
    public class BizzMaster
    {
        /// <summary>
        /// Holds the instance handed out by _getInstance; it stays null until the first read of
        /// that property.
        /// </summary>
        static BizzMaster bizzmaster;
        /// <summary>
        /// Creates the object on the first read and returns that same object on every later read,
        /// so the public list properties below are shared by everyone who goes through
        /// _getInstance.
        /// </summary>
        public static BizzMaster _getInstance
        {
            get
            {
                // Only a null field leads to construction; once set, the field is never cleared by
                // any code in this class, so the object lives for the rest of the application
                // domain.
                if (bizzmaster == null)
                {
                    bizzmaster = new BizzMaster();
                }

                return bizzmaster;
            }
        }
        //#-----------------Quiz Menu List------------------#

        List<QuizMenuList> QuizMenuList { get; set; }
       
        //--------bising api global variables--------
        public List<OfferList> offerList { get; set; }
        /// <summary>
        /// Each method fills a local list of the same name instead of these properties.
        /// </summary>
        public List<CategoryList> CategoryList { get; set; }
        public List<ShopList> ShopList { get; set; }
        //------------------global----------
        List<Advertisement> AdvertisementList { get; set; }
        List<PopUpAdvertisement> PopUpAdvertisementList { get; set; }
            public List<OfferWise> offerWiseList { get; set; }
        public List<DateWise> dateWiseList { get; set; }
        public List<SelectedDate> selectedDateList { get; set; }
        List<AssignPrizesToStudent> assignPrizesToStudent { get; set; }
        List<PrizeDistributor> prizeDistributor { get; set; }
        List<AdvWise> advWiseList { get; set; }
        List<AppaccessidWise> appaccessidWiseList { get; set; }
        List<DateWiseAdv> dateWiseAdvList { get; set; }
        //-------#------Add and Get biz application all offers-----#
        public ResponseBizzMasterBO AddGetUpdateOffers(BizzMasterBO objBizzMasterBO)
        {
            // Dispatches on Action: 'get' sends CategoryId and AppId, 'deactivate' sends
            // CategoryId, OfferId and CreatedBy, 'save' sends every offer field with a null
            // OfferId and 'update' the same with the caller's OfferId. For these four actions the
            // procedure receives the same set of parameter names, with DBNull for the ones a
            // branch does not use.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            // Everything from reading the connection string to mapping the rows sits inside this
            // try, so a null Action, a bad date or a missing column all end as a failed response
            // rather than a thrown exception.
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string lives in a Hashtable stored under "Setting" in application
                // state. Outside an HTTP request HttpContext.Current is null, and the resulting
                // NullReferenceException is reported through the catch below as code "0".
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // These names are handed to ExecuteDataSet together with the DataSet; the mapping
                // below reads ds.Tables by index, never by name.
                string[] tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent exactly as the caller wrote it; only the branch checks lowercase
                // it, so "GET" takes the get branch while the procedure itself still receives
                // "GET".
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // A null Action makes ToLower throw here, before any database work, and the caller
                // gets code "0". An Action outside get, deactivate, save and update adds no branch
                // parameters, so only @Action, @Rcode and @Rmessage are sent.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    param.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Image", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@OfferLink", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@StartDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    param.Add("@EndDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // CategoryId is the one request value sent by both get and deactivate; the
                    // descriptive fields, dates and ShopId go as DBNull in both.
                    param.Add("@CategoryId", DbType.Int32, objBizzMasterBO.CategoryId, ParameterDirection.Input);
                    if (objBizzMasterBO.Action.ToLower() == "get")
                    {
                        param.Add("@OfferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                        param.Add("AppId", DbType.Int32,objBizzMasterBO.AppId , ParameterDirection.Input);

                    }
                    else
                    {
                        param.Add("AppId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        // Deactivate names the offer through OfferId and also passes CreatedBy
                        // from the request; AppId goes as DBNull in this branch.
                        param.Add("@OfferId", DbType.Int32, objBizzMasterBO.OfferId, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);

                    }
                }
                else if (objBizzMasterBO.Action.ToLower() == "save" || objBizzMasterBO.Action.ToLower() == "update")
                {
                    // Save and update differ only in @OfferId: DBNull for save, the caller's
                    // OfferId for update. AppId is DBNull for both, and every other field comes
                    // from the request.
                    if (objBizzMasterBO.Action.ToLower() == "save")
                    {
                        param.Add("@OfferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@OfferId", DbType.Int32, objBizzMasterBO.OfferId, ParameterDirection.Input);
                    }
                    param.Add("AppId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, objBizzMasterBO.CategoryId, ParameterDirection.Input);
                    param.Add("@Title", DbType.String, objBizzMasterBO.Title, ParameterDirection.Input);
                    param.Add("@Description", DbType.String, objBizzMasterBO.Description, ParameterDirection.Input);
                    param.Add("@Image", DbType.String, objBizzMasterBO.Image, ParameterDirection.Input);
                    param.Add("@OfferLink", DbType.String, objBizzMasterBO.OfferLink, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                    // An empty or null StartDate is sent as DBNull. Otherwise the text must match
                    // dd-MM-yyyy exactly: "05-03-2024" is sent as "2024-03-05", while "2024-03-05"
                    // makes ParseExact throw a FormatException and the whole call returns code
                    // "0".
                    if (!string.IsNullOrEmpty(objBizzMasterBO.StartDate))
                    {
                        DateTime parsedDateTime = DateTime.ParseExact(objBizzMasterBO.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // Format it to 'yyyy-MM-dd' for SQL query compatibility
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // Add to parameters
                        param.Add("@StartDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // EndDate follows the StartDate rule but is converted on its own, so one date
                    // may be DBNull while the other is set; no check compares the two.
                    if (!string.IsNullOrEmpty(objBizzMasterBO.EndDate))
                    {
                        DateTime parsedDateTime = DateTime.ParseExact(objBizzMasterBO.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // Format it to 'yyyy-MM-dd' for SQL query compatibility
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // Add to parameters
                        param.Add("@EndDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                }
                // Both outputs are filled by the procedure and read back only after ExecuteDataSet
                // returns; the initial 0 and empty string are what SpParameters receives before
                // execution.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Bizz.AddGetUpdateOffers and fills ds with whatever result sets it returns;
                // output parameter values are read only after this call.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.AddGetUpdateOffers", ds, tables, param);
                  // Convert.ToString yields an empty string for a null value, so an output the
                  // procedure leaves unset reaches the caller as "" instead of causing an
                  // exception.
                  string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Code and message are stored before any row mapping, so they are present in the
                // response even when no result table comes back.
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<OfferList> offerList = new List<OfferList>();
                // With no result table at all, only code and message are set; responseObject and
                // RecordCount keep the defaults of a new ResponseBizzMasterBO.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each column goes through Convert; the category name is read from
                            // "Category" and the image from "Image". Convert.ToInt32 throws on
                            // DBNull, so a single null in Rank, ShopId, CityId, StateId,
                            // CategoryId or OfferId fails the whole call with code "0", while
                            // DBNull in a text column simply becomes an empty string.
                            offerList.Add(new OfferList
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["Category"]),
                                OfferId = Convert.ToInt32(dr["OfferId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                OfferImage = Convert.ToString(dr["Image"]),
                                OfferLink = Convert.ToString(dr["OfferLink"]),
                                StartDate = Convert.ToString(dr["StartDate"]),
                                EndDate = Convert.ToString(dr["EndDate"]),
                                Rank = Convert.ToInt32(dr["Rank"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                ShopName = Convert.ToString(dr["ShopName"]),
                                ShopImage = Convert.ToString(dr["ShopImage"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Email = Convert.ToString(dr["Email"]),
                                LocationLink = Convert.ToString(dr["LocationLink"]),
                                Address = Convert.ToString(dr["Address"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                City = Convert.ToString(dr["City"]),
                                StateId = Convert.ToInt32(dr["StateId"]),
                                StateName = Convert.ToString(dr["StateName"]),
                                Website = Convert.ToString(dr["Website"])
                            });
                        }
                        // The offers are wrapped in a one-element list of BizzMasterBO, so callers
                        // find them in the OfferList of the first element of responseObject.
                        List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                        strukng.Add(new BizzMasterBO { OfferList = offerList });
                        resp.responseCode = responseCode;
                        // RecordCount is the row count of the first table; for example 12 rows
                        // give RecordCount 12 and an OfferList of 12 entries.
                        resp.RecordCount = ds.Tables[0].Rows.Count;
                        resp.responseObject = strukng;
                    }
                    else
                    {
                        // An empty first table yields a null responseObject and RecordCount 0, not
                        // an empty list; code and message still come from the procedure.
                        resp.responseObject = null;
                        resp.responseCode = responseCode;
                        resp.RecordCount = 0;
                        resp.responseMessage = responseMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Every failure ends here: the caller sees code "0" and ex.Message, whether it
                // came from a bad date, a DBNull numeric column or a missing connection setting.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        //-------#------Add and Get biz application all categories-----#
        public ResponseBizzMasterBO AddGetUpdateCategory(BizzMasterBO objBizzMasterBO)
        {
            // Uses the same Action scheme as offers: get sends DBNull for CategoryId and
            // CreatedBy, deactivate sends both from the request, save sends a null CategoryId and
            // update the caller's CategoryId. The mapped result is a CategoryList wrapped in one
            // BizzMasterBO.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                // Same connection lookup as in AddGetUpdateOffers; a missing "Setting" entry or a
                // call outside a request fails here and comes back as code "0".
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // A null Action throws on ToLower and returns code "0"; an unknown Action sends
                // only @Action and the outputs.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    if (objBizzMasterBO.Action.ToLower() == "get")
                    {
                        param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@CategoryId", DbType.Int32, objBizzMasterBO.CategoryId, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    }
                    // Name and image are only meaningful for save and update; get and deactivate
                    // send them as DBNull.
                    param.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Image", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "save" || objBizzMasterBO.Action.ToLower() == "update")
                {
                    if (objBizzMasterBO.Action.ToLower() == "save")
                    {
                        param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@CategoryId", DbType.Int32, objBizzMasterBO.CategoryId, ParameterDirection.Input);
                    }
                    // The category name is taken from the request's Title field; there is no
                    // separate name property read here.
                    param.Add("@CategoryName", DbType.String, objBizzMasterBO.Title, ParameterDirection.Input);
                    param.Add("@Image", DbType.String, objBizzMasterBO.Image, ParameterDirection.Input);
                    // CreatedBy is sent for save and update alike, as an Int64, so a caller must
                    // fill it for both.
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.AddGetUpdateBizzCategory ", ds, tables, param);
                // Code and message come from the output parameters and are written to the response
                // before the rows are examined.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<CategoryList> CategoryList = new List<CategoryList>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only Rank is guarded: a DBNull Rank maps to 0, so a category without
                            // a rank still loads. CategoryId and OfferCount must be non-null,
                            // otherwise Convert.ToInt32 throws and the call returns code "0".
                            CategoryList.Add(new CategoryList
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryImage = Convert.ToString(dr["CategoryImage"]),
                                CategoryRank = Convert.ToInt32(dr["Rank"]==DBNull.Value ? 0 : dr["Rank"]),
                                OfferCount = Convert.ToInt32(dr["OfferCount"])
                            });
                        }

                        List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                        // The categories go out wrapped in one BizzMasterBO, in its CategoryList
                        // property.
                        strukng.Add(new BizzMasterBO { CategoryList = CategoryList });
                        resp.responseCode = responseCode;
                        // RecordCount equals the number of category rows in the first table.
                        resp.RecordCount = ds.Tables[0].Rows.Count;
                        resp.responseObject = strukng;
                    }
                    else
                    {
                        // An empty first table gives null data and RecordCount 0, while the
                        // procedure's code and message are kept.
                        resp.responseObject = null;
                        resp.responseCode = responseCode;
                        resp.RecordCount = 0;
                        resp.responseMessage = responseMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception, including InvalidCastException from a DBNull CategoryId or
                // OfferCount, becomes code "0" with the exception text.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        //-------#------Add offer click count-----#
        public ResponseBizzMasterBO AddOfferClickCount(BizzMasterBO objBizzMasterBO)
        {
            // Records one offer click. Only Action 'save', in any letter case, adds OfferId,
            // AppAccessId, AppId and an IP address; nothing from the result is mapped, so the
            // response always carries a null responseObject and RecordCount 0 along with the
            // procedure's code and message.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // Any Action other than save sends only @Action and the two outputs, leaving the
                // procedure to handle the missing click details.
                if (objBizzMasterBO.Action.ToLower() == "save")
                {
                    param.Add("@OfferId", DbType.Int32,  objBizzMasterBO.OfferId, ParameterDirection.Input);
                    param.Add("@AppAccessId", DbType.Int32,objBizzMasterBO.AppAccessId, ParameterDirection.Input);
                    param.Add("@AppId", DbType.Int32, objBizzMasterBO.AppId, ParameterDirection.Input);
                    // The IP address is obtained from CommonMethods.GetIPAddress, not from
                    // objBizzMasterBO, so the caller cannot set it through the request.
                    param.Add("@IpAddress", DbType.String,CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the output parameters matter after this call; no result table is mapped for
                // a click.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.AddOfferClickCount", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Data fields are reset explicitly even on success, so callers should judge the
                // outcome from responseCode and responseMessage.
                resp.responseObject = null;
                resp.responseCode = responseCode;
                resp.RecordCount = 0;
                resp.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A null Action, a missing connection setting or a database error all return code
                // "0" here with the exception text.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        //-------#------Add and Get biz application all shops-----#
        public ResponseBizzMasterBO AddGetUpdateShops(BizzMasterBO objBizzMasterBO)
        {
            // Get sends a null ShopId, deactivate sends ShopId and CreatedBy from the request;
            // save and update send name, image, address, CityId, website, two mobile numbers,
            // email, location link and the IP address, with ShopId null on save and the caller's
            // ShopId on update.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // A null Action fails here before any database work; an unknown Action sends no
                // shop fields at all.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    if (objBizzMasterBO.Action.ToLower() == "get")
                    {
                        param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    }
                    param.Add("@ShopName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ShopImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // CityId is sent as Int64, whereas the mapping below reads CityId back with
                    // Convert.ToInt32.
                    param.Add("@CityId", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Website", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@MobileNo1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@MobileNo2", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Email", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@LocationLink", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Get and deactivate send the IP address as DBNull; only save and update
                    // record the caller's address.
                    param.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "save" || objBizzMasterBO.Action.ToLower() == "update")
                {
                    if (objBizzMasterBO.Action.ToLower() == "save")
                    {
                        param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                    }
                    param.Add("@ShopName", DbType.String, objBizzMasterBO.ShopName, ParameterDirection.Input);
                    param.Add("@ShopImage", DbType.String, objBizzMasterBO.ShopImage, ParameterDirection.Input);
                    param.Add("@Address", DbType.String, objBizzMasterBO.Address, ParameterDirection.Input);
                    param.Add("@CityId", DbType.Int64, objBizzMasterBO.CityId, ParameterDirection.Input);
                    param.Add("@Website", DbType.String, objBizzMasterBO.Website, ParameterDirection.Input);
                    param.Add("@MobileNo1", DbType.String, objBizzMasterBO.MobileNo1, ParameterDirection.Input);
                    param.Add("@MobileNo2", DbType.String, objBizzMasterBO.MobileNo2, ParameterDirection.Input);
                    param.Add("@Email", DbType.String, objBizzMasterBO.Email, ParameterDirection.Input);
                    param.Add("@LocationLink", DbType.String, objBizzMasterBO.LocationLink, ParameterDirection.Input);
                    // The address again comes from CommonMethods.GetIPAddress rather than from the
                    // request object.
                    param.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Bizz.AddGetUpdateShops; its first result table, if any, is mapped into
                // ShopList below.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.AddGetUpdateShops", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<ShopList> ShopList = new List<ShopList>();
                // No result table means only code and message are set on the response.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Email is read through the lower-case name "email"; DataRow name
                            // lookup falls back to a case-insensitive match when no column differs
                            // only in case, so it still finds a column named Email. ShopId,
                            // CityId, StateId and OfferCount must be non-null or the call fails
                            // with code "0".
                            ShopList.Add(new ShopList
                            {
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                ShopName = Convert.ToString(dr["ShopName"]),
                                ShopImage = Convert.ToString(dr["ShopImage"]),
                                Address = Convert.ToString(dr["Address"]),
                                Website = Convert.ToString(dr["Website"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                City = Convert.ToString(dr["City"]),
                                StateId = Convert.ToInt32(dr["StateId"]),
                                StateName = Convert.ToString(dr["StateName"]),
                                Email = Convert.ToString(dr["email"]),
                                LocationLink = Convert.ToString(dr["LocationLink"]),
                                OfferCount= Convert.ToInt32(dr["OfferCount"])
                            });
                        }

                        List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                        // The shops are returned inside one BizzMasterBO, in its ShopList
                        // property.
                        strukng.Add(new BizzMasterBO { ShopList = ShopList });
                        resp.responseCode = responseCode;
                        // RecordCount counts the shop rows of the first table.
                        resp.RecordCount = ds.Tables[0].Rows.Count;
                        resp.responseObject = strukng;
                    }
                    else
                    {
                        // An empty first table produces null data and a zero count, not an empty
                        // list.
                        resp.responseObject = null;
                        resp.responseCode = responseCode;
                        resp.RecordCount = 0;
                        resp.responseMessage = responseMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception reaches the caller only as code "0" with its message.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        //-------#------Add and Get assigned advertisement-----#
        public ResponseBizzMasterBO AddGetUpdateAssignedAdvertisement(BizzMasterBO objBizzMasterBO)
        {
            // Each entry of AdvAssignList becomes one AdvId and Position row of a table-valued
            // parameter, sent for every recognised Action. The procedure's first result table is
            // mapped to Advertisement entries and its second to PopUpAdvertisement entries
            // carrying AfterQuestionCount, both returned in one BizzMasterBO.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                // Columns added without a type default to string, so AdvId and Position are stored
                // as text. A structured parameter is matched to its table type by column order, so
                // AdvId must stay first and Position second.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("AdvId");
                dataTable.Columns.Add("Position");
                // Populate the list
                foreach (var item in objBizzMasterBO.AdvAssignList)
                {
                    dataTable.Rows.Add(item.AdvId, item.Position);
                }
                // Reaching here means AdvAssignList was non-null; a null list throws in the loop
                // above and returns code "0", while an empty list sends an empty table.
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Two names are passed because this procedure returns two result sets; both are
                // still read by index below.
                string[] tables = { "For Corner Advertisement", "For FullScreen Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // A null Action throws here, after the table has been built but before any
                // database work.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    if (objBizzMasterBO.Action.ToLower() == "get")
                    {
                        param.Add("@AssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        // Get sends AppId with a null AssignId; deactivate sends the caller's
                        // AssignId with a null AppId.
                        param.Add("AppId", DbType.Int32, objBizzMasterBO.AppId, ParameterDirection.Input);
                        
                    }
                    else
                    {
                        param.Add("@AssignId", DbType.Int32, objBizzMasterBO.AssignId, ParameterDirection.Input);
                        param.Add("AppId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    }
                    // BranchId and PageName are sent by both get and deactivate; Position, dates
                    // and CreatedBy go as DBNull.
                    param.Add("BranchId", DbType.Int32, objBizzMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@Position", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@PageName", DbType.String, objBizzMasterBO.PageName, ParameterDirection.Input);
                    param.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                    // The table-valued parameter is sent on get and deactivate too, holding
                    // whatever AdvAssignList contained.
                    param.AddSQL("@tvp", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "update" || objBizzMasterBO.Action.ToLower() == "save")
                {
                    if (objBizzMasterBO.Action.ToLower() == "update")
                    {
                        // Update identifies the existing assignment by AssignId; save sends DBNull
                        // so no existing assignment is named.
                        param.Add("@AssignId", DbType.Int32, objBizzMasterBO.AssignId, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@AssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    param.Add("AppId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("BranchId", DbType.Int32, objBizzMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@PageName", DbType.String, objBizzMasterBO.PageName, ParameterDirection.Input);
                    param.Add("@Position", DbType.String, objBizzMasterBO.Position, ParameterDirection.Input);
                    // Save and update send both the single Position value and the table of AdvId
                    // and Position rows.
                    param.AddSQL("@tvp", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    // Empty dates go as DBNull; filled ones must be dd-MM-yyyy, for example
                    // "15-08-2024" is sent as "2024-08-15", and any other layout throws
                    // FormatException and returns code "0".
                    if (!string.IsNullOrEmpty(objBizzMasterBO.StartDate))
                    {
                        DateTime parsedDateTime = DateTime.ParseExact(objBizzMasterBO.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // Format it to 'yyyy-MM-dd' for SQL query compatibility
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // Add to parameters
                        param.Add("@StartDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // EndDate is converted independently of StartDate, with the same rule and the
                    // same failure on a wrong layout.
                    if (!string.IsNullOrEmpty(objBizzMasterBO.EndDate))
                    {
                        DateTime parsedDateTime = DateTime.ParseExact(objBizzMasterBO.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // Format it to 'yyyy-MM-dd' for SQL query compatibility
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // Add to parameters
                        param.Add("@EndDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Bizz.AddGetUpdateAssignedAdvertisement; ds is expected to receive two
                // result tables.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.AddGetUpdateAssignedAdvertisement", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                // Both lists start empty and stay empty when their table has no rows.
                List<Advertisement> AdvertisementList = new List<Advertisement>();
                List<PopUpAdvertisement> PopUpAdvertisementList = new List<PopUpAdvertisement>();
                // Once any table exists the response always carries one BizzMasterBO, even if both
                // lists end up empty.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Start and end dates are copied as text and the image path comes from
                            // "ImagePath"; AssignId, AdvId, BranchId, Position and ShopId must be
                            // non-null or the call fails with code "0".
                            AdvertisementList.Add(new Advertisement
                            {
                                AssignId= Convert.ToInt32(dr["AssignId"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                PageName = Convert.ToString(dr["PageName"]),
                                AdvertisementStartDate = Convert.ToString(dr["StartDate"]),
                                AdvertisementEndDate = Convert.ToString(dr["EndDate"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FileName = Convert.ToString(dr["FileName"]),
                                FileExtension = Convert.ToString(dr["FileExtension"]),
                                Link = Convert.ToString(dr["Link"]),
                                Image = Convert.ToString(dr["ImagePath"]),
                                Position = Convert.ToInt32(dr["Position"]),
                                ShopId = Convert.ToInt32(dr["ShopId"])
                            });
                        }
                    }
                    // This reads a second result table without checking Tables.Count; if the
                    // procedure returns only one table the indexer throws and the call returns
                    // code "0" even though the first table was read.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            PopUpAdvertisementList.Add(new PopUpAdvertisement
                            {
                                AssignId = Convert.ToInt32(dr["AssignId"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                PageName = Convert.ToString(dr["PageName"]),
                                AdvertisementStartDate = Convert.ToString(dr["StartDate"]),
                                AdvertisementEndDate = Convert.ToString(dr["EndDate"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FileName = Convert.ToString(dr["FileName"]),
                                FileExtension = Convert.ToString(dr["FileExtension"]),
                                Link = Convert.ToString(dr["Link"]),
                                Image = Convert.ToString(dr["ImagePath"]),
                                Position = Convert.ToInt32(dr["Position"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                AfterQuestionCount=Convert.ToInt32 (dr ["AfterQuestionCount"])
                            });
                        }
                    }
                    // The response's AfterQuestionCount is taken from the first pop-up row only:
                    // if that row holds 3 the response carries 3 whatever later rows hold. An
                    // empty second table, a DBNull value or a column that is not Int32 all make
                    // this throw inside the inner try, which leaves it at 0.
                    int AfterQuestionCount = 0;
                    try
                    {
                        AfterQuestionCount = ds.Tables[1].Rows[0]["AfterQuestionCount"] == null ? 0:(int)ds.Tables[1].Rows[0]["AfterQuestionCount"];
                    }
                    catch (Exception ex)
                    {
                        AfterQuestionCount = 0;
                    }
                    List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                    // Corner list, pop-up list and AfterQuestionCount travel together in this
                    // single BizzMasterBO.
                    strukng.Add(new BizzMasterBO { AdvertisementList = AdvertisementList, PopUpAdvertisementList= PopUpAdvertisementList, AfterQuestionCount= AfterQuestionCount });
                    resp.responseCode = responseCode;
                    // RecordCount counts the first table only: 2 rows there and 5 pop-up rows give
                    // RecordCount 2.
                    resp.RecordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = strukng;
                }
                else
                {
                    // Only when no table comes back at all is responseObject null and RecordCount
                    // 0.
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.RecordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A null AdvAssignList, a bad date, a missing second table or a DBNull numeric
                // column all end as code "0" here.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        //-------#------Add advertisement click count-----#
        public ResponseBizzMasterBO AddAdvertiseClickCount(BizzMasterBO objBizzMasterBO)
        {
            // Records one click on an assigned advertisement: with Action save it sends
            // AssignAdvId, AppAccessId, AppId and the IP address from CommonMethods.GetIPAddress.
            // No rows are read, so the response holds only the procedure's code and message with
            // null data and RecordCount 0.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Bizz.AdvertiseClickCount" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // Any other Action sends only @Action and the outputs.
                if (objBizzMasterBO.Action.ToLower() == "save")
                {
                    param.Add("@AssignAdvId", DbType.Int32, objBizzMasterBO.AssignAdvId, ParameterDirection.Input);
                    param.Add("@AppAccessId", DbType.Int32, objBizzMasterBO.AppAccessId, ParameterDirection.Input);
                    param.Add("@AppId", DbType.Int32, objBizzMasterBO.AppId, ParameterDirection.Input);
                    param.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the output parameters are used after this call.
                db.ExecuteDataSet(CommandType.StoredProcedure, "[Bizz].[AddAdvertiseClickCount]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseObject = null;
                resp.responseCode = responseCode;
                resp.RecordCount = 0;
                resp.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures return code "0" and the exception text, the same as every other method
                // here.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        //-------#------get offer clicks-----#
        public ResponseBizzMasterBO GetOfferClickCountReport(BizzMasterBO objBizzMasterBO)
        {
            // Three report views chosen by Action: 'all' sends ShopId and maps OfferWise rows;
            // 'datewise' sends OfferId and maps DateWise rows plus OfferList rows from a second
            // table; 'selecteddate' sends OfferId and a Date and maps SelectedDate rows. FromDate
            // and ToDate are sent for every Action.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ClickCount", "DateWise" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // An empty FromDate goes as a DBNull of type Date; a filled one must be dd-MM-yyyy
                // and is sent as a yyyy-MM-dd string, for example "31-01-2024" becomes
                // "2024-01-31".
                if (!string.IsNullOrEmpty(objBizzMasterBO.FromDate))
                {
                    param.Add("@FromDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    param.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate uses the same rule; each bound may be left empty on its own.
                if (!string.IsNullOrEmpty(objBizzMasterBO.ToDate))
                {
                    param.Add("@ToDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    param.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                // A null Action has already passed the date code and throws here; an Action that
                // matches none of the three views adds no OfferId, ShopId or Date parameters.
                if (objBizzMasterBO.Action.ToLower() == "all")
                {
                    param.Add("@OfferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                    param.Add("@Date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "datewise")
                {
                    param.Add("@OfferId", DbType.Int32, objBizzMasterBO.OfferId, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "selecteddate")
                {
                    param.Add("@OfferId", DbType.Int32, objBizzMasterBO.OfferId, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // The selected day uses the same dd-MM-yyyy rule; an empty Date is sent as
                    // DBNull.
                    if (!string.IsNullOrEmpty(objBizzMasterBO.Date))
                    {
                        param.Add("@Date", DbType.String, DateTime.ParseExact(objBizzMasterBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@Date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs [Bizz].[GetOfferClicksCountReport]; the view chosen above decides how many
                // tables the mapping below needs.
                db.ExecuteDataSet(CommandType.StoredProcedure, "[Bizz].[GetOfferClicksCountReport]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<OfferWise> offerWiseList = new List<OfferWise>();
                 List<DateWise> dateWiseList = new List<DateWise>();
                List<OfferList> offerList=new List<OfferList>();
                List<SelectedDate> selectedDateList=new List<SelectedDate>();
                // One BizzMasterBO is added per recognised view; for any other Action strukng
                // stays empty and the caller receives an empty list rather than null.
                List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                // There is no Tables.Count check in this method: the procedure must return at
                // least one table, and two for 'datewise', or an indexer throws and the call
                // returns code "0".
                if (objBizzMasterBO.Action.ToLower() == "all")
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // OfferId, ClickCount and ShopId must be non-null; text columns that
                            // are DBNull become empty strings.
                            offerWiseList.Add(new OfferWise
                            {
                                OfferId = Convert.ToInt32(dr["OfferId"]),
                                ClickCount = Convert.ToInt32(dr["ClickCount"]),
                                OfferTitle = Convert.ToString(dr["OfferTitle"]),
                                OfferDescription = Convert.ToString(dr["OfferDescription"]),
                                OfferImage = Convert.ToString(dr["OfferImage"]),
                                OfferLink = Convert.ToString(dr["OfferLink"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                ShopName = Convert.ToString(dr["ShopName"]),
                                ShopImage = Convert.ToString(dr["ShopImage"])
                            });
                        }
                    }
                    // The wrapper is added even when the first table is empty, so 'all' with no
                    // rows still returns one BizzMasterBO with an empty OfferWiseList.
                    strukng.Add(new BizzMasterBO { OfferWiseList = offerWiseList });
                }
                else if (objBizzMasterBO.Action.ToLower() == "datewise")
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Dates are copied as the text Convert.ToString produces, so their
                            // layout depends on the column type and the current culture.
                            dateWiseList.Add(new DateWise
                            {
                                OfferId = Convert.ToInt32(dr["OfferId"]),
                                Date = Convert.ToString(dr["Date"]),
                                ClickCount = Convert.ToInt32(dr["ClickCount"])
                            });
                        }
                       
                    }
                    // The second table is mapped with the same columns and conversions as in
                    // AddGetUpdateOffers, so it must supply all of them, non-null where
                    // Convert.ToInt32 is used.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            offerList.Add(new OfferList
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["Category"]),
                                OfferId = Convert.ToInt32(dr["OfferId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                OfferImage = Convert.ToString(dr["Image"]),
                                OfferLink = Convert.ToString(dr["OfferLink"]),
                                StartDate = Convert.ToString(dr["StartDate"]),
                                EndDate = Convert.ToString(dr["EndDate"]),
                                Rank = Convert.ToInt32(dr["Rank"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                ShopName = Convert.ToString(dr["ShopName"]),
                                ShopImage = Convert.ToString(dr["ShopImage"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Email = Convert.ToString(dr["Email"]),
                                LocationLink = Convert.ToString(dr["LocationLink"]),
                                Address = Convert.ToString(dr["Address"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                City = Convert.ToString(dr["City"]),
                                StateId = Convert.ToInt32(dr["StateId"]),
                                StateName = Convert.ToString(dr["StateName"]),
                                Website = Convert.ToString(dr["Website"])
                            });
                        }
                    }
                    // For 'datewise' the daily counts and the offer details travel in the same
                    // BizzMasterBO.
                    strukng.Add(new BizzMasterBO { DateWiseList = dateWiseList, OfferList = offerList });
                }
                else if (objBizzMasterBO.Action.ToLower() == "selecteddate")
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AppAccessId, ClickCount, ParentId and Children must be non-null;
                            // names and the date are copied as text.
                            selectedDateList.Add(new SelectedDate
                            {
                                Date = Convert.ToString(dr["Date"]),
                                AppAccessDisplayName = Convert.ToString(dr["AppAccessDisplayName"]),
                                AppAccessId  = Convert.ToInt32(dr["AppAccessId"]),
                                ClickCount = Convert.ToInt32(dr["ClickCount"]),
                                ParentId = Convert.ToInt32(dr["ParentId"]),
                                Children = Convert.ToInt32(dr["Children"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"])
                            });
                        }
                    }
                    strukng.Add(new BizzMasterBO { SelectedDateList = selectedDateList });
                }
                resp.responseObject = strukng;
                resp.responseCode = responseCode;
                // RecordCount counts the first table for every view; for 'datewise' the offer rows
                // from the second table are not included.
                resp.RecordCount = ds.Tables[0].Rows.Count;
                resp.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A missing table, a bad date string or a DBNull count all arrive here and return
                // code "0".
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        //-------#------get advertisement clicks-----#
        public ResponseBizzMasterBO  GetAdvertisementClickCountReport(BizzMasterBO objBizzMasterBO)
        {
            // Three views chosen by Action: adv_wise sends ShopId and maps AdvWise rows,
            // appaccessid_wise sends AdvId and maps AppaccessidWise rows, and datewise sends AdvId
            // and AppAccessId and maps DateWiseAdv rows. All three read only the first result
            // table, and FromDate and ToDate are sent for each.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ClickCount", "DateWise" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // Empty bounds go as DBNull dates; filled ones must be dd-MM-yyyy, for example
                // "01-02-2024" becomes "2024-02-01".
                if (!string.IsNullOrEmpty(objBizzMasterBO.FromDate))
                {
                    param.Add("@FromDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    param.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objBizzMasterBO.ToDate))
                {
                    param.Add("@ToDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    param.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                // The underscore is part of the match after lowercasing; "advwise" matches no
                // branch and the caller gets an empty list.
                if (objBizzMasterBO.Action.ToLower() == "adv_wise")
                {
                    param.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                    param.Add("@AppaccessId", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "appaccessid_wise")
                {
                    param.Add("@AdvId", DbType.Int32, objBizzMasterBO.AdvId, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@AppaccessId", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "datewise")
                {
                    param.Add("@AdvId", DbType.Int32, objBizzMasterBO.AdvId, ParameterDirection.Input);
                    param.Add("@ShopId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Only the datewise view sends AppAccessId, as Int64; the other two views send
                    // it as DBNull.
                    param.Add("@AppaccessId", DbType.Int64,objBizzMasterBO.AppAccessId, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs [Bizz].[GetAdvertisementsClickCountReport]; a missing first table makes the
                // mapping below throw.
                db.ExecuteDataSet(CommandType.StoredProcedure, "[Bizz].[GetAdvertisementsClickCountReport]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<AdvWise> advWiseList = new List<AdvWise>();
                List<AppaccessidWise> appaccessidWiseList = new List<AppaccessidWise>();
                List<DateWiseAdv> dateWiseAdvList = new List<DateWiseAdv>();
                // As in the offer report, an unrecognised Action leaves strukng empty and the
                // caller receives an empty list.
                List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                if (objBizzMasterBO.Action.ToLower() == "adv_wise")
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId, ClickCount, AdvId and ShopId must be non-null; contact
                            // text columns that are DBNull become empty strings.
                            advWiseList.Add(new AdvWise
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClickCount = Convert.ToInt32(dr["ClickCount"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                AdvImage = Convert.ToString(dr["AdvImage"]),
                                Link = Convert.ToString(dr["Link"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                ShopName = Convert.ToString(dr["ShopName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                Email = Convert.ToString(dr["Email"]),
                                Website = Convert.ToString(dr["Website"])
                            });
                        }
                    }
                    strukng.Add(new BizzMasterBO { AdvWiseList = advWiseList });
                }
                else if (objBizzMasterBO.Action.ToLower() == "appaccessid_wise")
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AppaccessId and ParentId are read as Int64 here; CityId, StateId,
                            // Children and ClickCount as Int32, all of which throw on DBNull.
                            appaccessidWiseList.Add(new AppaccessidWise
                            {
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                AppaccessId = Convert.ToInt64(dr["AppaccessId"]),
                                ParentId = Convert.ToInt64(dr["ParentId"]),
                                ClickCount = Convert.ToInt32(dr["ClickCount"]),
                                FatherName= Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                Children = Convert.ToInt32(dr["Children"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                City = Convert.ToString(dr["City"]),
                                StateId = Convert.ToInt32(dr["StateId"]),
                                State = Convert.ToString(dr["State"])
                            });
                        }
                    }
                    strukng.Add(new BizzMasterBO { AppaccessidWiseList = appaccessidWiseList });
                }
                else if (objBizzMasterBO.Action.ToLower() == "datewise")
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This view reads AppAccessId and ParentId as Int32, so a stored value
                            // above Int32.MaxValue throws OverflowException and the call returns
                            // code "0", although the appaccessid_wise view reads the same names as
                            // Int64.
                            dateWiseAdvList.Add(new DateWiseAdv
                            {
                                Date=Convert.ToString(dr["Date"]),
                                AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                ClickCount = Convert.ToInt32(dr["ClickCount"]),
                                ParentId = Convert.ToInt32(dr["ParentId"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                            });
                        }
                    }
                    strukng.Add(new BizzMasterBO { DateWiseAdvList = dateWiseAdvList });
                }
                resp.responseObject = strukng;
                resp.responseCode = responseCode;
                // RecordCount is the first table's row count for every view, including zero when
                // the table is empty.
                resp.RecordCount = ds.Tables[0].Rows.Count;
                resp.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception leaves the method only as code "0" with its message.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        
        //-------#------get Advertisement For QuizApp-----#
        public ResponseBizzMasterBO AddGetUpdateAdvertisementForQuizApp(BizzMasterBO objBizzMasterBO)
        {
            // Maintains the advertisement records themselves for a shop: ShopId is sent for every
            // Action, get and deactivate send DBNull for title, link and image path, and save and
            // update send them from Title, Link and Image, with AdvId null on save.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                // A null Action fails here with code "0"; an unknown Action sends only @Action,
                // ShopId and the outputs.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    param.Add("@ImagePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@AdvTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (objBizzMasterBO.Action.ToLower() == "get")
                    {
                        param.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                        param.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // Deactivate names the advertisement by AdvId and passes CreatedBy; get
                        // sends both as DBNull.
                        param.Add("@AdvId", DbType.Int32, objBizzMasterBO.AdvId, ParameterDirection.Input);
                        param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    }
                }
                else if (objBizzMasterBO.Action.ToLower() == "save" || objBizzMasterBO.Action.ToLower() == "update")
                {
                    if (objBizzMasterBO.Action.ToLower() == "save")
                    {
                        param.Add("AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("AdvId", DbType.Int32, objBizzMasterBO.AdvId, ParameterDirection.Input);
                    }
                    // The title comes from the request's Title and the image path from Image, the
                    // same fields offers use.
                    param.Add("@AdvTitle", DbType.String, objBizzMasterBO.Title, ParameterDirection.Input);
                    param.Add("@Link", DbType.String, objBizzMasterBO.Link, ParameterDirection.Input);
                    param.Add("@ImagePath", DbType.String, objBizzMasterBO.Image, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs [Bizz].[AddGetUpdateAdvertisement]; only its first table is mapped.
                db.ExecuteDataSet(CommandType.StoredProcedure, "[Bizz].[AddGetUpdateAdvertisement]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<Advertisement> AdvertisementList = new List<Advertisement>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // "imagepath" and "link" are written in lower case; DataRow lookup by
                            // name falls back to a case-insensitive match, so columns named
                            // ImagePath and Link are still found. ShopId and AdvId must be
                            // non-null.
                            AdvertisementList.Add(new Advertisement
                            {
                                Title = Convert.ToString(dr["AdvTitle"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                ShopName = Convert.ToString(dr["ShopName"]),
                                ShopImage = Convert.ToString(dr["ShopImage"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                Image = Convert.ToString(dr["imagepath"]),
                                Link = Convert.ToString(dr["link"])
                            });
                        }
                        List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                        strukng.Add(new BizzMasterBO { AdvertisementList = AdvertisementList });
                        resp.responseCode = responseCode;
                        // RecordCount is the number of advertisement rows in the first table.
                        resp.RecordCount = ds.Tables[0].Rows.Count;
                        resp.responseObject = strukng;
                    }
                    else
                    {
                        // An empty first table returns null data and a zero count.
                        resp.responseObject = null;
                        resp.responseCode = responseCode;
                        resp.RecordCount = 0;
                        resp.responseMessage = responseMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures surface only as code "0" and the exception text.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Sends quiz menu to school pairs as a table-valued parameter built from QuizMenuAssign:
        /// get adds SchoolId, save adds no SchoolId, deactivate adds SchoolId and the AssignIds
        /// string. Rows from the first result table become QuizMenuList entries with their AssignId
        /// and school, returned in one BizzMasterBO.
        /// </summary>
        public ResponseBizzMasterBO AddGetDeactivateQuizMenu(BizzMasterBO objBizzMasterBO)
        {
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                // The table is built before Action is examined, so QuizMenuAssign must be non-null
                // even for get; a null list throws in the loop and returns code "0". Untyped
                // columns hold MenuId and SchoolId as text, in that column order.
                DataTable menuIds = new DataTable();
                menuIds.Columns.Add("MenuId");
                menuIds.Columns.Add("SchoolId");
                foreach (var item in objBizzMasterBO.QuizMenuAssign)
                {
                    menuIds.Rows.Add(item.MenuId, item.SchoolId);
                }
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "For Corner Advertisement", "For FullScreen Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);

                // Only get, save and deactivate, in any case, add parameters. @CreatedBy is Int32
                // on get and Int64 on the other two.
                if (objBizzMasterBO.Action.ToLower() == "get")
                {
                    param.Add("@AssignIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SchoolId", DbType.Int32, objBizzMasterBO.SchoolId, ParameterDirection.Input);
                    param.AddSQL("@MenuTvp", SqlDbType.Structured, menuIds, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int32, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "save")
                {
                    // Save sends the pairs and CreatedBy, with SchoolId and AssignIds as DBNull.
                    param.AddSQL("@MenuTvp", SqlDbType.Structured, menuIds, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    param.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@AssignIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    param.AddSQL("@MenuTvp", SqlDbType.Structured, menuIds, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    param.Add("@SchoolId", DbType.Int32, objBizzMasterBO.SchoolId, ParameterDirection.Input);
                    // AssignIds is passed through unchanged as one string parameter.
                    param.Add("@AssignIds", DbType.String, objBizzMasterBO.AssignIds, ParameterDirection.Input);

                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Quiz.sp_AssignQuizMenus; only its first table is mapped.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.sp_AssignQuizMenus", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<QuizMenuList> QuizMenuList = new List<QuizMenuList>();
                // Once a table exists the response always has one BizzMasterBO, with an empty
                // QuizMenuList when the table has no rows.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AssignId and MenuId must be non-null; the school is copied as text
                            // from "School".
                            QuizMenuList.Add(new QuizMenuList
                            {
                                AssignId = Convert.ToInt32(dr["AssignId"]),
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                MenuUrl = Convert.ToString(dr["MenuUrl"]),
                                School = Convert.ToString(dr["School"])
                            });
                        }
                    }
                    List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                    strukng.Add(new BizzMasterBO { QuizMenuList = QuizMenuList });
                    resp.responseCode = responseCode;
                    // RecordCount counts the rows of the first table, which may be zero.
                    resp.RecordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = strukng;
                }
                else
                {
                    // Null data and a zero count come back only when the procedure returns no
                    // table.
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.RecordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception, including one from a null QuizMenuAssign, returns code "0" here.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        public  ResponseBizzMasterBO GetQuizMenu(BizzMasterBO objBizzMasterBO)
        {
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "For Corner Advertisement", "For FullScreen Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No filter parameters exist here, so the procedure's result depends on Action
                // alone.
                db.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[sp_GetQuizMenus]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<QuizMenuList> QuizMenuList = new List<QuizMenuList>();
                // As in AddGetDeactivateQuizMenu, any returned table produces one BizzMasterBO,
                // even with an empty list.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            QuizMenuList.Add(new QuizMenuList
                            {
                                MenuId = Convert.ToInt32(dr["Id"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                MenuUrl = Convert.ToString(dr["MenuUrl"])
                            });
                        }
                    }
                    List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                    strukng.Add(new BizzMasterBO { QuizMenuList = QuizMenuList });
                    resp.responseCode = responseCode;
                    // RecordCount is the number of menu rows in the first table.
                    resp.RecordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = strukng;
                }
                else
                {
                    // Only a missing result table leads to null data.
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.RecordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures return code "0" with the exception message.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        //-------#------Add and Get all assigned advertisement-----#
        public ResponseBizzMasterBO AddGetUpdateAllAssignedAdvertisement(BizzMasterBO objBizzMasterBO)
        {
            // Handles one AdvId at a time with BrnchId sent as a string BranchId parameter and an
            // AfterQuestion value, without any table-valued parameter. Get sends a null AssignId,
            // deactivate the caller's AssignId; save and update add dates, Position, PageName and
            // CreatedBy, with AssignId null on save.
            ResponseBizzMasterBO resp = new ResponseBizzMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    if (objBizzMasterBO.Action.ToLower() == "get")
                    {
                        param.Add("@AssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@AssignId", DbType.Int32, objBizzMasterBO.AssignId, ParameterDirection.Input);
                    }
                    // BrnchId is sent as a string, whereas the mapping below reads BranchId back
                    // as Int32.
                    param.Add("BranchId", DbType.String, objBizzMasterBO.BrnchId, ParameterDirection.Input);
                    param.Add("AdvId", DbType.Int32, objBizzMasterBO.AdvId, ParameterDirection.Input);
                    param.Add("@Position", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@PageName", DbType.String, objBizzMasterBO.PageName, ParameterDirection.Input);
                    param.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                    // Get and deactivate send AfterQuestion as DBNull; save and update take it
                    // from AfterQuestionCount.
                    param.Add("@AfterQuestion", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBizzMasterBO.Action.ToLower() == "update" || objBizzMasterBO.Action.ToLower() == "save")
                {
                    if (objBizzMasterBO.Action.ToLower() == "update")
                    {
                        param.Add("@AssignId", DbType.Int32, objBizzMasterBO.AssignId, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@AssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    param.Add("BranchId", DbType.String, objBizzMasterBO.BrnchId, ParameterDirection.Input);
                    param.Add("AdvId", DbType.Int32, objBizzMasterBO.AdvId, ParameterDirection.Input);
                    param.Add("AfterQuestion", DbType.Int32, objBizzMasterBO.AfterQuestionCount, ParameterDirection.Input);
                    param.Add("@PageName", DbType.String, objBizzMasterBO.PageName, ParameterDirection.Input);
                    param.Add("@Position", DbType.String, objBizzMasterBO.Position, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int64, objBizzMasterBO.CreatedBy, ParameterDirection.Input);
                    // Dates follow the dd-MM-yyyy rule: "10-10-2024" is sent as "2024-10-10", an
                    // empty value as DBNull, and any other layout throws and returns code "0".
                    if (!string.IsNullOrEmpty(objBizzMasterBO.StartDate))
                    {
                        DateTime parsedDateTime = DateTime.ParseExact(objBizzMasterBO.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // Format it to 'yyyy-MM-dd' for SQL query compatibility
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // Add to parameters
                        param.Add("@StartDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objBizzMasterBO.EndDate))
                    {
                        DateTime parsedDateTime = DateTime.ParseExact(objBizzMasterBO.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // Format it to 'yyyy-MM-dd' for SQL query compatibility
                        string formattedDate = parsedDateTime.ToString("yyyy-MM-dd");

                        // Add to parameters
                        param.Add("@EndDate", DbType.String, formattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Bizz.[AllAssignAdvertisement]; only the first table is mapped.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.[AllAssignAdvertisement]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<Advertisement> AdvertisementList = new List<Advertisement>();
                List<PopUpAdvertisement> PopUpAdvertisementList = new List<PopUpAdvertisement>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows of the only mapped table become PopUpAdvertisement entries with
                            // their AfterQuestionCount; AdvertisementList is returned empty.
                            // AssignId, AdvId, BranchId, Position, ShopId and AfterQuestionCount
                            // must be non-null.
                            PopUpAdvertisementList.Add(new PopUpAdvertisement
                            {
                                AssignId = Convert.ToInt32(dr["AssignId"]),
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                PageName = Convert.ToString(dr["PageName"]),
                                AdvertisementStartDate = Convert.ToString(dr["StartDate"]),
                                AdvertisementEndDate = Convert.ToString(dr["EndDate"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FileName = Convert.ToString(dr["FileName"]),
                                FileExtension = Convert.ToString(dr["FileExtension"]),
                                Link = Convert.ToString(dr["Link"]),
                                Image = Convert.ToString(dr["ImagePath"]),
                                Position = Convert.ToInt32(dr["Position"]),
                                ShopId = Convert.ToInt32(dr["ShopId"]),
                                AfterQuestionCount= Convert.ToInt32(dr["AfterQuestionCount"])
                            });
                        }

                    }

                    List<BizzMasterBO> strukng = new List<BizzMasterBO>();
                    // Both lists travel in one BizzMasterBO, so callers read this method's rows
                    // from PopUpAdvertisementList.
                    strukng.Add(new BizzMasterBO { AdvertisementList = AdvertisementList, PopUpAdvertisementList= PopUpAdvertisementList });
                    resp.responseCode = responseCode;
                    // RecordCount equals the pop-up rows mapped, including zero.
                    resp.RecordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = strukng;
                }
                else
                {
                    // Null data appears only when no table is returned.
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.RecordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A bad date, a null Action or a DBNull numeric column all end here as code "0".
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }


        //-------#------Add and Get prize distributor-----#
        public ResponseClass<PrizeDistributor> AddGetUpdatePrizeDistributor(BizzMasterBO objBizzMasterBO)
        {
            // Returns a ResponseClass<PrizeDistributor> whose responseObject is the list itself,
            // with no BizzMasterBO wrapper, and whose count is in recordCount. Get and deactivate
            // send BranchId, with Id only on deactivate; save sends BranchId with a null Id,
            // update sends Id with a null BranchId.
            ResponseClass<PrizeDistributor> resp = new ResponseClass<PrizeDistributor>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // A null Action throws here and returns code "0"; an unknown Action sends only
                // @Action and the outputs.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    if (objBizzMasterBO.Action.ToLower() == "deactivate")
                    {
                        param.Add("@Id", DbType.Int32, objBizzMasterBO.Id, ParameterDirection.Input);

                    }
                    else
                    {
                        param.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    }
                    // Get and deactivate send AppaccessId and all contact fields as DBNull.
                    param.Add("@AppaccessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objBizzMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ContactPerson", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Location", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objBizzMasterBO.Action.ToLower() == "update" || objBizzMasterBO.Action.ToLower() == "save")
                {
                    // Update sends BranchId as DBNull, so a branch cannot be supplied through an
                    // update call; save is the branch that carries it.
                    if (objBizzMasterBO.Action.ToLower() == "update")
                    {
                        param.Add("@Id", DbType.Int32, objBizzMasterBO.Id, ParameterDirection.Input);
                        param.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@BranchId", DbType.Int32, objBizzMasterBO.BranchId, ParameterDirection.Input);
                        param.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    // AppAccessId is sent as Int32 for both save and update, next to the name,
                    // contact and location fields.
                    param.Add("@AppaccessId", DbType.Int32, objBizzMasterBO.AppAccessId, ParameterDirection.Input);
                    param.Add("@Name", DbType.String, objBizzMasterBO.Name, ParameterDirection.Input);
                    param.Add("@ContactNo", DbType.String, objBizzMasterBO.ContactNo, ParameterDirection.Input);
                    param.Add("@ContactPerson", DbType.String, objBizzMasterBO.ContactPerson, ParameterDirection.Input);
                    param.Add("@Address", DbType.String, objBizzMasterBO.Address, ParameterDirection.Input);
                    param.Add("@Location", DbType.String, objBizzMasterBO.Location, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Quiz.[Sp_PrizeDistributor]; only its first table is mapped.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.[Sp_PrizeDistributor]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
               List<PrizeDistributor> prizeDistributor = new List<PrizeDistributor>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AppAccessId is the one guarded column: DBNull or null maps to 0. Id,
                            // IsActive and BranchId must be non-null, otherwise Convert.ToInt32
                            // throws and the call returns code "0".
                            prizeDistributor.Add(new PrizeDistributor
                            {
                                
                                Id = Convert.ToInt32(dr["Id"]),
                                Name = Convert.ToString(dr["Name"]),
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                                ContactPerson= Convert.ToString(dr["ContactPerson"]),    
                                Address = Convert.ToString(dr["Address"]),   
                                Location = Convert.ToString(dr["Location"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchId = Convert.ToInt32 (dr["BranchId"]),
                                AppAccessId = dr["AppAccessId"] ==DBNull .Value || dr["AppAccessId"]==null ? 0: Convert.ToInt32(dr["AppAccessId"])

                            });
                        }
                    }
                    resp.responseCode = responseCode;
                    resp.recordCount = ds.Tables[0].Rows.Count;
                    // An empty table yields an empty list with recordCount 0, not null; null comes
                    // only when no table is returned.
                    resp.responseObject = prizeDistributor;
                }
                else
                {
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.recordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Exceptions are reported as code "0" with their message.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }


       //-------#------Add and Get refer prize distributor-----#
        public ResponseClass<PrizeDistributor> AddGetUpdateReferPrizeDistributor(BizzMasterBO objBizzMasterBO)
        {
            // Uses the same parameters, branches and row mapping as AddGetUpdatePrizeDistributor,
            // run against Refer.[Sp_ReferPrizeDistributor]; a column change in either procedure
            // has to be matched in the mapping of the method that calls it.
            ResponseClass<PrizeDistributor> resp = new ResponseClass<PrizeDistributor>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Distributor List" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // Get sends a null Id and deactivate the caller's Id; both send BranchId from the
                // request.
                if (objBizzMasterBO.Action.ToLower() == "get" || objBizzMasterBO.Action.ToLower() == "deactivate")
                {
                    if (objBizzMasterBO.Action.ToLower() == "deactivate")
                    {
                        param.Add("@Id", DbType.Int32, objBizzMasterBO.Id, ParameterDirection.Input);

                    }
                    else
                    {
                        param.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    }
                    param.Add("@AppaccessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objBizzMasterBO.BranchId, ParameterDirection.Input);
                    param.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ContactPerson", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Location", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objBizzMasterBO.Action.ToLower() == "update" || objBizzMasterBO.Action.ToLower() == "save")
                {
                    // As in the quiz version, update carries Id with a DBNull BranchId and save
                    // carries BranchId with a DBNull Id.
                    if (objBizzMasterBO.Action.ToLower() == "update")
                    {
                        param.Add("@Id", DbType.Int32, objBizzMasterBO.Id, ParameterDirection.Input);
                        param.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        param.Add("@BranchId", DbType.Int32, objBizzMasterBO.BranchId, ParameterDirection.Input);
                        param.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    param.Add("@AppaccessId", DbType.Int32, objBizzMasterBO.AppAccessId, ParameterDirection.Input);
                    param.Add("@Name", DbType.String, objBizzMasterBO.Name, ParameterDirection.Input);
                    param.Add("@ContactNo", DbType.String, objBizzMasterBO.ContactNo, ParameterDirection.Input);
                    param.Add("@ContactPerson", DbType.String, objBizzMasterBO.ContactPerson, ParameterDirection.Input);
                    param.Add("@Address", DbType.String, objBizzMasterBO.Address, ParameterDirection.Input);
                    param.Add("@Location", DbType.String, objBizzMasterBO.Location, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Refer.[Sp_ReferPrizeDistributor]; only the first result table is mapped.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Refer.[Sp_ReferPrizeDistributor]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
               List<PrizeDistributor> prizeDistributor = new List<PrizeDistributor>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AppAccessId is mapped to 0 when DBNull; the other numeric columns
                            // must be non-null.
                            prizeDistributor.Add(new PrizeDistributor
                            {
                                
                                Id = Convert.ToInt32(dr["Id"]),
                                Name = Convert.ToString(dr["Name"]),
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                                ContactPerson= Convert.ToString(dr["ContactPerson"]),    
                                Address = Convert.ToString(dr["Address"]),   
                                Location = Convert.ToString(dr["Location"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchId = Convert.ToInt32 (dr["BranchId"]),
                                AppAccessId = dr["AppAccessId"] ==DBNull .Value || dr["AppAccessId"]==null ? 0: Convert.ToInt32(dr["AppAccessId"])

                            });
                        }
                    }
                    resp.responseCode = responseCode;
                    resp.recordCount = ds.Tables[0].Rows.Count;
                    // An empty table still produces an empty list and recordCount 0.
                    resp.responseObject = prizeDistributor;
                }
                else
                {
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.recordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                resp.responseCode = "0";
                // Any failure returns code "0" with the exception text.
                resp.responseMessage = ex.Message;
            }
            return resp;
        }
        List<prizeDistributionStd> prizeDistributionStds { get; set; }

        public ResponseClass<prizeDistributionStd> GetStudentForPrizeDistribution(BizzMasterBO objBizzMasterBO)
        {
            ResponseClass<prizeDistributionStd> resp = new ResponseClass<prizeDistributionStd>();
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetStudentForPrizeDistribution", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<prizeDistributionStd> prizeDistributionStds = new List<prizeDistributionStd>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // dateValue and dateValue2 are the out targets of the two TryParse
                            // calls for the current row.
                            DateTime dateValue;
                            DateTime dateValue2;

                            // Both dates are re-read with TryParse and formatted as dd-MMM-yyyy in
                            // the current culture, so under an English culture 5 March 2024
                            // becomes "05-Mar-2024"; a DBNull or unreadable value becomes null
                            // instead of failing the call. resultId, examId, studentId, prizeId,
                            // itemId and passPercentage must be non-null, otherwise the call
                            // returns code "0".
                            prizeDistributionStds.Add(new prizeDistributionStd
                            {
                                resultId = Convert.ToInt32(dr["resultId"]), // Convert to int
                                examId = Convert.ToInt32(dr["examId"]),    // Convert to int
                                position = Convert.ToString(dr["position"]), // Keep as string
                                studentId = Convert.ToInt32(dr["studentId"]), // Convert to int
                                prizeId = Convert.ToInt32(dr["prizeId"]),    // Convert to int
                                itemId = Convert.ToInt32(dr["itemId"]),     // Convert to int
                                examName = Convert.ToString(dr["examName"]), // Keep as string
                                resultDate = (dr["resultDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["resultDate"]), out dateValue))
                                             ? dateValue.ToString("dd-MMM-yyyy")
                                             : null,
                                examDate = (dr["examStartDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["examStartDate"]), out dateValue2))
                                             ? dateValue2.ToString("dd-MMM-yyyy")
                                             : null,
                                passPercentage = Convert.ToInt32(dr["passPercentage"]), // Convert to int
                                studentName = Convert.ToString(dr["studentName"]), // Keep as string
                                className = Convert.ToString(dr["className"]), // Keep as string
                                sectionName = Convert.ToString(dr["sectionName"]), // Keep as string
                                BranchName = Convert.ToString(dr["branchName"]), // Keep as string
                                itemName = Convert.ToString(dr["itemName"]), // Keep as string
                                prizePhoto = Convert.ToString(dr["prizePhoto"]), // Keep as string
                                contact = Convert.ToString(dr["Contact"])    // Keep as string
                            });
                        }
                    }
                    // This success path also writes responseMessage again; the value is the same
                    // procedure message set above.
                    resp.responseCode = responseCode;
                    resp.responseMessage = responseMessage;
                    // recordCount equals the rows mapped; an empty table gives an empty list and
                    // 0.
                    resp.recordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = prizeDistributionStds;
                }
                else
                {
                    // Only a missing result table produces null data.
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.recordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A DBNull in a required numeric column ends here as code "0".
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Each entry of AssignPrizesToStudent becomes one row of a table-valued parameter. Action
        /// getassigned sends null DistributorId and Remarks, any other Action sends DistributionId
        /// and Remarks from the request, and both send DistributionDate and the table. Returned
        /// rows combine distributor fields, the assignment id and the result details also read by
        /// GetStudentForPrizeDistribution.
        /// </summary>
        public ResponseClass<prizeDistributionStd> AssignPrizeDistributortoStudent(BizzMasterBO objBizzMasterBO)
        {
            ResponseClass<prizeDistributionStd> resp = new ResponseClass<prizeDistributionStd>();
            try
            {
                // Columns are untyped, so values are stored as text, and the order PrizeId,
                // ResultId, StudentId, ItemId must match the table type by position. A null
                // AssignPrizesToStudent throws in the loop below and returns code "0".
                DataTable dataTable = new DataTable();
                 dataTable.Columns.Add("PrizeId");
                 dataTable.Columns.Add("ResultId");
                 dataTable.Columns.Add("StudentId");
                 dataTable.Columns.Add("ItemId");
                // Populate the list
                 foreach (var item in objBizzMasterBO.AssignPrizesToStudent)
                 {
                     dataTable.Rows.Add(item.PrizeId, item.ResultId, item.StudentId, item.ItemId);
                 }
                
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign Advertisement" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // An empty DistributionDate goes as DBNull; a filled one must be dd-MM-yyyy, for
                // example "20-11-2024" is sent as "2024-11-20".
                if (!string.IsNullOrEmpty(objBizzMasterBO.DistributionDate))
                {
                    param.Add("@DistributionDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.DistributionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    
                    param.Add("@DistributionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // An exact, case-sensitive comparison, unlike the lowercased checks in the other
                // methods: "GetAssigned" does not match and takes the else branch, sending
                // DistributorId and Remarks. A null Action also takes the else branch here instead
                // of throwing.
                if (objBizzMasterBO.Action =="getassigned")
                {
                    param.Add("@DistributorId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.AddSQL("@tvp", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                }
                else
                {
                    // The request's DistributionId is sent as the @DistributorId string parameter.
                    param.Add("@DistributorId", DbType.String, objBizzMasterBO.DistributionId, ParameterDirection.Input);
                    param.Add("@Remarks", DbType.String, objBizzMasterBO.Remarks, ParameterDirection.Input);
                    param.AddSQL("@tvp", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                }
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs Quiz.AssignPrizeDistributortoStudent; only the first table is mapped.
                db.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.AssignPrizeDistributortoStudent", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<prizeDistributionStd> prizeDistributionStds = new List<prizeDistributionStd>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Out targets for the two TryParse calls of this row.
                            DateTime dateValue;
                            DateTime dateValue2;

                          
                            // assigned holds the row's AssignId, address comes from "pd_Address"
                            // and contact from "contact". Dates are reformatted to dd-MMM-yyyy or
                            // set to null, as in GetStudentForPrizeDistribution; BranchId,
                            // AssignId and the id columns must be non-null.
                            prizeDistributionStds.Add(new prizeDistributionStd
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
                                resultId = Convert.ToInt32(dr["resultId"]), // Convert to int
                                examId = Convert.ToInt32(dr["examId"]),    // Convert to int
                                position = Convert.ToString(dr["position"]), // Keep as string
                                studentId = Convert.ToInt32(dr["studentId"]), // Convert to int
                                prizeId = Convert.ToInt32(dr["prizeId"]),    // Convert to int
                                itemId = Convert.ToInt32(dr["itemId"]),     // Convert to int
                                examName = Convert.ToString(dr["examName"]), // Keep as string
                                resultDate = (dr["resultDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["resultDate"]), out dateValue))
                                             ? dateValue.ToString("dd-MMM-yyyy")
                                             : null,
                                examDate = (dr["examStartDate"] != DBNull.Value && DateTime.TryParse(Convert.ToString(dr["examStartDate"]), out dateValue2))
                                             ? dateValue2.ToString("dd-MMM-yyyy")
                                             : null,
                                passPercentage = Convert.ToInt32(dr["passPercentage"]), // Convert to int
                                studentName = Convert.ToString(dr["studentName"]), // Keep as string
                                className = Convert.ToString(dr["className"]), // Keep as string
                                sectionName = Convert.ToString(dr["sectionName"]), // Keep as string
                                address = Convert.ToString(dr["pd_Address"]), // Keep as string
                                itemName = Convert.ToString(dr["itemName"]), // Keep as string
                                prizePhoto = Convert.ToString(dr["prizePhoto"]), // Keep as string
                                contact = Convert.ToString(dr["contact"])    // Keep as string
                            });
                        }
                    }
                    resp.responseCode = responseCode;
                    resp.responseMessage = responseMessage;
                    // recordCount counts the returned rows, zero included.
                    resp.recordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = prizeDistributionStds;
                }
                else
                {
                    // Null data comes back only when the procedure returns no table.
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.recordCount = 0;
                    resp.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A bad DistributionDate, a null list or a DBNull id column end here as code "0".
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        //-------#------Get advertisement click count-----#
        public ResponseClass<Advertisement> GetAdvertisementClickCount(BizzMasterBO objBizzMasterBO)
        {
            // Has no Action branches: it always sends FromDate, ToDate and ShopId and maps each
            // row to an Advertisement with its ClickCount, returned as the list itself in a
            // ResponseClass.
            ResponseClass<Advertisement> resp = new ResponseClass<Advertisement>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ClickCount", "DateWise" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // Empty bounds go as DBNull dates; filled ones must be dd-MM-yyyy, for example
                // "01-04-2024" becomes "2024-04-01", or ParseExact throws and the call returns
                // code "0".
                if (!string.IsNullOrEmpty(objBizzMasterBO.FromDate))
                {
                    param.Add("@FromDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    param.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objBizzMasterBO.ToDate))
                {
                    param.Add("@ToDate", DbType.String, DateTime.ParseExact(objBizzMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    param.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                param.Add("@ShopId", DbType.Int32, objBizzMasterBO.ShopId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs bizz.GetAdvertisementClickCount with the shop and optional date range.
                db.ExecuteDataSet(CommandType.StoredProcedure, "bizz.GetAdvertisementClickCount", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                List<Advertisement> AdvertisementList = new List<Advertisement>();
                // There is no Tables.Count check: a procedure returning no table throws here and
                // the call returns code "0". An empty table gives a null responseObject, not an
                // empty list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // AdvId, ShopId and ClickCount must be non-null; the image comes from
                        // "ImagePath".
                        AdvertisementList.Add(new Advertisement
                        {
                            AdvId = Convert.ToInt32(dr["AdvId"]),
                            Title = Convert.ToString(dr["AdvTitle"]),
                            Image = Convert.ToString(dr["ImagePath"]),
                            Link = Convert.ToString(dr["Link"]),
                            ShopId = Convert.ToInt32(dr["ShopId"]),
                            ShopName = Convert.ToString(dr["ShopName"]),
                            ShopImage = Convert.ToString(dr["ShopImage"]),
                            ClickCount = Convert.ToInt32(dr["ClickCount"])
                        });
                    }
                    resp.responseCode = responseCode;
                    // recordCount equals the number of advertisement rows returned.
                    resp.recordCount = ds.Tables[0].Rows.Count;
                    resp.responseObject = AdvertisementList;
                    resp.responseMessage = responseMessage;
                }
                else
                {
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.recordCount = 0;
                    resp.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                resp.responseCode = "0";
                // Any exception reaches the caller as code "0" with its message.
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

        //-------#------Delete assigned distributor to student-----#
        public ResponseClass<Advertisement> DeleteAssignedDistributorToStudents(BizzMasterBO objBizzMasterBO)
        {
            // Sends the request's AssignId as @Id to Quiz.DeleteAssignedDistributorToStudents; no
            // rows are read, so responseObject is always null and recordCount 0, and the outcome
            // is carried only by the code and message.
            ResponseClass<Advertisement> resp = new ResponseClass<Advertisement>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ClickCount", "DateWise" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objBizzMasterBO.Action, ParameterDirection.Input);
                // The id travels as AssignId on the request object, not Id.
                param.Add("@Id", DbType.Int32, objBizzMasterBO.AssignId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.DeleteAssignedDistributorToStudents", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                resp.responseMessage = responseMessage;
                resp.responseCode = responseCode;
                // This assigns the instance property, not a local: on the shared object from
                // _getInstance, the previous AdvertisementList value is replaced by an empty list
                // for every caller.
                AdvertisementList = new List<Advertisement>();
               
                    resp.responseObject = null;
                    resp.responseCode = responseCode;
                    resp.recordCount = 0;
                    resp.responseMessage = responseMessage;
                
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A null request, a missing connection setting or a database error are reported as
                // code "0" with the exception text.
                resp.responseCode = "0";
                resp.responseMessage = ex.Message;
            }
            return resp;
        }

    }
}
