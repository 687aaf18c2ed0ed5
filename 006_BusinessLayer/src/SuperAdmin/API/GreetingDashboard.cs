/*
 * Loads dashboard data from SQL Server stored procedures and turns the returned result sets into
 * business objects for a single response. Each public method follows the same path. It reads the
 * connection string from application-level settings and passes the caller's Action, CreatedBy and
 * AppAccessId plus the client IP to one procedure. It then walks the returned tables by position,
 * turning rows into thought, category, festival and sub-category objects, and joins festival rows
 * to their image rows in memory by FestivalId. The methods differ only in the procedure they call
 * and how many result tables they read. Each wraps its work in a single catch that reports
 * failures through the response code and message instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.SuperAdmin.BO;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Besides the lists, every method also creates its own CommandExecutor, SpParameters and
    /// DataSet on each call, so the one shared instance carries no database state from one request
    /// to the next.
    /// </summary>
    public class GreetingDashboard
    {
        /// <summary>
        /// Backing field for _getInstance. It is null until that property is first read, and
        /// because it is static, a single instance serves the whole application domain.
        /// </summary>
        private static GreetingDashboard greetingDashboard;
        /// <summary>
        /// The instance is created on first read and reused afterwards. The methods build their
        /// lists in local variables and do not set the list properties below.
        /// </summary>
        public static GreetingDashboard _getInstance
        {
            get
            {
                if (greetingDashboard == null)
                {
                    greetingDashboard = new GreetingDashboard();
                }
                return greetingDashboard;
            }
        }

        // People Category Properties
        public List<GreetingDashboardBO> objGreetingDashboardBOList { get; set; }
        /// <summary>
        /// Each method fills fresh local lists of the same names, so rows from an earlier or a
        /// concurrent call are not carried into a new list.
        /// </summary>
        public List<ThoughtImageBO> objThoughtImageBOList { get; set; }
        public List<ThoughtCategoryBO> objThoughtCategoryBOList { get; set; }
        public List<FestivalBO> objFestivalBOList { get; set; }
        public List<FestivalImageBO> objFestivalImagesList { get; set; }
        public List<SubCategoryMasterBO> objSubCategoryMasterBOList { get; set; }
        public List<SubCategoryMasterBO> objRamRamJiCategoryImageBoList { get; set; }
        public List<SubCategoryMasterBO> objTrendngCategoryImageBoList { get; set; }

        /// <summary>
        /// Fills all seven dashboard sections from [dbo].[AddUpdateGetGreetingAppDashBoard] in one
        /// round trip. Tables are consumed strictly by index 0 to 6: thought images, thought
        /// categories, festivals, festival images, sub-category images, RamRamJi category images
        /// and trending category images. If the procedure returns fewer than seven result sets,
        /// Tables[n] throws IndexOutOfRangeException. The catch turns that into responseCode "0"
        /// with the exception's message, and no responseObject is assigned.
        /// </summary>
        public ResponseGreetingDashboardBO AddUpdateGetGreetingDashboard
            (GreetingDashboardBO objGreetingDashboardBO)
        {
            // Created before the try so the catch can still fill it. Both the success path and the
            // failure path leave through the single return at the end.
            ResponseGreetingDashboardBO objResponse = new ResponseGreetingDashboardBO();
            try
            {
                // Reads the connection string on every call from the Hashtable stored under
                // "Setting" in HttpApplicationState. Outside a web request HttpContext.Current is
                // null, and a missing "Setting" entry casts to a null Hashtable. Either way the
                // indexing throws NullReferenceException inside the try, so the caller gets a
                // responseCode "0" response rather than an exception.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // These labels go to ExecuteDataSet with the data set, but the parsing below reads
                // objDataSet.Tables by index. So table 2 is treated as festival rows and table 3
                // as festival image rows, whatever the labels say. The index order has to match
                // the order in which the procedure returns its result sets.
                string[] strTable =
                {
                    "Random Thought", "Category", "FestivalImageList",
                    "FestivalList", "SubCategoryImage", "RamRamJiCategory", "TrendingCategoryImage"
                };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Action tells the procedure what to do. The C# side parses the result in the same
                // way for every Action value.
                sp.Add("@Action", DbType.String, objGreetingDashboardBO.Action, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objGreetingDashboardBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.String, objGreetingDashboardBO.AppAccessId, ParameterDirection.Input);
                // The client IP is taken from CommonMethods.GetIPAddress on each call, not from
                // objGreetingDashboardBO.
                sp.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode (Int16) and @Rmessage (string) are output parameters. Their values are
                // read back after execution and become responseCode and responseMessage.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills objDataSet with one DataTable per result set, in
                // the order the procedure returns them. The output parameter values are read only
                // after this call returns.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetGreetingAppDashBoard]", objDataSet, strTable, sp);

                // Convert.ToString turns a null output value into an empty string, and a numeric
                // @Rcode such as 1 into "1". That is why responseCode is a string.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Each list is attached to the single GreetingDashboardBO built below, so a
                // section with no rows reaches the caller as an empty list rather than null.
                List<GreetingDashboardBO> objGreetingDashboardBOList = new List<GreetingDashboardBO>();
                List<ThoughtImageBO> objThoughtImageBOList = new List<ThoughtImageBO>();
                List<ThoughtCategoryBO> objThoughtCategoryBOList = new List<ThoughtCategoryBO>();
                List<FestivalBO> objFestivalBOList = new List<FestivalBO>();
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                List<SubCategoryMasterBO> objRamRamJiCategoryImageBoList = new List<SubCategoryMasterBO>();
                List<SubCategoryMasterBO> objTrendngCategoryImageBoList = new List<SubCategoryMasterBO>();
                if (objDataSet != null)
                {
                    // Table 0 holds thought images. RecordCount at the end is this table's row
                    // count, so it counts thoughts only, not categories, festivals or images.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Every listed column must exist, and the integer columns must not be
                            // null. dr["X"] throws ArgumentException for an unknown column, and
                            // Convert.ToInt32 throws InvalidCastException on DBNull, which fails
                            // the whole call. String columns tolerate DBNull because
                            // Convert.ToString maps it to an empty string. PhotoPath is read from
                            // the "Photo" column.
                            objThoughtImageBOList.Add(new ThoughtImageBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"])
                            });
                        }
                    else
                    {
                        // Interim status for an empty thought table. The final assignments after
                        // the lists are built set responseCode, responseMessage and RecordCount
                        // again from the procedure outputs and table 0.
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 1 holds thought categories. ThoughtCategoryBO takes CategoryId as an
                    // int, unlike SubCategoryMasterBO below. A text CategoryId that is not a
                    // number throws FormatException, and a null one throws InvalidCastException.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objThoughtCategoryBOList.Add(new ThoughtCategoryBO()
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SubCategoryCount=Convert.ToInt32(dr["SubCategoryCount"])
                            });
                        }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 2 holds one row per festival, and table 3 holds image rows that are
                    // matched to festivals by FestivalId. There is no else branch here, so an
                    // empty festival table simply leaves FestivalList empty.
                    if (objDataSet.Tables[2].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            // A new list is created for each festival row, so each FestivalBO owns
                            // its own images. If two festival rows share a FestivalId, each gets
                            // its own separate objects for the same matching image rows.
                            List<FestivalImageBO> festivalImages = new List<FestivalImageBO>();
                            // Scans all of table 3 for every festival: with 4 festivals and 25
                            // image rows, that is 100 comparisons. An empty table 3 leaves every
                            // festival with an empty image list.
                            if (objDataSet.Tables[3].Rows.Count > 0)
                                foreach (DataRow dr1 in objDataSet.Tables[3].Rows)
                                {
                                    // Both sides go through Convert.ToInt32, so the match is
                                    // numeric. A FestivalId of 7 in table 2 picks up every table 3
                                    // row whose FestivalId is 7, in table 3's row order. Image
                                    // rows whose FestivalId matches no festival row are not added
                                    // to any list.
                                    if (Convert.ToInt32(dr["FestivalId"]) ==
                                        Convert.ToInt32(dr1["FestivalId"]))
                                    {
                                        festivalImages.Add(new FestivalImageBO()
                                        {
                                            Id = Convert.ToInt32(dr1["Id"]),
                                            FestivalId = Convert.ToInt32(dr1["FestivalId"]),
                                            FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                            FileType = Convert.ToString(dr1["FileType"]),
                                            CreatedBy = Convert.ToInt32(dr1["CreatedBy"]),
                                            ProfileId = Convert.ToInt32(dr1["ProfileId"]),
                                            AppAccessId = Convert.ToString(dr1["AppAccessId"]),
                                            Name = Convert.ToString(dr1["Name"]),
                                            Designation = Convert.ToString(dr1["Designation"]),
                                            Institution = Convert.ToString(dr1["Institution"]),
                                            PhotoPath = Convert.ToString(dr1["Photo"]),
                                        });
                                    }
                                }
                            // Each festival is added after its images are gathered. MonthName is
                            // read from the "MName" column. FestivalDate is kept as text through
                            // Convert.ToString, so a date-typed column comes out in the current
                            // culture's format.
                            objFestivalBOList.Add(new FestivalBO()
                            {
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MonthName = Convert.ToString(dr["MName"]),
                                FestivalImagesList = festivalImages
                            });
                        }

                    // Table 4 holds sub-category images. CategoryId is stored as a string here,
                    // while SubCategoryId and Id must be non-null integers.
                    if (objDataSet.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[4].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }
                    // Table 5 holds RamRamJi category images. These rows need no SubCategoryId or
                    // SubCategoryName columns, because only the category, image, language and
                    // UploadType fields are read.
                    if (objDataSet.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[5].Rows)
                        {
                            objRamRamJiCategoryImageBoList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }
                    // Table 6 holds trending category images. It uses the same columns as table 5
                    // minus UploadType, so UploadType is not assigned on these objects and the
                    // column need not exist.
                    if (objDataSet.Tables[6].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[6].Rows)
                        {
                            objTrendngCategoryImageBoList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // The whole dashboard is one GreetingDashboardBO wrapped in a one-element
                    // list, so callers read responseObject[0]. All six section lists are attached,
                    // even when they are empty.
                    objGreetingDashboardBOList.Add(new GreetingDashboardBO()
                    {
                        ThoughtImageList = objThoughtImageBOList,
                        ThoughtCategoryList = objThoughtCategoryBOList,
                        FestivalList = objFestivalBOList,
                        SubCategoryImageList = objSubCategoryMasterBOList,
                        RamRamJiCategoryImageList = objRamRamJiCategoryImageBoList,
                        TrendingThoughtCategoryList = objTrendngCategoryImageBoList
                    });
                    // These four assignments run after every branch above whenever no exception
                    // occurs, so they decide the final status. responseCode and responseMessage
                    // mirror @Rcode and @Rmessage, and RecordCount is table 0's row count. For
                    // example, 12 thought rows and no festivals give RecordCount 12, and zero
                    // thought rows give 0 together with the procedure's own code.
                    objResponse.responseObject = objGreetingDashboardBOList;
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here, whether in the settings lookup, execution, a missing
                // table, or a missing or null column. The response gets responseCode "0",
                // RecordCount 0 and the exception message, and responseObject is not assigned.
                // Lists built before the failure are dropped, so the caller never receives partial
                // sections.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        /// <summary>
        /// A three-section variant backed by [dbo].[AddUpdateGetGreetingAppDashBoard_V3]. It reads
        /// tables 0 to 3 only (thought images, thought categories, festivals and festival images).
        /// It returns a GreetingDashboardBO with just ThoughtImageList, ThoughtCategoryList and
        /// FestivalList set. The name array lists five entries, but no result set past index 3 is
        /// read.
        /// </summary>
        public ResponseGreetingDashboardBO AddUpdateGetGreetingDashboard_v2
            (GreetingDashboardBO objGreetingDashboardBO)
        {
            ResponseGreetingDashboardBO objResponse = new ResponseGreetingDashboardBO();
            try
            {
                // The settings lookup sits inside the try as in the first method, so a missing
                // HttpContext or "Setting" entry becomes a responseCode "0" response.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // Only the positions matter to the parsing below. Tables 0 to 3 are read, whatever
                // these five labels say.
                string[] strTable =
                {
                    "GreetingDashboard Master", "GreetingDashboard Image", "ThoughtCategory",
                    "FestivalImage", "Festival"
                };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objGreetingDashboardBO.Action, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objGreetingDashboardBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.String, objGreetingDashboardBO.AppAccessId, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Tables[3] is touched only while looping over table 2's rows. A procedure that
                // returns three result sets with an empty festival table therefore still succeeds,
                // while one with festival rows and no fourth set fails in the catch.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetGreetingAppDashBoard_V3]", objDataSet, strTable, sp);

                // Read only after execution. Convert.ToString turns a null value into an empty
                // string rather than leaving responseCode null.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<GreetingDashboardBO> objGreetingDashboardBOList = new List<GreetingDashboardBO>();
                List<ThoughtImageBO> objThoughtImageBOList = new List<ThoughtImageBO>();
                List<ThoughtCategoryBO> objThoughtCategoryBOList = new List<ThoughtCategoryBO>();
                List<FestivalBO> objFestivalBOList = new List<FestivalBO>();
                if (objDataSet != null)
                {
                    // Table 0 rows map the same columns as in AddUpdateGetGreetingDashboard,
                    // including ImgLanguage and Photo, so the _V3 procedure must return those
                    // columns too.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objThoughtImageBOList.Add(new ThoughtImageBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"])
                            });
                        }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 1 categories. SubCategoryCount is required and must not be null, as in
                    // the other methods.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objThoughtCategoryBOList.Add(new ThoughtCategoryBO()
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SubCategoryCount = Convert.ToInt32(dr["SubCategoryCount"])
                            });
                        }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // The festival join is the same as in the first method: each table 2 row
                    // collects the table 3 rows with the same numeric FestivalId.
                    if (objDataSet.Tables[2].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            // This local has the same name as the objFestivalImagesList property
                            // and hides it inside this block. It is a fresh list for each
                            // festival, not the property.
                            List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();
                            if (objDataSet.Tables[3].Rows.Count > 0)
                                foreach (DataRow dr1 in objDataSet.Tables[3].Rows)
                                {
                                    if (Convert.ToInt32(dr["FestivalId"]) ==
                                        Convert.ToInt32(dr1["FestivalId"]))
                                    {
                                        objFestivalImagesList.Add(new FestivalImageBO()
                                        {
                                            Id = Convert.ToInt32(dr1["Id"]),
                                            FestivalId = Convert.ToInt32(dr1["FestivalId"]),
                                            FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                            FileType = Convert.ToString(dr1["FileType"]),
                                            CreatedBy = Convert.ToInt32(dr1["CreatedBy"]),
                                            ProfileId = Convert.ToInt32(dr1["ProfileId"]),
                                            AppAccessId = Convert.ToString(dr1["AppAccessId"]),
                                            Name = Convert.ToString(dr1["Name"]),
                                            Designation = Convert.ToString(dr1["Designation"]),
                                            Institution = Convert.ToString(dr1["Institution"]),
                                            PhotoPath = Convert.ToString(dr1["Photo"]),
                                        });
                                    }
                                }
                            objFestivalBOList.Add(new FestivalBO()
                            {
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MonthName = Convert.ToString(dr["MName"]),
                                FestivalImagesList = objFestivalImagesList
                            });
                        }
                    else
                    {
                        // An empty festival table sets an interim message and code here. The final
                        // assignments below set them again from the same procedure outputs.
                        objResponse.responseMessage = responseMsg;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = 0;
                    }

                    // Only three sections are set here. SubCategoryImageList,
                    // RamRamJiCategoryImageList and TrendingThoughtCategoryList keep whatever
                    // value GreetingDashboardBO gives them by default.
                    objGreetingDashboardBOList.Add(new GreetingDashboardBO()
                    {
                        ThoughtImageList = objThoughtImageBOList,
                        ThoughtCategoryList = objThoughtCategoryBOList,
                        FestivalList = objFestivalBOList
                    });
                    // Final status: the procedure's code and message, and RecordCount equal to the
                    // number of thought rows in table 0.
                    objResponse.responseObject = objGreetingDashboardBOList;
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Failure path with the same shape as the first method's catch. The exception
                // message is passed through to the caller as responseMessage.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        /// <summary>
        /// A four-section variant backed by [dbo].[AddUpdateGetGreetingAppDashBoard_V4]. It adds
        /// sub-category images from table 4 to the three sections of
        /// AddUpdateGetGreetingDashboard_v2. Its parsing matches AddUpdateGetGreetingDashboardV4,
        /// and only the procedure name differs. At least five result sets are required, because
        /// Tables[4] is read unconditionally.
        /// </summary>
        public ResponseGreetingDashboardBO AddUpdateGetGreetingDashboardV3
            (GreetingDashboardBO objGreetingDashboardBO)
        {
            ResponseGreetingDashboardBO objResponse = new ResponseGreetingDashboardBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // Six labels are passed, but only indexes 0 to 4 are read. The label at index 4 is
                // "Festival", while the code reads that table as sub-category images.
                string[] strTable =
                {
                    "GreetingDashboard Master", "GreetingDashboard Image", "ThoughtCategory",
                    "FestivalImage", "Festival","SubCategoryImage"
                };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objGreetingDashboardBO.Action, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objGreetingDashboardBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.String, objGreetingDashboardBO.AppAccessId, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills objDataSet with the _V4 result sets. The output parameter values are read
                // only after this call returns.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetGreetingAppDashBoard_V4]", objDataSet, strTable, sp);

                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // These are the four section lists plus the one-element wrapper list. This variant
                // has no RamRamJi or trending lists.
                List<GreetingDashboardBO> objGreetingDashboardBOList = new List<GreetingDashboardBO>();
                List<ThoughtImageBO> objThoughtImageBOList = new List<ThoughtImageBO>();
                List<ThoughtCategoryBO> objThoughtCategoryBOList = new List<ThoughtCategoryBO>();
                List<FestivalBO> objFestivalBOList = new List<FestivalBO>();
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                if (objDataSet != null)
                {
                    // Table 0 thought images. An empty table gives an empty ThoughtImageList and,
                    // at the end, RecordCount 0.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objThoughtImageBOList.Add(new ThoughtImageBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"])
                            });
                        }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 1 categories, mapped as in the other methods with an integer
                    // CategoryId.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objThoughtCategoryBOList.Add(new ThoughtCategoryBO()
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SubCategoryCount = Convert.ToInt32(dr["SubCategoryCount"])
                            });
                        }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 2 festivals are joined with table 3 images by FestivalId. A festival
                    // with no matching image gets an empty list, not null.
                    if (objDataSet.Tables[2].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();
                            if (objDataSet.Tables[3].Rows.Count > 0)
                                foreach (DataRow dr1 in objDataSet.Tables[3].Rows)
                                {
                                    // Example: festival rows 3 and 5 with image rows whose
                                    // FestivalIds are 3, 3 and 9. Festival 3 gets two images,
                                    // festival 5 gets none, and the image for 9 is dropped.
                                    if (Convert.ToInt32(dr["FestivalId"]) ==
                                        Convert.ToInt32(dr1["FestivalId"]))
                                    {
                                        objFestivalImagesList.Add(new FestivalImageBO()
                                        {
                                            Id = Convert.ToInt32(dr1["Id"]),
                                            FestivalId = Convert.ToInt32(dr1["FestivalId"]),
                                            FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                            FileType = Convert.ToString(dr1["FileType"]),
                                            CreatedBy = Convert.ToInt32(dr1["CreatedBy"]),
                                            ProfileId = Convert.ToInt32(dr1["ProfileId"]),
                                            AppAccessId = Convert.ToString(dr1["AppAccessId"]),
                                            Name = Convert.ToString(dr1["Name"]),
                                            Designation = Convert.ToString(dr1["Designation"]),
                                            Institution = Convert.ToString(dr1["Institution"]),
                                            PhotoPath = Convert.ToString(dr1["Photo"]),
                                        });
                                    }
                                }
                            objFestivalBOList.Add(new FestivalBO()
                            {
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MonthName = Convert.ToString(dr["MName"]),
                                FestivalImagesList = objFestivalImagesList
                            });
                        }

                    // Table 4 sub-category images. UploadType and ImgLanguage are read as text, so
                    // DBNull in either becomes an empty string.
                    if (objDataSet.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[4].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = 0;
                    }
                    // Sub-category images are attached as SubCategoryImageList. The RamRamJi and
                    // trending properties are not set in this variant.
                    objGreetingDashboardBOList.Add(new GreetingDashboardBO()
                    {
                        ThoughtImageList = objThoughtImageBOList,
                        ThoughtCategoryList = objThoughtCategoryBOList,
                        FestivalList = objFestivalBOList,
                        SubCategoryImageList = objSubCategoryMasterBOList
                    });
                    // This is the final status whichever table branches ran: @Rcode, @Rmessage and
                    // the thought-row count.
                    objResponse.responseObject = objGreetingDashboardBOList;
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Failure gives code "0", count 0 and the exception message. responseObject is not
                // assigned on this path, so it keeps whatever value ResponseGreetingDashboardBO
                // starts with.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        /// <summary>
        /// Same table layout and parsing as AddUpdateGetGreetingDashboardV3, but backed by
        /// [dbo].[AddUpdateGetGreetingAppDashBoard_V5]. Because the row mapping is repeated in both
        /// methods, a column change for one procedure has to be made in the matching method.
        /// </summary>
        public ResponseGreetingDashboardBO AddUpdateGetGreetingDashboardV4
            (GreetingDashboardBO objGreetingDashboardBO)
        {
            ResponseGreetingDashboardBO objResponse = new ResponseGreetingDashboardBO();
            try
            {
                // A new executor is built from the application's "Setting" Hashtable on every
                // call, and nothing is cached between calls.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                string[] strTable =
                {
                    "GreetingDashboard Master", "GreetingDashboard Image", "ThoughtCategory",
                    "FestivalImage", "Festival","SubCategoryImage"
                };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objGreetingDashboardBO.Action, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objGreetingDashboardBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.String, objGreetingDashboardBO.AppAccessId, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure must return at least five result sets, since Tables[4] is read
                // whether or not the earlier tables have rows.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetGreetingAppDashBoard_V5]", objDataSet, strTable, sp);

                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<GreetingDashboardBO> objGreetingDashboardBOList = new List<GreetingDashboardBO>();
                List<ThoughtImageBO> objThoughtImageBOList = new List<ThoughtImageBO>();
                List<ThoughtCategoryBO> objThoughtCategoryBOList = new List<ThoughtCategoryBO>();
                List<FestivalBO> objFestivalBOList = new List<FestivalBO>();
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                if (objDataSet != null)
                {
                    // Table 0 drives RecordCount. For example, 8 thought rows give RecordCount 8,
                    // however many festivals or sub-category images come back.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objThoughtImageBOList.Add(new ThoughtImageBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"])
                            });
                        }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 1 categories. CategoryId, IsActive, CreatedBy and SubCategoryCount
                    // must all be non-null integers, or the whole call fails.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objThoughtCategoryBOList.Add(new ThoughtCategoryBO()
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SubCategoryCount = Convert.ToInt32(dr["SubCategoryCount"])
                            });
                        }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 2 festivals with images from table 3. IsActive is a required integer
                    // on festival rows, and image rows need Id, FestivalId, CreatedBy and
                    // ProfileId as non-null integers.
                    if (objDataSet.Tables[2].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();
                            if (objDataSet.Tables[3].Rows.Count > 0)
                                foreach (DataRow dr1 in objDataSet.Tables[3].Rows)
                                {
                                    if (Convert.ToInt32(dr["FestivalId"]) ==
                                        Convert.ToInt32(dr1["FestivalId"]))
                                    {
                                        // Image objects take PhotoPath from the "Photo" column.
                                        // ImgLanguage is not read for festival images.
                                        objFestivalImagesList.Add(new FestivalImageBO()
                                        {
                                            Id = Convert.ToInt32(dr1["Id"]),
                                            FestivalId = Convert.ToInt32(dr1["FestivalId"]),
                                            FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                            FileType = Convert.ToString(dr1["FileType"]),
                                            CreatedBy = Convert.ToInt32(dr1["CreatedBy"]),
                                            ProfileId = Convert.ToInt32(dr1["ProfileId"]),
                                            AppAccessId = Convert.ToString(dr1["AppAccessId"]),
                                            Name = Convert.ToString(dr1["Name"]),
                                            Designation = Convert.ToString(dr1["Designation"]),
                                            Institution = Convert.ToString(dr1["Institution"]),
                                            PhotoPath = Convert.ToString(dr1["Photo"]),
                                        });
                                    }
                                }
                            objFestivalBOList.Add(new FestivalBO()
                            {
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MonthName = Convert.ToString(dr["MName"]),
                                FestivalImagesList = objFestivalImagesList
                            });
                        }

                    // Table 4 sub-category images, with the same mapping as in the V3 variant.
                    if (objDataSet.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[4].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = 0;
                    }
                    // One dashboard object with four sections, wrapped in a list as in the other
                    // methods.
                    objGreetingDashboardBOList.Add(new GreetingDashboardBO()
                    {
                        ThoughtImageList = objThoughtImageBOList,
                        ThoughtCategoryList = objThoughtCategoryBOList,
                        FestivalList = objFestivalBOList,
                        SubCategoryImageList = objSubCategoryMasterBOList
                    });
                    // Final status. It replaces any interim values the table branches set, using
                    // the procedure outputs and table 0's row count.
                    objResponse.responseObject = objGreetingDashboardBOList;
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Exception path. ex.Message is passed to the caller as responseMessage, with code
                // "0" and count 0.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        /// <summary>
        /// A five-section variant backed by [dbo].[AddUpdateGetGreetingAppDashBoard_V6]. It parses
        /// like AddUpdateGetGreetingDashboard but reads tables 0 to 5 only, so it needs six result
        /// sets. It returns no trending images, and TrendingThoughtCategoryList is not assigned on
        /// the returned object.
        /// </summary>
        public ResponseGreetingDashboardBO AddUpdateGetGreetingDashboardV5
            (GreetingDashboardBO objGreetingDashboardBO)
        {
            ResponseGreetingDashboardBO objResponse = new ResponseGreetingDashboardBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // Six labels, one for each of the six tables read by index below. Positions 2 and
                // 3 are read as festivals and festival images respectively.
                string[] strTable =
                {
                    "Random Thought", "Category", "FestivalImageList",
                    "FestivalList", "SubCategoryImage", "RamRamJiCategory"
                };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objGreetingDashboardBO.Action, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objGreetingDashboardBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@AppAccessId", DbType.String, objGreetingDashboardBO.AppAccessId, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Tables[4] and Tables[5] are read unconditionally, so a procedure that returns
                // fewer than six result sets sends this call to the catch.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetGreetingAppDashBoard_V6]", objDataSet, strTable, sp);

                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<GreetingDashboardBO> objGreetingDashboardBOList = new List<GreetingDashboardBO>();
                List<ThoughtImageBO> objThoughtImageBOList = new List<ThoughtImageBO>();
                List<ThoughtCategoryBO> objThoughtCategoryBOList = new List<ThoughtCategoryBO>();
                List<FestivalBO> objFestivalBOList = new List<FestivalBO>();
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                List<SubCategoryMasterBO> objRamRamJiCategoryImageBoList = new List<SubCategoryMasterBO>();
                List<SubCategoryMasterBO> objTrendngCategoryImageBoList = new List<SubCategoryMasterBO>();
                if (objDataSet != null)
                {
                    // Table 0 thought images. ImgLanguage is read here, unlike on festival images.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objThoughtImageBOList.Add(new ThoughtImageBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"])
                            });
                        }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Table 1 thought categories, with an integer CategoryId unlike the string
                    // CategoryId on SubCategoryMasterBO.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objThoughtCategoryBOList.Add(new ThoughtCategoryBO()
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SubCategoryCount = Convert.ToInt32(dr["SubCategoryCount"])
                            });
                        }
                    else
                    {
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Festival and image join as in the other methods. Its cost grows as the
                    // number of festival rows times the number of image rows.
                    if (objDataSet.Tables[2].Rows.Count > 0)
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();
                            if (objDataSet.Tables[3].Rows.Count > 0)
                                foreach (DataRow dr1 in objDataSet.Tables[3].Rows)
                                {
                                    if (Convert.ToInt32(dr["FestivalId"]) ==
                                        Convert.ToInt32(dr1["FestivalId"]))
                                    {
                                        objFestivalImagesList.Add(new FestivalImageBO()
                                        {
                                            Id = Convert.ToInt32(dr1["Id"]),
                                            FestivalId = Convert.ToInt32(dr1["FestivalId"]),
                                            FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                            FileType = Convert.ToString(dr1["FileType"]),
                                            CreatedBy = Convert.ToInt32(dr1["CreatedBy"]),
                                            ProfileId = Convert.ToInt32(dr1["ProfileId"]),
                                            AppAccessId = Convert.ToString(dr1["AppAccessId"]),
                                            Name = Convert.ToString(dr1["Name"]),
                                            Designation = Convert.ToString(dr1["Designation"]),
                                            Institution = Convert.ToString(dr1["Institution"]),
                                            PhotoPath = Convert.ToString(dr1["Photo"]),
                                        });
                                    }
                                }
                            // FestivalDate is carried as text, and no parsing or date check
                            // happens here.
                            objFestivalBOList.Add(new FestivalBO()
                            {
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MonthName = Convert.ToString(dr["MName"]),
                                FestivalImagesList = objFestivalImagesList
                            });
                        }

                    // Table 4 sub-category images, including SubCategoryId and SubCategoryName.
                    if (objDataSet.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[4].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }
                    // Table 5 RamRamJi category images. UploadType is read, but SubCategoryId and
                    // SubCategoryName are not assigned on these objects.
                    if (objDataSet.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[5].Rows)
                        {
                            objRamRamJiCategoryImageBoList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"])
                            });
                        }
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = responseMsg;
                        objResponse.RecordCount = 0;
                    }

                    // Five sections are attached. TrendingThoughtCategoryList is not set on this
                    // object.
                    objGreetingDashboardBOList.Add(new GreetingDashboardBO()
                    {
                        ThoughtImageList = objThoughtImageBOList,
                        ThoughtCategoryList = objThoughtCategoryBOList,
                        FestivalList = objFestivalBOList,
                        SubCategoryImageList = objSubCategoryMasterBOList,
                        RamRamJiCategoryImageList = objRamRamJiCategoryImageBoList
                    });
                    // Final status fields, taken from the procedure outputs and table 0's row
                    // count as in the other methods.
                    objResponse.responseObject = objGreetingDashboardBOList;
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing sixth result set or a null integer column, is
                // reported as responseCode "0" with its message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
    }
}
