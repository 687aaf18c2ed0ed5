/*
 * Serves dashboard, menu, counter and news data by running one stored procedure per method and
 * turning its result tables into BO objects inside a response that carries a code and a message.
 * Each method reads the connection string from the application "Setting" table, adds input and
 * output parameters to an SpParameters list, calls ExecuteDataSet, reads @Rcode and @Rmessage
 * back, then maps ds.Tables by position into lists. Any exception inside a method's try block
 * comes back as response code "0" with the exception text. _getInstance hands out one shared
 * instance, and objNewsMsgList is the only instance state these methods write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Each public method creates its own CommandExecutor, DataSet and response, so the methods can
    /// be called in any order. The one state they leave behind is objNewsMsgList, which the two
    /// news methods repoint on the shared instance.
    /// </summary>
    public class Dashboard
    {
        /// <summary>
        /// Backing field for _getInstance. It stays null until that property is first read, and
        /// because it is static, every caller in the application domain shares it.
        /// </summary>
        private static Dashboard dashboard;
        /// <summary>
        /// Creates the instance lazily on first read, with no lock. The list fields below live on
        /// this one instance; each method builds its own local lists and returns those.
        /// </summary>
        public static Dashboard _getInstance
        {
            get
            {
                if (dashboard == null)
                {
                    dashboard = new Dashboard();
                }
                return dashboard;
            }
        }
        /// <summary>
        /// Public and initialised to an empty list, so a read before any news call sees an empty
        /// list rather than null. SaveUpdateGetNewsDashboard and SaveUpdateDashboardMessage each
        /// replace it with the list they then fill, so it holds the result of whichever of those
        /// calls ran last on this instance.
        /// </summary>
        public List<BO.NewsMsgList> objNewsMsgList = new List<BO.NewsMsgList>();
        private List<BO.Dashboard> objDashboardList { get; set; }
        private List<BO.Exam> objExamList { get; set; }
        private List<BO.Exam> objExamExpiredList { get; set; }
        /// <summary>
        /// Returns school-level exam and student counts, with the approval and expired exam lists,
        /// for objDashboard.SchoolId via SP_BindAdminDashboard. The result has one BO.Dashboard per
        /// row of the first table, and each one points at the same two exam lists. When that table
        /// has no rows the list is empty even if exams came back, because the exam lists are
        /// reachable only through those rows.
        /// </summary>
        public BO.ResponseDashboard BindAdminDashboard(BO.Dashboard objDashboard)
        {
            // This empty response is replaced both at the end of the try and in the catch, so this
            // first object is never the one returned.
            BO.ResponseDashboard response = new BO.ResponseDashboard();
            try
            {
                Hashtable htParam = new Hashtable();
                // Reads the connection string from the Hashtable kept in application state under
                // "Setting". Outside an ASP.NET request HttpContext.Current is null, and a missing
                // "Setting" entry casts to a null Hashtable; either way indexing throws
                // NullReferenceException, which the catch turns into a code "0" response.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // These names are passed with the call, but the mapping below reads ds.Tables only
                // by index. The procedure must therefore return the counts first, the approvals
                // second and the expired exams third.
                string[] sTables = { "Dashboard", "Approval", "Expired Exam" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs with placeholder values (0 and
                // empty text). Their real values are read back only after the procedure has run.
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure as CommandType.StoredProcedure. An error raised here skips
                // all mapping and goes straight to the catch.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_BindAdminDashboard", ds, sTables, oSpPara);

                // Output values go through Convert.ToString, so an Int16 code of 1 arrives as "1",
                // and a null or DBNull output becomes an empty string instead of throwing.
                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                // Starts empty, so when the first table has no rows the caller gets an empty
                // responseObject list with the procedure's code and message, not null.
                List<BO.Dashboard> objDashboardList = new List<BO.Dashboard>();

                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    // Only a non-zero table count is checked, yet indexes 2, 1 and 0 are read
                    // below. A result with one or two tables makes ds.Tables[2] throw
                    // IndexOutOfRangeException, because the collection indexer throws rather than
                    // returning null. The call then ends in the catch.
                    if (ds.Tables.Count > 0)
                    {
                        // Expired exams come from the third table. These rows have no
                        // FinalizeRemarks column, so that property stays at its default on these
                        // objects.
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                // Conversions are strict. A DBNull in ExamId, IsActive or either
                                // date column makes Convert.ToInt32 or Convert.ToDateTime throw
                                // InvalidCastException and fails the whole call, while DBNull in a
                                // text column becomes an empty string. Dates are re-rendered as
                                // two-digit day, two-digit month and four-digit year joined by
                                // hyphens; times pass through as text.
                                objExamExpiredList.Add(new BO.Exam
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ExamCode = Convert.ToString(dr["ExamCode"]),
                                    ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                    StartDate = Convert.ToDateTime(dr["ExamStartDate"]).ToString("dd-MM-yyyy"),
                                    EndDate = Convert.ToDateTime(dr["ExamEndDate"]).ToString("dd-MM-yyyy"),
                                    StartTime = Convert.ToString(dr["ExamStartTime"]),
                                    EndTime = Convert.ToString(dr["ExamEndTime"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    Description = Convert.ToString(dr["Description"])
                                });
                            }
                        }
                        // The approval list comes from the second table. It uses the same mapping
                        // as the expired list plus FinalizeRemarks, so this table must have that
                        // extra column or the row lookup throws ArgumentException.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objExamList.Add(new BO.Exam
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ExamCode = Convert.ToString(dr["ExamCode"]),
                                    ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                    StartDate = Convert.ToDateTime(dr["ExamStartDate"]).ToString("dd-MM-yyyy"),
                                    EndDate = Convert.ToDateTime(dr["ExamEndDate"]).ToString("dd-MM-yyyy"),
                                    StartTime = Convert.ToString(dr["ExamStartTime"]),
                                    EndTime = Convert.ToString(dr["ExamEndTime"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    Description = Convert.ToString(dr["Description"]),
                                    FinalizeRemarks = Convert.ToString(dr["FinalizeRemarks"])
                                });
                            }
                        }
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Each count row gets references to the same two lists, not
                                // copies. Two count rows would both show the full approval and
                                // expired lists, and a change made through one entry shows in the
                                // other.
                                objDashboardList.Add(new BO.Dashboard
                                {
                                    ExamCount = Convert.ToInt32(dr["ExamCount"]),
                                    StudentCount = Convert.ToInt32(dr["StudentCount"]),
                                    
                                    ExamApprovalList = objExamList,
                                    ExamExpiredList = objExamExpiredList
                                });
                            }
                        }
                    }
                }

                // The code and message are passed on exactly as the procedure set them. This
                // method maps whatever tables came back without checking the code first.
                response = new BO.ResponseDashboard()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // responseObject is null only on this path, while success gives a list, possibly
                // empty. Callers can tell a thrown failure from an empty result by that null.
                response = new BO.ResponseDashboard()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Same result shape and mapping as BindAdminDashboard, but filtered by
        /// objDashboard.BranchId through SP_BindBranchAdminDashboard. The exam column mapping is
        /// repeated in this method, the admin method and BindHODDashboard, so the three responses
        /// stay alike only when they are edited together.
        /// </summary>
        public BO.ResponseDashboard BindBranchAdminDashboard(BO.Dashboard objDashboard)
        {
            BO.ResponseDashboard response = new BO.ResponseDashboard();
            try
            {
                Hashtable htParam = new Hashtable();
                
                // Same application-state lookup as the admin dashboard. Outside a request it
                // throws, and the call returns code "0".
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Expected table order is the same as in the admin dashboard: counts, approvals,
                // expired exams.
                string[] sTables = { "Dashboard", "Approval", "Expired Exam" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // Only BranchId is read from the input object. SchoolId and any other fields on it
                // are not sent.
                oSpPara.Add("@BranchId", DbType.Int32, objDashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the procedure name and the filter parameter differ from BindAdminDashboard.
                // Everything after this call maps the same columns.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_BindBranchAdminDashboard", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Dashboard> objDashboardList = new List<BO.Dashboard>();

                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // As in the admin version, a result with fewer than three tables throws at
                        // this index and the method returns code "0".
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                // Expired rows are mapped without FinalizeRemarks. A DBNull id,
                                // IsActive or date throws InvalidCastException here.
                                objExamExpiredList.Add(new BO.Exam
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ExamCode = Convert.ToString(dr["ExamCode"]),
                                    ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                    StartDate = Convert.ToDateTime(dr["ExamStartDate"]).ToString("dd-MM-yyyy"),
                                    EndDate = Convert.ToDateTime(dr["ExamEndDate"]).ToString("dd-MM-yyyy"),
                                    StartTime = Convert.ToString(dr["ExamStartTime"]),
                                    EndTime = Convert.ToString(dr["ExamEndTime"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    Description = Convert.ToString(dr["Description"])
                                });
                            }
                        }
                        // Approval rows need the extra FinalizeRemarks column. A table without it
                        // throws ArgumentException at the row lookup.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objExamList.Add(new BO.Exam
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ExamCode = Convert.ToString(dr["ExamCode"]),
                                    ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                    StartDate = Convert.ToDateTime(dr["ExamStartDate"]).ToString("dd-MM-yyyy"),
                                    EndDate = Convert.ToDateTime(dr["ExamEndDate"]).ToString("dd-MM-yyyy"),
                                    StartTime = Convert.ToString(dr["ExamStartTime"]),
                                    EndTime = Convert.ToString(dr["ExamEndTime"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    Description = Convert.ToString(dr["Description"]),
                                    FinalizeRemarks = Convert.ToString(dr["FinalizeRemarks"])
                                });
                            }
                        }
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Each count row shares the two list instances built above, so
                                // every entry shows the same exams.
                                objDashboardList.Add(new BO.Dashboard
                                {
                                    ExamCount = Convert.ToInt32(dr["ExamCount"]),
                                    StudentCount = Convert.ToInt32(dr["StudentCount"]),

                                    ExamApprovalList = objExamList,
                                    ExamExpiredList = objExamExpiredList
                                });
                            }
                        }
                    }
                }

                // The procedure's code and message are returned unchanged next to the mapped list.
                response = new BO.ResponseDashboard()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new BO.ResponseDashboard()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Builds the menu for an access type within a school via usp_BindMenu. The three tables
        /// become menu items, categories and top-menu items, wrapped in a single BO.Menu inside a
        /// one-element list. Items and categories are linked only by the CategoryId both carry; no
        /// grouping is done here.
        /// </summary>
        public BO.ResponseMenu BindMenuUserWise(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the dashboard methods. It needs a live request
                // and a "Setting" entry in application state.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Read by index: 0 menu items, 1 categories, 2 top menu.
                string[] sTables = { "Menu", "Category", "TopMenu" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // Only access type and school are sent. Unlike the parents-app and V2 variants, no
                // branch, staff or person id is passed.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "usp_BindMenu", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                // Outer list that holds the single wrapper built below. It stays empty when no
                // tables come back.
                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Menu> objTopMenu = new List<BO.Menu>();
                // The exam lists are created here even though this method never reads them
                // afterwards. They are local, so the instance fields are left untouched.
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Menu rows need six columns. CategoryId must be a non-null integer, or
                        // Convert.ToInt32 throws and the whole menu ends in the catch; the five
                        // text columns turn DBNull into empty strings.
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // Categories carry only id, name and icon here; the new-dashboard variant
                        // also reads a web icon. CategoryId must be a non-null integer.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"])
                                });
                            }
                        }
                        // Reaching this index needs at least three tables; with fewer the indexer
                        // throws and the call returns code "0". Top-menu rows use the same six
                        // columns as the main menu rows.
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTopMenu.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // The wrapper is added whenever at least one table came back, even if
                        // every list is empty. A mapped call therefore returns exactly one element
                        // in responseObject.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu,
                            TopMenuList = objTopMenu
                        });
                    }
                }

                // The procedure's code and message are passed through with the one-element list.
                response = new BO.ResponseMenu()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure responseObject is null, not an empty list, so a caller reading
                // MenuList from the first element must check for null first.
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Returns the extra page links (enquiry, registration, admission, visitors) configured for
        /// a school via sp_DashboardMorePageLinks. It gives one BO.DashboardMoreLinks per row and
        /// reports the row count in recordCount.
        /// </summary>
        public BO.ResponseDashboardMoreLinks BindMoreButtonLinkSchoolWise(BO.DashboardMoreLinks objDashboard)
        {
            // Created once and then filled field by field in both the try and the catch, instead
            // of being replaced. The same object is returned on every path.
            BO.ResponseDashboardMoreLinks response = new BO.ResponseDashboardMoreLinks();
            try
            {

                // Uses an as cast where the other methods use a direct cast. A setting value that
                // is not a string gives null here instead of InvalidCastException, and what a null
                // connection string does is left to CommandExecutor.
                CommandExecutor _objcmd = new CommandExecutor(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"] as string, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // One result table is expected: the school's link rows.
                string[] sTables = { "More Links" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[sp_DashboardMorePageLinks]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.DashboardMoreLinks> objMenuDashboardList = new List<BO.DashboardMoreLinks>();
                // Both checks are combined, so a result with no tables skips the mapping. The
                // recordCount line below still reads table 0 outside this guard.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0] != null)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Column and property names differ: Enquiry, Registration, Admission
                            // and Visitors feed the matching *PageLink properties. SchoolId must
                            // be a non-null integer; the link columns turn DBNull into empty
                            // strings.
                            objMenuDashboardList.Add(new BO.DashboardMoreLinks
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                EnquiryPageLink = Convert.ToString(dr["Enquiry"]),
                                RegistrationPageLink = Convert.ToString(dr["Registration"]),
                                AdmissionPageLink = Convert.ToString(dr["Admission"]),
                                VisitorPageLink = Convert.ToString(dr["Visitors"])
                            });
                        }
                    }                    
                }

                // Code and message are set before recordCount, so if the next line throws, the
                // catch has to overwrite them.
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objMenuDashboardList;
                // Read outside the guard, so a result with no tables throws
                // IndexOutOfRangeException here. With three link rows this is 3, the same as the
                // length of responseObject.
                response.recordCount = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Resets all four fields set in the try, so a failure after the code and message
                // were copied does not leave a partial success in the response.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                response.recordCount = 0;
            }
            return response;
        }
        /// <summary>
        /// Same flow and table order as BindMenuUserWise, but it calls usp_BindMenuForNewDashboard.
        /// The only mapping difference is that categories also read CategoryWebIcon, so this
        /// procedure's category table must have that column.
        /// </summary>
        public BO.ResponseMenu BindMenuUserWiseForNewDashboard(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same application-state lookup as the other menu methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Same three result sets as BindMenuUserWise: menu, category, top menu.
                string[] sTables = { "Menu", "Category", "TopMenu" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // Only access type and school are sent, as in BindMenuUserWise.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the procedure name and the extra category column set this method apart from
                // BindMenuUserWise.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "usp_BindMenuForNewDashboard", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Menu> objTopMenu = new List<BO.Menu>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Menu rows use the same six columns as the other menus, with CategoryId
                        // required as a non-null integer.
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                // CategoryWebIcon is read only in this method. A category table
                                // without it throws ArgumentException, and the call returns code
                                // "0".
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"]),
                                    CategoryWebIcon = Convert.ToString(dr["CategoryWebIcon"])
                                });
                            }
                        }
                        // Third table feeds the top menu. Fewer than three tables makes this index
                        // throw.
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTopMenu.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // One wrapper, added whenever any table came back, holds all three lists.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu,
                            TopMenuList = objTopMenu
                        });
                    }
                }

                // The procedure's code and message come back with the one-element list.
                response = new BO.ResponseMenu()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Menu for the parents' app. It sends school, branch, access, parent and student ids to
        /// BindMenuUserWiseOfParentsApp and maps five tables. On top of the three menu lists it
        /// returns branch advertisements and a permissionStudentImage value, all inside one wrapper
        /// BO.Menu.
        /// </summary>
        public BO.ResponseMenu BindMenuUserWiseOfParentsApp(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup; outside a request it throws and the call returns
                // code "0".
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Index order: 0 menu, 1 category, 2 top menu, 3 ads, 4 permission. The fifth
                // table is read by position with no null or row check.
                string[] sTables = { "Menu", "Category", "TopMenu", "Ads List", "Permission List" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // Unlike BindMenuUserWise, this method sends branch, access, parent and student
                // ids along with access type and school, all as Int32.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, objDashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@AppAccessId", DbType.Int32, objDashboard.AppaccessId, ParameterDirection.Input);
                oSpPara.Add("@ParentId", DbType.Int32, objDashboard.ParentId, ParameterDirection.Input);
                oSpPara.Add("@StudentId", DbType.Int32, objDashboard.StudentId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[BindMenuUserWiseOfParentsApp]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Menu> objTopMenu = new List<BO.Menu>();
                // Holds the advertisement rows from the fourth table. It stays empty when that
                // table has no rows.
                List<BO.AdvertisementList> objTopAdvList = new List<BO.AdvertisementList>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Menu rows need CategoryId as a non-null integer; the text columns accept
                        // DBNull.
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // Categories map id, name and icon only, with no web icon.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"])
                                });
                            }
                        }
                        // Top-menu rows use the same six columns as the main menu rows.
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTopMenu.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // Ad rows need Id and BranchId as non-null integers. ImagePath and Url
                        // pass through as text, with DBNull becoming empty strings.
                        if (ds.Tables[3] != null)
                        {
                            foreach (DataRow dr in ds.Tables[3].Rows)
                            {
                                objTopAdvList.Add(new BO.AdvertisementList
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    Url = Convert.ToString(dr["Url"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"])
                                });
                            }
                        }
                        // permissionStudentImage takes the first column of the first row of the
                        // fifth table. An empty permission table throws IndexOutOfRangeException
                        // and a DBNull value throws InvalidCastException; either way all lists
                        // already mapped are dropped and code "0" is returned.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            permissionStudentImage = Convert.ToInt32(ds.Tables[4].Rows[0][0]),
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu,
                            TopMenuList = objTopMenu,
                            TopAdsList = objTopAdvList
                        });
                    }
                }

                // The procedure's code and message come back with the single wrapper.
                response = new BO.ResponseMenu()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure responseObject is null, so the ads and permission value are lost
                // along with the menu.
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Same parameters, table order and mapping as BindMenuUserWiseOfParentsApp; only the
        /// procedure name differs. The two methods stay alike only when they are edited together.
        /// </summary>
        public BO.ResponseMenu BindMenuUserWiseOfCalmelia(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same application-state lookup as the parents-app menu.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Same five result sets as the parents-app menu: menu, category, top menu, ads,
                // permission.
                string[] sTables = { "Menu", "Category", "TopMenu", "Ads List", "Permission List" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // The six inputs match the parents-app menu one for one.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, objDashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@AppAccessId", DbType.Int32, objDashboard.AppaccessId, ParameterDirection.Input);
                oSpPara.Add("@ParentId", DbType.Int32, objDashboard.ParentId, ParameterDirection.Input);
                oSpPara.Add("@StudentId", DbType.Int32, objDashboard.StudentId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure called here is the only point where this method differs from the
                // parents-app version.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[BindMenuUserWiseOfCalmelia]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Menu> objTopMenu = new List<BO.Menu>();
                List<BO.AdvertisementList> objTopAdvList = new List<BO.AdvertisementList>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Menu rows need a non-null CategoryId; the text columns accept DBNull.
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // Categories map id, name and icon.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"])
                                });
                            }
                        }
                        // Top-menu rows use the same six columns.
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTopMenu.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // Ad rows need Id and BranchId as non-null integers.
                        if (ds.Tables[3] != null)
                        {
                            foreach (DataRow dr in ds.Tables[3].Rows)
                            {
                                objTopAdvList.Add(new BO.AdvertisementList
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    Url = Convert.ToString(dr["Url"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"])
                                });
                            }
                        }
                        // Same first-cell read of the fifth table as the parents-app menu. It
                        // needs at least one row holding a non-null integer, or the whole menu
                        // returns code "0".
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            permissionStudentImage = Convert.ToInt32(ds.Tables[4].Rows[0][0]),
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu,
                            TopMenuList = objTopMenu,
                            TopAdsList = objTopAdvList
                        });
                    }
                }

                // The procedure's code and message come back with the one wrapper.
                response = new BO.ResponseMenu()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Returns only the flat list of menu items, with MenuId, from BindOnlyAssignedMenus for an
        /// access type and school; there are no categories or top menu. Unlike the methods around
        /// it, it returns from inside both the try and the catch.
        /// </summary>
        public BO.ResponseMenu BindOnlyAssignedMenu(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other menu methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // One result table is expected: the assigned menu items.
                string[] sTables = { "Menu" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // Access type and school are the only filters, as in BindMenuUserWise.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[BindOnlyAssignedMenus]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Adds MenuId to the usual six columns, so rows need a non-null
                                // MenuId as well as a non-null CategoryId.
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuId = Convert.ToInt32(dr["MenuId"]),
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // The wrapper sets only MenuList. CategoryList and TopMenuList stay at
                        // whatever defaults BO.Menu gives them.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            MenuList = objMenuDashList
                        });
                    }
                }

                // Assigned onto the response created at the top rather than a new object.
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objMenuDashboardList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A new response replaces the top one, so nothing partly assigned in the try
                // survives into the failure result.
                response = new BO.ResponseMenu();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Menu and categories for one staff member via usp_BindMenuStaffWise, with an Action
        /// string passed straight through. Two tables are mapped, menu items including MenuId, into
        /// one wrapper.
        /// </summary>
        public BO.ResponseMenu BindMenuStaffWise(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same application-state lookup as the other menu methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Index order: 0 menu items, 1 categories.
                string[] sTables = { "Menu", "Category" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                oSpPara.Add("@StaffId", DbType.Int32, objDashboard.StaffId, ParameterDirection.Input);
                // Action is sent exactly as given, without lowercasing; this method never looks at
                // it.
                oSpPara.Add("@Action", DbType.String, objDashboard.Action, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "usp_BindMenuStaffWise", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Menu rows need non-null MenuId and CategoryId; the text columns accept
                        // DBNull.
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuId = Convert.ToInt32(dr["MenuId"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"])
                                });
                            }
                        }
                        // Categories map id, name and icon only.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"])
                                });
                            }
                        }
                        // One wrapper with the menu and category lists, added whenever any table
                        // came back. TopMenuList is not set.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu
                        });
                    }
                }

                // Code and message from the procedure, with the one-element list.
                response = new BO.ResponseMenu()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }
        /// <summary>
        /// Lists per-module exam status for one student via usp_BindModuleStatus, optionally
        /// limited to a date range. Dates come in as day-month-year text and go out as
        /// year-month-day text; blank dates are sent as empty strings.
        /// </summary>
        public BO.ResponseDashboard BindStudentDashboard(BO.Dashboard dashboard)
        {

            // There is no response variable: each path returns its own new object directly.
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // One result table is expected, and the mapping below requires exactly one.
                string[] sTables = { "ExamMaster" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // StudentId is the only id sent; the date bounds follow.
                oSpPara.Add("@StudentID", DbType.Int32, dashboard.StudentId, ParameterDirection.Input);
                // FromDate is parsed strictly with the invariant culture, so it must match
                // dd-MM-yyyy exactly: day 7 of month 3 has to arrive as "07-03-" plus four year
                // digits. A single-digit day or slashes throws FormatException and returns code
                // "0". A valid value is rewritten in yyyy-MM-dd order.
                if (!string.IsNullOrEmpty(dashboard.FromDate))
                {
                    DateTime fd = DateTime.ParseExact(dashboard.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpPara.Add("@fromdate", DbType.String, fd.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Null and empty both end here and send an empty string, not DBNull, so the
                    // procedure gets blank text instead of a null.
                    oSpPara.Add("@fromdate", DbType.String, "", ParameterDirection.Input);
                }

                // Follows the same rule as FromDate. The two are parsed separately, so a valid
                // from date with a badly formatted to date still fails the call.
                if (!string.IsNullOrEmpty(dashboard.ToDate))
                {
                    DateTime ed = DateTime.ParseExact(dashboard.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpPara.Add("@todate", DbType.String, ed.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpPara.Add("@todate", DbType.String, "", ParameterDirection.Input);
                }

                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure with the student id, both date strings and the two outputs.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "usp_BindModuleStatus", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Dashboard> objDashboardList = new List<BO.Dashboard>();

                if (ds != null)
                {
                    // Requires exactly one table. If the procedure returns two result sets,
                    // nothing is mapped, and the caller gets an empty list with the procedure's
                    // code and message, not an error.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // TotalCount, TotalAttempted and Skipped must be non-null integers.
                            // ExamStartDate and ExamStartTime are kept as text as Convert.ToString
                            // renders them, unlike the exam lists in the dashboard methods, which
                            // reformat dates.
                            objDashboardList.Add(new BO.Dashboard
                            {
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                TotalCount = Convert.ToInt32(dr["TotalCount"]),
                                TotalAttempted = Convert.ToInt32(dr["TotalAttempted"]),
                                Skipped = Convert.ToInt32(dr["Skipped"]),
                                ModuleStatus = Convert.ToString(dr["ModuleStatus"]),
                                ExamStartDate = Convert.ToString(dr["ExamStartDate"]),
                                ExamStartTime = Convert.ToString(dr["ExamStartTime"]),
                                SubjectName = Convert.ToString(dr["SubjectName"])
                            });
                        }
                    }
                }


                // Returns an empty list, not null, when the single table has no rows.
                return new BO.ResponseDashboard()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A null responseObject here marks a thrown failure, such as a bad date format.
                return new BO.ResponseDashboard()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

        }
        /// <summary>
        /// Same three-table result and mapping as BindAdminDashboard, filtered by StaffId through
        /// SP_BindHODDashboard. It returns directly from the try and the catch instead of through a
        /// shared response variable.
        /// </summary>
        public BO.ResponseDashboard BindHODDashboard(BO.Dashboard dashboard)
        {
            try
            {
                Hashtable htParam = new Hashtable();

                // Same application-state lookup as the other dashboard methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Table order matches the admin dashboard: counts, approvals, expired exams.
                string[] sTables = { "Dashboard", "Approval", "Expired Exam" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // StaffId is the only value read from the input object.
                oSpPara.Add("@StaffId", DbType.Int32, dashboard.StaffId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the procedure name and filter differ from the admin and branch dashboards.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_BindHODDashboard", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Dashboard> objDashboardList = new List<BO.Dashboard>();
                objDashboardList = new List<BO.Dashboard>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    // Only a non-zero count is checked; fewer than three tables makes the next
                    // index throw and returns code "0".
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[2] != null)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                // Expired rows are mapped without FinalizeRemarks. DBNull ids,
                                // IsActive values or dates throw InvalidCastException.
                                objExamExpiredList.Add(new BO.Exam
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ExamCode = Convert.ToString(dr["ExamCode"]),
                                    ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                    StartDate = Convert.ToDateTime(dr["ExamStartDate"]).ToString("dd-MM-yyyy"),
                                    EndDate = Convert.ToDateTime(dr["ExamEndDate"]).ToString("dd-MM-yyyy"),
                                    StartTime = Convert.ToString(dr["ExamStartTime"]),
                                    EndTime = Convert.ToString(dr["ExamEndTime"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    Description = Convert.ToString(dr["Description"])
                                });
                            }
                        }
                        // Approval rows also need a FinalizeRemarks column.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objExamList.Add(new BO.Exam
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ExamCode = Convert.ToString(dr["ExamCode"]),
                                    ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                    StartDate = Convert.ToDateTime(dr["ExamStartDate"]).ToString("dd-MM-yyyy"),
                                    EndDate = Convert.ToDateTime(dr["ExamEndDate"]).ToString("dd-MM-yyyy"),
                                    StartTime = Convert.ToString(dr["ExamStartTime"]),
                                    EndTime = Convert.ToString(dr["ExamEndTime"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    Description = Convert.ToString(dr["Description"]),
                                    FinalizeRemarks = Convert.ToString(dr["FinalizeRemarks"])
                                });
                            }
                        }
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Every count row shares the two list instances built above.
                                objDashboardList.Add(new BO.Dashboard
                                {
                                    ExamCount = Convert.ToInt32(dr["ExamCount"]),
                                    StudentCount = Convert.ToInt32(dr["StudentCount"]),
                                    ExamApprovalList = objExamList,
                                    ExamExpiredList = objExamExpiredList
                                });
                            }
                        }
                    }
                }

                // Returns the procedure's code and message with the mapped list, which may be
                // empty.
                return new BO.ResponseDashboard()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A null responseObject marks a thrown failure.
                return new BO.ResponseDashboard()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// The counter methods and the director dashboard each build local lists with these
        /// names, so a call does not replace these fields.
        /// </summary>
        private List<BO.DashBoardCountRecord> objDashBoardCountRecord { get; set; }
        private List<BO.CircularList> objCircularList { get; set; }
        /// <summary>
        /// Builds the branch dashboard counters from DeshboardShowRecord for a school and branch.
        /// Each counter row becomes one BO.DashBoardCountRecord that carries its own counters, the
        /// receipt totals and references to the shared circular, fee and salary lists.
        /// </summary>
        public BO.ResponseDashBoardCountRecord GetDashBoardCounterRecord(BO.Dashboard dashboard)
        {
            try
            {
                Hashtable htParam = new Hashtable();

                // Same application-state lookup as the other methods; outside a request it throws
                // and the call returns code "0".
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Index order: 0 counters, 1 circulars, 2 fee chart, 3 salary chart, 4 receipt
                // totals. Table 4 is read only through its first row.
                string[] sTables = { "DashboardCounter", "CircularList", "FeeChart", "StaffSalary", "new" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // School and branch are both sent as Int32 and are the only filters.
                oSpPara.Add("@SchoolId", DbType.Int32, dashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, dashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure; the five tables read below come from this one call.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[DeshboardShowRecord]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.DashBoardCountRecord> objDashBoardCountRecord = new List<BO.DashBoardCountRecord>();
                List<BO.CircularList> objCircularList = new List<BO.CircularList>();
                // The chart lists are created here because the count rows below reference them.
                List<BO.FeeChart> objFeeChart = new List<BO.FeeChart>();
                List<BO.SalaryChart> objSalaryChart = new List<BO.SalaryChart>();
                if (ds != null)
                {
                    // As elsewhere, only a non-zero table count is checked, and index 4 is read
                    // below. Fewer than five tables throws IndexOutOfRangeException and returns
                    // code "0".
                    if (ds.Tables.Count > 0)
                    {
                                // Circulars are mapped only when the table has rows; otherwise the
                                // shared list stays empty.
                                if (ds.Tables[1] != null)
                                {
                                    if (ds.Tables[1].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr1 in ds.Tables[1].Rows)
                                        {
                                            // All four circular columns go through
                                            // Convert.ToString, so DBNull values become empty
                                            // strings instead of failing. sendDate stays as text
                                            // in whatever form the database returns.
                                            objCircularList.Add(new BO.CircularList
                                            {
                                                Status = Convert.ToString(dr1["Status"]),
                                                AppAccessDisplayName = Convert.ToString(dr1["AppAccessDisplayName"]),
                                                Message = Convert.ToString(dr1["Message"]),
                                                sendDate = Convert.ToString(dr1["sendDate"])

                                            });
                                        }
                                    }
                                }
                                if (ds.Tables[2] != null)
                                {
                                    if (ds.Tables[2].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr2 in ds.Tables[2].Rows)
                                        {
                                            // Fee chart values go through Convert.ToInt32 on the
                                            // raw column value. A decimal is rounded to the
                                            // nearest integer with ties to even, so 1250.5 becomes
                                            // 1250 and 1251.5 becomes 1252; a DBNull throws
                                            // InvalidCastException.
                                            objFeeChart.Add(new BO.FeeChart
                                            {
                                                Month = Convert.ToString(dr2["Month"]),
                                                Fee = Convert.ToInt32(dr2["Fee"]),
                                                Cash = Convert.ToInt32(dr2["Cash"]),
                                                Online = Convert.ToInt32(dr2["Online"])
                                            });
                                        }
                                    }
                                }
                                if (ds.Tables[3] != null)
                                {
                                    if (ds.Tables[3].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr2 in ds.Tables[3].Rows)
                                        {
                                            // Salary chart rows map a month name and two totals,
                                            // with the same rounding and DBNull behaviour as the
                                            // fee chart.
                                            objSalaryChart.Add(new BO.SalaryChart
                                            {
                                                MonthName = Convert.ToString(dr2["MonthName"]),
                                                TotalSalary = Convert.ToInt32(dr2["TotalSalary"]),
                                                TotalSalaryPaid = Convert.ToInt32(dr2["TotalSalaryPaid"])
                                            });
                                        }
                                    }
                                }
                                if (ds.Tables[0] != null)
                                {
                                    // Counter rows are produced only when table 4 has at least one
                                    // row. With an empty table 4 the list stays empty, while
                                    // RecordCount below still reports table 0's rows, for example
                                    // RecordCount 1 with no record objects.
                                    if (ds.Tables[4] != null && ds.Tables[4].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr1 in ds.Tables[0].Rows)
                                        {
                                            // The six receipt totals are read again from the first
                                            // row of table 4 on every pass, so each counter row
                                            // gets the same receipt figures and extra rows in
                                            // table 4 are never read. These conversions have no
                                            // DBNull check and throw on a null.
                                            int TotalCount = Convert.ToInt32(ds.Tables[4].Rows[0]["TotalCount"]);
                                            int SameDateReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["SameDateReceipts"]);
                                            int AdvanceDateReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["AdvanceDateReceipt"]);
                                            int CanceledReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["CanceledReceipt"]);
                                            int BackDateReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["BackDateReceipt"]);
                                            int UpdatedReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["UpdatedReceipt"]);
                                            objDashBoardCountRecord.Add(new BO.DashBoardCountRecord
                                            {
                                                TotalCount = TotalCount,
                                                SameDateReceipts = SameDateReceipt,
                                                AdvanceDateReceipt = AdvanceDateReceipt,
                                                CanceledReceipt = CanceledReceipt,
                                                BackDateReceipt = BackDateReceipt,
                                                UpdatedReceipt = UpdatedReceipt,
                                                TotalStudent = dr1["TotalStudent"] == DBNull.Value || dr1["TotalStudent"] == null ? 0 : Convert.ToInt32(dr1["TotalStudent"].ToString()),
                                                TotalConfimAdmission = dr1["TotalConfimAdmission"] == DBNull.Value || dr1["TotalConfimAdmission"] == null ? 0 : Convert.ToInt32(dr1["TotalConfimAdmission"].ToString()),
                                                TodayConfimAdmission = dr1["TodayConfimAdmission"] == DBNull.Value || dr1["TodayConfimAdmission"] == null ? 0 : Convert.ToInt32(dr1["TodayConfimAdmission"].ToString()),
                                                TotalNewConfimAdmission = dr1["TotalNewConfimAdmission"] == DBNull.Value || dr1["TotalNewConfimAdmission"] == null ? 0 : Convert.ToInt32(dr1["TotalNewConfimAdmission"].ToString()),
                                                TodayNewConfimAdmission = dr1["TodayNewConfimAdmission"] == DBNull.Value || dr1["TodayNewConfimAdmission"] == null ? 0 : Convert.ToInt32(dr1["TodayNewConfimAdmission"].ToString()),
                                                TotalOldConfimAdmission = dr1["TotalOldConfimAdmission"] == DBNull.Value || dr1["TotalOldConfimAdmission"] == null ? 0 : Convert.ToInt32(dr1["TotalOldConfimAdmission"].ToString()),
                                                TodayOldConfimAdmission = dr1["TodayOldConfimAdmission"] == DBNull.Value || dr1["TodayOldConfimAdmission"] == null ? 0 : Convert.ToInt32(dr1["TodayOldConfimAdmission"].ToString()),
                                                TotalAbsent = dr1["TotalAbsent"] == DBNull.Value || dr1["TotalAbsent"] == null ? 0 : Convert.ToInt32(dr1["TotalAbsent"].ToString()),
                                                TotalPresent = dr1["TotalPresent"] == DBNull.Value || dr1["TotalPresent"] == null ? 0 : Convert.ToInt32(dr1["TotalPresent"].ToString()),
                                                TotalLeave = dr1["TotalLeave"] == DBNull.Value || dr1["TotalLeave"] == null ? 0 : Convert.ToInt32(dr1["TotalLeave"].ToString()),
                                                GameLeave = dr1["GameLeave"] == DBNull.Value || dr1["GameLeave"] == null ? 0 : Convert.ToInt32(dr1["GameLeave"].ToString()),
                                                SummerVacation = dr1["SummerVacation"] == DBNull.Value || dr1["SummerVacation"] == null ? 0 : Convert.ToInt32(dr1["SummerVacation"].ToString()),
                                                Holiday = dr1["Holiday"] == DBNull.Value || dr1["Holiday"] == null ? 0 : Convert.ToInt32(dr1["Holiday"].ToString()),
                                                TotalTeacher = dr1["TotalTeacher"] == DBNull.Value || dr1["TotalTeacher"] == null ? 0 : Convert.ToInt32(dr1["TotalTeacher"].ToString()),
                                                StaffTotalAbsent = dr1["StaffTotalAbsent"] == DBNull.Value || dr1["StaffTotalAbsent"] == null ? 0 : Convert.ToInt32(dr1["StaffTotalAbsent"].ToString()),
                                                StaffTotalPresent = dr1["StaffTotalPresent"] == DBNull.Value || dr1["StaffTotalPresent"] == null ? 0 : Convert.ToInt32(dr1["StaffTotalPresent"].ToString()),
                                                StaffTotalLeave = dr1["StaffTotalLeave"] == DBNull.Value || dr1["StaffTotalLeave"] == null ? 0 : Convert.ToInt32(dr1["StaffTotalLeave"].ToString()),
                                                StaffGameLeave = dr1["StaffGameLeave"] == DBNull.Value || dr1["StaffGameLeave"] == null ? 0 : Convert.ToInt32(dr1["StaffGameLeave"].ToString()),
                                                StaffSummerVacation = dr1["StaffSummerVacation"] == DBNull.Value || dr1["StaffSummerVacation"] == null ? 0 : Convert.ToInt32(dr1["StaffSummerVacation"].ToString()),
                                                StaffHoliday = dr1["StaffHoliday"] == DBNull.Value || dr1["StaffHoliday"] == null ? 0 : Convert.ToInt32(dr1["StaffHoliday"].ToString()),
                                                TotalClass = dr1["TotalClass"] == DBNull.Value || dr1["TotalClass"] == null ? 0 : Convert.ToInt32(dr1["TotalClass"].ToString()),
                                                TotalTransport = dr1["TotalTransport"] == DBNull.Value || dr1["TotalTransport"] == null ? 0 : Convert.ToInt32(dr1["TotalTransport"].ToString()),
                                                TodayEnquiries = dr1["TodayEnquiries"] == DBNull.Value || dr1["TodayEnquiries"] == null ? "0" : Convert.ToString(dr1["TodayEnquiries"].ToString()),
                                                TodayRegistration = dr1["TodayRegistration"] == DBNull.Value || dr1["TodayRegistration"] == null ? "0" : Convert.ToString(dr1["TodayRegistration"].ToString()),
                                                TodayPendingLeads = dr1["TodayPendingLeads"] == DBNull.Value || dr1["TodayPendingLeads"] == null ? "0" : Convert.ToString(dr1["TodayPendingLeads"].ToString()),
                                                TodayUnderProcessLeads = dr1["TodayUnderProcessLeads"] == DBNull.Value || dr1["TodayUnderProcessLeads"] == null ? "0" : Convert.ToString(dr1["TodayUnderProcessLeads"].ToString()),
                                                TodayRejectLeads = dr1["TodayRejectLeads"] == DBNull.Value || dr1["TodayRejectLeads"] == null ? "0" : Convert.ToString(dr1["TodayRejectLeads"].ToString()),
                                                TodayAssignLeads = dr1["TodayAssignLeads"] == DBNull.Value || dr1["TodayAssignLeads"] == null ? "0" : Convert.ToString(dr1["TodayAssignLeads"].ToString()),
                                                TodayConfirmedLeads = dr1["TodayConfirmedLeads"] == DBNull.Value || dr1["TodayConfirmedLeads"] == null ? "0" : Convert.ToString(dr1["TodayConfirmedLeads"].ToString()),
                                                TodayNotAssignLeads = dr1["TodayNotAssignLeads"] == DBNull.Value || dr1["TodayNotAssignLeads"] == null ? "0" : Convert.ToString(dr1["TodayNotAssignLeads"].ToString()),
                                                AllConfirmLeads = dr1["AllConfirmLeads"] == DBNull.Value || dr1["AllConfirmLeads"] == null ? "0" : Convert.ToString(dr1["AllConfirmLeads"].ToString()),
                                                TotalLeads = dr1["TotalLeads"] == DBNull.Value || dr1["TotalLeads"] == null ? "0" : Convert.ToString(dr1["TotalLeads"].ToString()),
                                                TodayTotalLeads = dr1["TodayTotalLeads"] == DBNull.Value || dr1["TodayTotalLeads"] == null ? "0" : Convert.ToString(dr1["TodayTotalLeads"].ToString()),
                                                TodayAdmission = dr1["TodayAdmission"] == DBNull.Value || dr1["TodayAdmission"] == null ? "0" : Convert.ToString(dr1["TodayAdmission"].ToString()),
                                                Cheque = dr1["Cheque"] == DBNull.Value || dr1["Cheque"] == null ? 0 : Convert.ToDouble(dr1["Cheque"].ToString()),
                                                Cash = dr1["Cash"] == DBNull.Value || dr1["Cash"] == null ? 0 : Convert.ToDouble(dr1["Cash"].ToString()),
                                                Online = dr1["Online"] == DBNull.Value || dr1["Online"] == null ? 0 : Convert.ToDouble(dr1["Online"].ToString()),
                                                TotalFee = dr1["TotalFee"] == DBNull.Value || dr1["TotalFee"] == null ? 0 : Convert.ToDouble(dr1["TotalFee"].ToString()),
                                                Meal = dr1["Meal"] == DBNull.Value || dr1["Meal"] == null ? 0 : Convert.ToInt32(dr1["Meal"].ToString()),
                                                Transport = dr1["Transport"] == DBNull.Value || dr1["Transport"] == null ? 0 : Convert.ToInt32(dr1["Transport"].ToString()),
                                                Balance = dr1["Balance"] == DBNull.Value || dr1["Balance"] == null ? 0 : Convert.ToDouble(dr1["Balance"].ToString()),
                                                Concession = dr1["Concession"] == DBNull.Value || dr1["Concession"] == null ? 0 : Convert.ToDouble(dr1["Concession"].ToString()),
                                                ExpenseCheque = dr1["ExpenseCheque"] == DBNull.Value || dr1["ExpenseCheque"] == null ? 0 : Convert.ToDouble(dr1["ExpenseCheque"].ToString()),
                                                ExpenseCash = dr1["ExpenseCash"] == DBNull.Value || dr1["ExpenseCash"] == null ? 0 : Convert.ToDouble(dr1["ExpenseCash"].ToString()),
                                                ExpenseOnline = dr1["ExpenseOnline"] == DBNull.Value || dr1["ExpenseOnline"] == null ? 0 : Convert.ToDouble(dr1["ExpenseOnline"].ToString()),
                                                ExpenseTotal = dr1["ExpenseTotal"] == DBNull.Value || dr1["ExpenseTotal"] == null ? 0 : Convert.ToDouble(dr1["ExpenseTotal"].ToString()),
                                                CircularList = objCircularList,
                                                FeeChart = objFeeChart,
                                                SalaryChart = objSalaryChart,
                                                TotalBus = dr1["TotalBus"] == DBNull.Value || dr1["TotalBus"] == null ? 0 : Convert.ToInt32(dr1["TotalBus"].ToString()),
                                                TotalDriver = dr1["TotalDriver"] == DBNull.Value || dr1["TotalDriver"] == null ? 0 : Convert.ToInt32(dr1["TotalDriver"].ToString()),
                                                TotalComplain = dr1["TotalComplain"] == DBNull.Value || dr1["TotalComplain"] == null ? 0 : Convert.ToInt32(dr1["TotalComplain"].ToString()),
                                                TotalBuilding = dr1["TotalBuilding"] == DBNull.Value || dr1["TotalBuilding"] == null ? 0 : Convert.ToInt32(dr1["TotalBuilding"].ToString()),
                                                TotalBlock = dr1["TotalBlock"] == DBNull.Value || dr1["TotalBlock"] == null ? 0 : Convert.ToInt32(dr1["TotalBlock"].ToString()),
                                                TotalFloor = dr1["TotalFloor"] == DBNull.Value || dr1["TotalFloor"] == null ? 0 : Convert.ToInt32(dr1["TotalFloor"].ToString()),
                                                TotalRoom = dr1["TotalRoom"] == DBNull.Value || dr1["TotalRoom"] == null ? 0 : Convert.ToInt32(dr1["TotalRoom"].ToString()),
                                                TotalBed = dr1["TotalBed"] == DBNull.Value || dr1["TotalBed"] == null ? 0 : Convert.ToInt32(dr1["TotalBed"].ToString()),
                                                TotalUnAssignBed = dr1["TotalUnAssignBed"] == DBNull.Value || dr1["TotalUnAssignBed"] == null ? 0 : Convert.ToInt32(dr1["TotalUnAssignBed"].ToString()),
                                                TotalAssignBed = dr1["TotalAssignBed"] == DBNull.Value || dr1["TotalAssignBed"] == null ? 0 : Convert.ToInt32(dr1["TotalAssignBed"].ToString()),
                                                TotalHostelStudent = dr1["TotalHostelStudent"] == DBNull.Value || dr1["TotalHostelStudent"] == null ? 0 : Convert.ToInt32(dr1["TotalHostelStudent"].ToString()),
                                                NetCheque = dr1["NetCheque"] == DBNull.Value || dr1["NetCheque"] == null ? 0 : Convert.ToDouble(dr1["NetCheque"].ToString()),
                                                NetCash = dr1["NetCash"] == DBNull.Value || dr1["NetCash"] == null ? 0 : Convert.ToDouble(dr1["NetCash"].ToString()),
                                                NetOnline = dr1["NetOnline"] == DBNull.Value || dr1["NetOnline"] == null ? 0 : Convert.ToDouble(dr1["NetOnline"].ToString()),
                                                TotalNetCashOnline = dr1["TotalNetCashOnline"] == DBNull.Value || dr1["TotalNetCashOnline"] == null ? 0 : Convert.ToDouble(dr1["TotalNetCashOnline"].ToString()),
                                                OtherIncomeCheque = dr1["OtherIncomeCheque"] == DBNull.Value || dr1["OtherIncomeCheque"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeCheque"].ToString()),
                                                OtherIncomeCash = dr1["OtherIncomeCash"] == DBNull.Value || dr1["OtherIncomeCash"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeCash"].ToString()),
                                                OtherIncomeOnline = dr1["OtherIncomeOnline"] == DBNull.Value || dr1["OtherIncomeOnline"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeOnline"].ToString()),
                                                OtherIncomeTotal = dr1["OtherIncomeTotal"] == DBNull.Value || dr1["OtherIncomeTotal"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeTotal"].ToString()),
                                                DailyVisitorTotal = dr1["DailyVisitorTotal"] == DBNull.Value || dr1["DailyVisitorTotal"] == null ? 0 : Convert.ToInt32(dr1["DailyVisitorTotal"].ToString()),
                                                DailyVisitorComplete = dr1["DailyVisitorComplete"] == DBNull.Value || dr1["DailyVisitorComplete"] == null ? 0 : Convert.ToInt32(dr1["DailyVisitorComplete"].ToString()),
                                                DailyVisitorIncomplete = dr1["DailyVisitorIncomplete"] == DBNull.Value || dr1["DailyVisitorIncomplete"] == null ? 0 : Convert.ToInt32(dr1["DailyVisitorIncomplete"].ToString()),
                                                TodayConcession = dr1["TodayConcession"] == DBNull.Value || dr1["TodayConcession"] == null ? 0 : Convert.ToDouble(dr1["TodayConcession"].ToString()),
                                                YesterdayCheque = dr1["YesterdayCheque"] == DBNull.Value || dr1["YesterdayCheque"] == null ? 0 : Convert.ToDouble(dr1["YesterdayCheque"].ToString()),
                                                YesterdayCash = dr1["YesterdayCash"] == DBNull.Value || dr1["YesterdayCash"] == null ? 0 : Convert.ToDouble(dr1["YesterdayCash"].ToString()),
                                                YesterdayOnline = dr1["YesterdayOnline"] == DBNull.Value || dr1["YesterdayOnline"] == null ? 0 : Convert.ToDouble(dr1["YesterdayOnline"].ToString()),
                                                TotalYesterdayCashOnline = dr1["TotalYesterdayCashOnline"] == DBNull.Value || dr1["TotalYesterdayCashOnline"] == null ? 0 : Convert.ToDouble(dr1["TotalYesterdayCashOnline"].ToString()),
                                                TodayCashInventoryIncome = dr1["TodayCashInventoryIncome"] == DBNull.Value || dr1["TodayCashInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TodayCashInventoryIncome"].ToString()),
                                                TotalCashInventoryIncome = dr1["TotalCashInventoryIncome"] == DBNull.Value || dr1["TotalCashInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TotalCashInventoryIncome"].ToString()),
                                                TodayOnlineInventoryIncome = dr1["TodayOnlineInventoryIncome"] == DBNull.Value || dr1["TodayOnlineInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TodayOnlineInventoryIncome"].ToString()),
                                                TotalOnlineInventoryIncome = dr1["TotalOnlineInventoryIncome"] == DBNull.Value || dr1["TotalOnlineInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TotalOnlineInventoryIncome"].ToString()),
                                                TodayCheckInventoryIncome = dr1["TodayCheckInventoryIncome"] == DBNull.Value || dr1["TodayCheckInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TodayCheckInventoryIncome"].ToString()),
                                                TotalCheckInventoryIncome = dr1["TotalCheckInventoryIncome"] == DBNull.Value || dr1["TotalCheckInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TotalCheckInventoryIncome"].ToString()),
                                                TotalInventoryIncome = dr1["TotalInventoryIncome"] == DBNull.Value || dr1["TotalInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TotalInventoryIncome"].ToString()),
                                                TodayTotalInventoryIncome = dr1["TodayTotalInventoryIncome"] == DBNull.Value || dr1["TodayTotalInventoryIncome"] == null ? 0 : Convert.ToInt32(dr1["TodayTotalInventoryIncome"].ToString())
                                            });
                                        }
                                    }
                                }
                    }
                }

                // RecordCount counts table 0's rows and is read outside the guards. With no tables
                // this line throws, and the catch returns code "0" with RecordCount 0.
                return new BO.ResponseDashBoardCountRecord()
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objDashBoardCountRecord
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // RecordCount is set to 0 explicitly here, so a failure never reports a row count.
                return new BO.ResponseDashBoardCountRecord()
                {
                    responseCode = "0",
                    RecordCount = 0,
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        private List<BO.TodayHomeworkStatus> objTodayHomeworkStatus { get; set; }
        private List<BO.TodayAttendanceStatus> objTodayAttendanceStatus { get; set; }
        private List<BO.TodayCircularStatus> objTodayCircularStatus { get; set; }
        private List<BO.TodayStudentBirthdayList> objTodayStudentBirthdayList { get; set; }
        private List<BO.TodayStaffBirthdayList> objTodayStaffBirthdayList { get; set; }
        private List<BO.FeeChart> objFeeChart { get; set; }
        private List<BO.SalaryChart> objSalaryChart { get; set; }
        /// <summary>
        /// Collects a branch's daily lists for an operator view via SP_GetOperatorDashBord. It
        /// returns attendance, homework and circular status per class and section, plus today's
        /// student and staff birthdays. All five lists go into one BO.OperatorDashBoard, and
        /// RecordCount is the total number of rows across the five tables.
        /// </summary>
        public BO.ResponseOperatorDashBoard GetOperatorDashBoardRecord(BO.OperatorDashBoard dashboard)
        {
            // Starts as null and gets a new object on the success path and in the catch.
            BO.ResponseOperatorDashBoard response = null;
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Positions used below: 0 attendance, 1 homework, 2 student birthdays, 3 staff
                // birthdays, 4 circulars.
                string[] sTables = { "HomeworkList", "AttendanceList", "StudentBirthdayList", "StaffBirthdayList", "Circular List" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // BranchId is the only input value.
                oSpPara.Add("@BranchId", DbType.Int32, dashboard.BranchId, ParameterDirection.Input);

                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[SP_GetOperatorDashBord]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                // Each list starts empty, so a table with no rows still gives an empty list, not
                // null, in the wrapper.
                List<BO.TodayHomeworkStatus> objTodayHomeworkStatus = new List<BO.TodayHomeworkStatus>();
                List<BO.TodayCircularStatus> objTodayCircularStatus = new List<BO.TodayCircularStatus>();
                List<BO.TodayAttendanceStatus> objTodayAttendanceStatus = new List<BO.TodayAttendanceStatus>();
                List<BO.TodayStudentBirthdayList> objTodayStudentBirthdayList = new List<BO.TodayStudentBirthdayList>();
                List<BO.TodayStaffBirthdayList> objTodayStaffBirthdayList = new List<BO.TodayStaffBirthdayList>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Homework rows carry section, class, subject, file and file-category ids,
                        // all converted with Convert.ToInt32. A DBNull in any of them fails the
                        // whole call.
                        if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objTodayHomeworkStatus.Add(new BO.TodayHomeworkStatus
                                {
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    Status = Convert.ToString(dr["Status"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    Section = Convert.ToString(dr["Section"]),
                                    FileCategoryCode = Convert.ToInt32(dr["FileCategoryCode"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    FileId = Convert.ToInt32(dr["FileId"])
                                });
                            }
                        }
                        // Attendance rows need only section and class ids as non-null integers,
                        // plus text status, class name and section.
                        if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objTodayAttendanceStatus.Add(new BO.TodayAttendanceStatus
                                {
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    Status = Convert.ToString(dr["Status"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    Section = Convert.ToString(dr["Section"])
                                });
                            }
                        }
                        // Student birthday rows are text-only, so DBNull in any column becomes an
                        // empty string and never throws. DOB is kept as text as returned.
                        if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTodayStudentBirthdayList.Add(new BO.TodayStudentBirthdayList
                                {
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    Class = Convert.ToString(dr["Class"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                    MotherJob = Convert.ToString(dr["MotherJob"]),
                                    Gender = Convert.ToString(dr["Gender"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"])
                                });
                            }
                        }
                        // Staff birthday rows are also text-only and cannot fail on DBNull.
                        if (ds.Tables[3] != null && ds.Tables[3].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[3].Rows)
                            {
                                objTodayStaffBirthdayList.Add(new BO.TodayStaffBirthdayList
                                {
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    DesignationName = Convert.ToString(dr["DesignationName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"])
                                });
                            }
                        }
                        // Circular status rows use the same nine columns and integer rules as
                        // homework rows.
                        if (ds.Tables[4] != null && ds.Tables[4].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[4].Rows)
                            {
                                objTodayCircularStatus.Add(new BO.TodayCircularStatus
                                {
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    Status = Convert.ToString(dr["Status"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    Section = Convert.ToString(dr["Section"]),
                                    FileCategoryCode = Convert.ToInt32(dr["FileCategoryCode"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    FileId = Convert.ToInt32(dr["FileId"])
                                });
                            }
                        }
                    }
                    // The wrapper is built even when every table was empty, so a successful call
                    // returns one OperatorDashBoard whose lists may all be empty.
                    List<BO.OperatorDashBoard> _objOperatorDashBoard = new List<BO.OperatorDashBoard>();
                    _objOperatorDashBoard.Add(new BO.OperatorDashBoard
                    {
                        TodayHomeworkStatus = objTodayHomeworkStatus,
                        TodayCircularStatus = objTodayCircularStatus,
                        TodayAttendanceStatus = objTodayAttendanceStatus,
                        TodayStudentBirthdayList = objTodayStudentBirthdayList,
                        TodayStaffBirthdayList = objTodayStaffBirthdayList
                    });

                    response = new BO.ResponseOperatorDashBoard();
                    // Sums row counts across all five tables, read without null checks. With 3
                    // attendance, 2 homework, 1 student birthday, 0 staff birthday and 4 circular
                    // rows, RecordCount is 10. Fewer than five tables throws here and returns code
                    // "0".
                    var innerRecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count;
                    response.RecordCount = innerRecordCount;
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = _objOperatorDashBoard;
                }
                else
                {
                    response.RecordCount = 0;
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = null;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A fresh response with RecordCount 0 and a null object replaces anything set
                // before the failure.
                response = new BO.ResponseOperatorDashBoard();
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Lighter version of GetOperatorDashBoardRecord using SP_GetOperatorDashBordV2, with four
        /// tables and no circulars. Homework and attendance rows keep only status, class name and
        /// section, so no id columns are required. TodayCircularStatus is not set on the returned
        /// object.
        /// </summary>
        public BO.ResponseOperatorDashBoard GetOperatorDashBoardRecordV2(BO.OperatorDashBoard dashboard)
        {
            // Starts as null and gets a new object on the success path and in the catch.
            BO.ResponseOperatorDashBoard response = null;
            try
            {
                Hashtable htParam = new Hashtable();

                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Same positions as the first version without circulars: 0 attendance, 1 homework,
                // 2 student birthdays, 3 staff birthdays.
                string[] sTables = { "HomeworkList", "AttendanceList", "StudentBirthdayList", "StaffBirthdayList" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // BranchId is the only input value.
                oSpPara.Add("@BranchId", DbType.Int32, dashboard.BranchId, ParameterDirection.Input);

                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GetOperatorDashBordV2", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.TodayHomeworkStatus> objTodayHomeworkStatus = new List<BO.TodayHomeworkStatus>();
                List<BO.TodayAttendanceStatus> objTodayAttendanceStatus = new List<BO.TodayAttendanceStatus>();
                List<BO.TodayStudentBirthdayList> objTodayStudentBirthdayList = new List<BO.TodayStudentBirthdayList>();
                List<BO.TodayStaffBirthdayList> objTodayStaffBirthdayList = new List<BO.TodayStaffBirthdayList>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Only text columns are read, so homework rows cannot fail on DBNull.
                        if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objTodayHomeworkStatus.Add(new BO.TodayHomeworkStatus
                                {
                                    Status = Convert.ToString(dr["Status"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    Section = Convert.ToString(dr["Section"])
                                });
                            }
                        }
                        // Attendance rows read the same three text columns, so they cannot fail on
                        // DBNull either.
                        if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objTodayAttendanceStatus.Add(new BO.TodayAttendanceStatus
                                {
                                    Status = Convert.ToString(dr["Status"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    Section = Convert.ToString(dr["Section"])
                                });
                            }
                        }
                        // Student birthday mapping matches the first version exactly.
                        if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTodayStudentBirthdayList.Add(new BO.TodayStudentBirthdayList
                                {
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    Class = Convert.ToString(dr["Class"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                    MotherJob = Convert.ToString(dr["MotherJob"]),
                                    Gender = Convert.ToString(dr["Gender"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"])
                                });
                            }
                        }
                        // Staff birthday mapping matches the first version exactly.
                        if (ds.Tables[3] != null && ds.Tables[3].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[3].Rows)
                            {
                                objTodayStaffBirthdayList.Add(new BO.TodayStaffBirthdayList
                                {
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    DesignationName = Convert.ToString(dr["DesignationName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"])
                                });
                            }
                        }
                        
                    }
                    // One wrapper holding the four lists, built even when all are empty.
                    List<BO.OperatorDashBoard> _objOperatorDashBoard = new List<BO.OperatorDashBoard>();
                    _objOperatorDashBoard.Add(new BO.OperatorDashBoard
                    {
                        TodayHomeworkStatus = objTodayHomeworkStatus,

                        TodayAttendanceStatus = objTodayAttendanceStatus,
                        TodayStudentBirthdayList = objTodayStudentBirthdayList,
                        TodayStaffBirthdayList = objTodayStaffBirthdayList
                    });

                    response = new BO.ResponseOperatorDashBoard();
                    // Sum of the four tables' row counts, for example 3 + 2 + 1 + 0 = 6. Fewer
                    // than four tables throws here.
                    var innerRecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count ;
                    response.RecordCount = innerRecordCount;
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = _objOperatorDashBoard;
                }
                else
                {
                    response.RecordCount = 0;
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = null;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure response with RecordCount 0 and a null object.
                response = new BO.ResponseOperatorDashBoard();
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Director-level counters from BindDirectorDeshboardRecord for a school and branch. Each
        /// counter row becomes one BO.DashBoardCountRecord sharing the fee and circular lists.
        /// There is no receipt table here, so rows are produced whenever table 0 has them.
        /// </summary>
        public BO.ResponseDashBoardCountRecord BindDirectorDashboard(BO.Dashboard dashboard)
        {
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // The order differs from GetDashBoardCounterRecord: the fee chart is second and
                // circulars third.
                string[] sTables = { "DashboardCounter", "FeeChart", "CircularReport" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // School and branch are sent as Int32, as in GetDashBoardCounterRecord, with no
                // session.
                oSpPara.Add("@SchoolId", DbType.Int32, dashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, dashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "BindDirectorDeshboardRecord", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.DashBoardCountRecord> objDashBoardCountRecord = new List<BO.DashBoardCountRecord>();
                List<BO.CircularList> objCircularList = new List<BO.CircularList>();
                List<BO.FeeChart> objFeeChart = new List<BO.FeeChart>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // This fee chart maps only Month and Fee, so Cash and Online stay at their
                        // defaults. Fee rounds ties to even and throws on DBNull.
                        if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objFeeChart.Add(new BO.FeeChart
                                {
                                    Month = Convert.ToString(dr["Month"]),
                                    Fee = Convert.ToInt32(dr["Fee"])
                                });
                            }
                        }
                        // Circular rows are text-only and turn DBNull into empty strings.
                        if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objCircularList.Add(new BO.CircularList
                                {
                                    Status = Convert.ToString(dr["Status"]),
                                    AppAccessDisplayName = Convert.ToString(dr["AppAccessDisplayName"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    sendDate = Convert.ToString(dr["sendDate"])
                                });
                            }
                        }
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Several columns feed properties with other names: ActiveStudent,
                                // DeActiveStudent, SLC, DropOut, DeRegistred, TotalStaffActive and
                                // TotalStaffDeActive map to the matching Total* properties. DBNull
                                // becomes 0 or "0"; other values are turned to text and parsed
                                // back, so integer properties fail on fractional values.
                                objDashBoardCountRecord.Add(new BO.DashBoardCountRecord
                                {
                                    TotalStudent = dr["TotalStudent"] == DBNull.Value || dr["TotalStudent"] == null ? 0 : Convert.ToInt32(dr["TotalStudent"].ToString()),
                                    TotalActiveStudent = dr["ActiveStudent"] == DBNull.Value || dr["ActiveStudent"] == null ? 0 : Convert.ToInt32(dr["ActiveStudent"].ToString()),
                                    TotalDeActiveStudent = dr["DeActiveStudent"] == DBNull.Value || dr["DeActiveStudent"] == null ? 0 : Convert.ToInt32(dr["DeActiveStudent"].ToString()),
                                    TotalSLCStudent = dr["SLC"] == DBNull.Value || dr["SLC"] == null ? 0 : Convert.ToInt32(dr["SLC"].ToString()),
                                    TotalDropOutStudent = dr["DropOut"] == DBNull.Value || dr["DropOut"] == null ? 0 : Convert.ToInt32(dr["DropOut"].ToString()),
                                    TotalDeRegistredStudent = dr["DeRegistred"] == DBNull.Value || dr["DeRegistred"] == null ? 0 : Convert.ToInt32(dr["DeRegistred"].ToString()),
                                    TotalAbsent = dr["TotalAbsent"] == DBNull.Value || dr["TotalAbsent"] == null ? 0 : Convert.ToInt32(dr["TotalAbsent"].ToString()),
                                    TotalPresent = dr["TotalPresent"] == DBNull.Value || dr["TotalPresent"] == null ? 0 : Convert.ToInt32(dr["TotalPresent"].ToString()),
                                    TotalLeave = dr["TotalLeave"] == DBNull.Value || dr["TotalLeave"] == null ? 0 : Convert.ToInt32(dr["TotalLeave"].ToString()),
                                    GameLeave = dr["GameLeave"] == DBNull.Value || dr["GameLeave"] == null ? 0 : Convert.ToInt32(dr["GameLeave"].ToString()),
                                    SummerVacation = dr["SummerVacation"] == DBNull.Value || dr["SummerVacation"] == null ? 0 : Convert.ToInt32(dr["SummerVacation"].ToString()),
                                    TotalTeacher = dr["TotalTeacher"] == DBNull.Value || dr["TotalTeacher"] == null ? 0 : Convert.ToInt32(dr["TotalTeacher"].ToString()),
                                    TotalActiveTeacher = dr["TotalStaffActive"] == DBNull.Value || dr["TotalStaffActive"] == null ? 0 : Convert.ToInt32(dr["TotalStaffActive"].ToString()),
                                    TotalDeActiveTeacher = dr["TotalStaffDeActive"] == DBNull.Value || dr["TotalStaffDeActive"] == null ? 0 : Convert.ToInt32(dr["TotalStaffDeActive"].ToString()),
                                    StaffTotalAbsent = dr["StaffTotalAbsent"] == DBNull.Value || dr["StaffTotalAbsent"] == null ? 0 : Convert.ToInt32(dr["StaffTotalAbsent"].ToString()),
                                    StaffTotalPresent = dr["StaffTotalPresent"] == DBNull.Value || dr["StaffTotalPresent"] == null ? 0 : Convert.ToInt32(dr["StaffTotalPresent"].ToString()),
                                    StaffTotalLeave = dr["StaffTotalLeave"] == DBNull.Value || dr["StaffTotalLeave"] == null ? 0 : Convert.ToInt32(dr["StaffTotalLeave"].ToString()),
                                    StaffGameLeave = dr["StaffGameLeave"] == DBNull.Value || dr["StaffGameLeave"] == null ? 0 : Convert.ToInt32(dr["StaffGameLeave"].ToString()),
                                    StaffSummerVacation = dr["StaffSummerVacation"] == DBNull.Value || dr["StaffSummerVacation"] == null ? 0 : Convert.ToInt32(dr["StaffSummerVacation"].ToString()),
                                    TodayEnquiries = dr["TodayEnquiries"] == DBNull.Value || dr["TodayEnquiries"] == null ? "0" : Convert.ToString(dr["TodayEnquiries"].ToString()),
                                    TodayRegistration = dr["TodayRegistration"] == DBNull.Value || dr["TodayRegistration"] == null ? "0" : Convert.ToString(dr["TodayRegistration"].ToString()),
                                    TodayAdmission = dr["TodayAdmission"] == DBNull.Value || dr["TodayAdmission"] == null ? "0" : Convert.ToString(dr["TodayAdmission"].ToString()),
                                    Cheque = dr["Cheque"] == DBNull.Value || dr["Cheque"] == null ? 0 : Convert.ToDouble(dr["Cheque"].ToString()),
                                    Cash = dr["Cash"] == DBNull.Value || dr["Cash"] == null ? 0 : Convert.ToDouble(dr["Cash"].ToString()),
                                    Online = dr["Online"] == DBNull.Value || dr["Online"] == null ? 0 : Convert.ToDouble(dr["Online"].ToString()),
                                    TotalFee = dr["TotalFee"] == DBNull.Value || dr["TotalFee"] == null ? 0 : Convert.ToDouble(dr["TotalFee"].ToString()),
                                    Meal = dr["Meal"] == DBNull.Value || dr["Meal"] == null ? 0 : Convert.ToInt32(dr["Meal"].ToString()),
                                    Transport = dr["Transport"] == DBNull.Value || dr["Transport"] == null ? 0 : Convert.ToInt32(dr["Transport"].ToString()),
                                    Balance = dr["Balance"] == DBNull.Value || dr["Balance"] == null ? 0 : Convert.ToDouble(dr["Balance"].ToString()),
                                    Concession = dr["Concession"] == DBNull.Value || dr["Concession"] == null ? 0 : Convert.ToDouble(dr["Concession"].ToString()),
                                    FeeChart = objFeeChart,
                                    CircularList = objCircularList
                                });
                            }
                        }
                    }
                }

                // RecordCount is table 0's row count, read outside the guards, so a result with no
                // tables throws here and returns code "0".
                return new BO.ResponseDashBoardCountRecord()
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objDashBoardCountRecord
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // RecordCount is forced to 0 on failure.
                return new BO.ResponseDashBoardCountRecord()
                {
                    responseCode = "0",
                    RecordCount = 0,
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Saves one news message for a set of branches and returns the resulting news list from
        /// SaveUpdateNewsDashboard. Branch ids from dashboard.NewsMsgList go into a one-column
        /// DataTable sent as a structured parameter, with a single message text. The returned rows
        /// are wrapped in one BO.Dashboard and also stored in objNewsMsgList on this instance.
        /// </summary>
        public BO.ResponseDashboard SaveUpdateGetNewsDashboard(BO.Dashboard dashboard)
        {
            // Starts as null and is assigned on each branch below and in the catch.
            BO.ResponseDashboard response = null;
            try
            {
                // The column is added without a type, so it defaults to string and the branch ids
                // travel as text in the table parameter.
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchId");
                string Message = "";
                // A null NewsMsgList throws NullReferenceException here and returns code "0".
                // Message is overwritten on each pass, so only the last item's text is sent: items
                // "A" for branch 4 and "B" for branch 7 send two branch rows and the single
                // message "B".
                foreach (var item in dashboard.NewsMsgList)
                {
                    dt.Rows.Add(item.BranchId);
                    Message = item.Message;
                }

                Hashtable htParam = new Hashtable();
                // Same connection-string lookup as the other methods; the DataTable above is built
                // before this lookup can fail.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] sTables = { "NewsList" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                oSpPara.Add("@CreatedBy", DbType.Int32, dashboard.CreatedBy, ParameterDirection.Input);
                // Sent as SqlDbType.Structured, a SQL Server table-valued parameter. Its columns
                // are matched to the table type by position, so the single BranchId column must
                // line up with the type's first column.
                oSpPara.AddSQL("@tpSchoolNews", System.Data.SqlDbType.Structured, dt, ParameterDirection.Input);
                // An empty message, including the case of an empty list, is sent as DBNull rather
                // than as an empty string.
                if (String.IsNullOrEmpty(Message))
                {
                    oSpPara.Add("@Message", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    oSpPara.Add("@Message", DbType.String, Message, ParameterDirection.Input);
                }
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the save-and-list procedure with creator, branch table, message and the two
                // outputs.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdateNewsDashboard", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.NewsMsgList> objNewsMsgList = new List<BO.NewsMsgList>();
                // The instance field is pointed at this list before it is filled, so after the
                // loop objNewsMsgList holds the same entries as the response. Each later news call
                // on the shared instance replaces it.
                this.objNewsMsgList = objNewsMsgList;
                if (ds != null)
                {
                    // Reads table 0 without checking the table count, so a result with no tables
                    // throws IndexOutOfRangeException and returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // NewsId must be a non-null integer. BranchId and both dates are kept
                            // as text, with DBNull becoming empty.
                            objNewsMsgList.Add(new BO.NewsMsgList
                            {
                                NewsId = Convert.ToInt32(dr["NewsId"]),
                                Message = Convert.ToString(dr["Message"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                UpdateDate = Convert.ToString(dr["UpdateDate"])
                            });
                        }

                        response = new BO.ResponseDashboard();
                        var _objDashboardList = new List<BO.Dashboard>();
                        _objDashboardList.Add(new BO.Dashboard
                        {
                            NewsMsgList = objNewsMsgList
                        });
                        // RecordCount is the number of news rows, for example 5 when five rows
                        // come back.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.responseObject = _objDashboardList;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message are replaced by code "0"
                        // and a fixed text, and responseObject is left at its default.
                        response = new BO.ResponseDashboard();
                        response.RecordCount = 0;
                        response.responseCode = "0";
                        response.responseMessage = "record not exists";
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A fresh response with a null object replaces anything built before the failure.
                response = new BO.ResponseDashboard();
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        public BO.ResponseDashboard SaveUpdateDashboardMessage(BO.Dashboard dashboard)
        {
            // Starts as null and is set on each branch below and in the catch.
            BO.ResponseDashboard response = null;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchId");

                Hashtable htParam = new Hashtable();
                // Same connection-string lookup as the other methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // One result table is expected: the message rows.
                string[] sTables = { "NewsList" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // ToLower makes the action case-insensitive, so "Save", "SAVE" and "save" all take
                // the save branch. A null Action throws NullReferenceException here, and the call
                // returns code "0".
                oSpPara.Add("@Action", DbType.String, dashboard.Action.ToLower(), ParameterDirection.Input);
                // The get and save branches send the same three values and differ only in the
                // order the parameters are added.
                if (dashboard.Action.ToLower() == "get")
                {
                    oSpPara.Add("@Id", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oSpPara.Add("@isActive", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oSpPara.Add("@Message", DbType.String, dashboard.Message, ParameterDirection.Input);
                }
                else if (dashboard.Action.ToLower() == "save")
                {
                    oSpPara.Add("@isActive", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oSpPara.Add("@Id", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oSpPara.Add("@Message", DbType.String, dashboard.Message, ParameterDirection.Input);
                }
                // The output parameters are added on every path, including actions other than get
                // and save.
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the message procedure with the action and whichever parameters were added
                // above.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.DashboardMessage", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.NewsMsgList> objNewsMsgList = new List<BO.NewsMsgList>();
                // The instance field is repointed to this list before it is filled, so it ends up
                // holding the returned message rows.
                this.objNewsMsgList = objNewsMsgList;
                if (ds != null)
                {
                    // Reads table 0 without a count check, so a result with no tables throws and
                    // returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every column goes through Convert.ToString, so Id and isActive come
                            // back as text and DBNull values as empty strings; no row can fail
                            // conversion.
                            objNewsMsgList.Add(new BO.NewsMsgList
                            {
                                Id = Convert.ToString(dr["Id"]),
                                Message = Convert.ToString(dr["Message"]),
                                isActive = Convert.ToString(dr["isActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }

                        response = new BO.ResponseDashboard();
                        var _objDashboardList = new List<BO.Dashboard>();
                        _objDashboardList.Add(new BO.Dashboard
                        {
                            NewsMsgList = objNewsMsgList
                        });
                        // RecordCount equals the number of message rows returned.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.responseObject = _objDashboardList;
                    }
                    else
                    {
                        // With no rows, a fixed code "0" and text replace the procedure's own code
                        // and message.
                        response = new BO.ResponseDashboard();
                        response.RecordCount = 0;
                        response.responseCode = "0";
                        response.responseMessage = "record not exists";
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A fresh response with RecordCount 0 and a null object.
                response = new BO.ResponseDashboard();
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Returns monthly fee totals for a school, branch and class from FeeCollectionChart2, as
        /// the FeeChart of a single BO.Dashboard. The wrapper is returned even when no rows come
        /// back.
        /// </summary>
        public BO.ResponseDashBoardCountRecord2 FeeCollectionChart2(BO.Dashboard dashboard)
        {
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] sTables = { "FeeChart" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                oSpPara.Add("@SchoolId", DbType.Int32, dashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, dashboard.BranchId, ParameterDirection.Input);
                // ClassId is sent along with school and branch; the other fee charts here do not
                // send it.
                oSpPara.Add("@ClassId", DbType.Int32, dashboard.ClassId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[FeeCollectionChart2]", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.FeeChart> objFeeChart = new List<BO.FeeChart>();
                // All four conditions guard the loop, so an empty or missing table leaves the
                // chart empty instead of throwing here.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Fee rounds ties to even through Convert.ToInt32, so 1250.5 becomes 1250,
                        // and a DBNull throws InvalidCastException. Cash and Online are not set.
                        objFeeChart.Add(new BO.FeeChart
                        {
                            Month = Convert.ToString(dr["Month"]),
                            Fee = Convert.ToInt32(dr["Fee"]),
                        });
                    }
                }

                // One wrapper regardless of row count, so responseObject has one element whenever
                // the method does not throw.
                var _objDashBoardCountRecord = new List<BO.Dashboard>();
                _objDashBoardCountRecord.Add(new BO.Dashboard
                {                    
                    FeeChart = objFeeChart,
                });

                // RecordCount reads table 0 outside the guard: with no tables it throws and the
                // catch returns code "0"; with twelve month rows it is 12.
                return new BO.ResponseDashBoardCountRecord2()
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = _objDashBoardCountRecord
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure response with RecordCount 0 and a null object.
                return new BO.ResponseDashBoardCountRecord2()
                {
                    responseCode = "0",
                    RecordCount = 0,
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Menu and categories via usp_BindMenuV2 for access type, school, branch, staff and access
        /// id. Menu rows add MenuId and a Count column, and RecordCount reports menu rows only.
        /// </summary>
        public BO.ResponseMenu BindMenuUserWiseV2(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other menu methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Index order: 0 menu items, 1 categories.
                string[] sTables = { "Menu", "Category" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // Five Int32 inputs are sent, more than BindMenuUserWise's two.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, objDashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@StaffId", DbType.Int32, objDashboard.StaffId, ParameterDirection.Input);
                oSpPara.Add("@AppAccessId", DbType.Int32, objDashboard.AppaccessId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "usp_BindMenuV2", ds, sTables, oSpPara);

                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Count must be a non-null integer, like MenuId and CategoryId. A
                                // DBNull in any of them throws InvalidCastException, and the whole
                                // menu comes back as code "0".
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuId = Convert.ToInt32(dr["MenuId"]),
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"]),
                                    Count = Convert.ToInt32(dr["Count"])
                                });
                            }
                        }
                        // Categories map id, name and icon only.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"])
                                });
                            }
                        }
                        // One wrapper with both lists, added whenever any table came back.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu
                        });
                    }
                }

                // RecordCount is the number of menu rows, not categories: 12 menu rows and 4
                // categories give 12. It reads table 0 outside the guard, so a result with no
                // tables returns code "0".
                response = new BO.ResponseMenu()
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // RecordCount is not set here and stays at its default.
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }

        /// <summary>
        /// Same inputs, table order and mapping as BindMenuUserWiseV2, but it calls
        /// usp_BindMenuV2ForEmployeeProject. The two stay alike only when edited together.
        /// </summary>
        public BO.ResponseMenu BindMenuUserWiseV2ForEmployeeProject(BO.Menu objDashboard)
        {
            BO.ResponseMenu response = new BO.ResponseMenu();
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other menu methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Index order: 0 menu items, 1 categories.
                string[] sTables = { "Menu", "Category" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                // The same five Int32 inputs as BindMenuUserWiseV2.
                oSpPara.Add("@AppAccessTypeID", DbType.Int32, objDashboard.AppaccessTypeId, ParameterDirection.Input);
                oSpPara.Add("@SchoolId", DbType.Int32, objDashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, objDashboard.BranchId, ParameterDirection.Input);
                oSpPara.Add("@StaffId", DbType.Int32, objDashboard.StaffId, ParameterDirection.Input);
                oSpPara.Add("@AppAccessId", DbType.Int32, objDashboard.AppaccessId, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is the only difference from BindMenuUserWiseV2.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[usp_BindMenuV2ForEmployeeProject]", ds, sTables, oSpPara);


                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));

                List<BO.Menu> objMenuDashboardList = new List<BO.Menu>();
                List<BO.Menu> objMenuDashList = new List<BO.Menu>();
                List<BO.Category> ObjCategoryMenu = new List<BO.Category>();
                List<BO.Exam> objExamList = new List<BO.Exam>();
                List<BO.Exam> objExamExpiredList = new List<BO.Exam>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Menu rows need non-null MenuId, CategoryId and Count, as in the
                                // V2 menu.
                                objMenuDashList.Add(new BO.Menu
                                {
                                    MenuId = Convert.ToInt32(dr["MenuId"]),
                                    MenuURL = Convert.ToString(dr["URL"]),
                                    MenuName = Convert.ToString(dr["MenuName"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                    MenuAppURL = Convert.ToString(dr["AppURL"]),
                                    MenuAppIcon = Convert.ToString(dr["MenuAppIcon"]),
                                    Count = Convert.ToInt32(dr["Count"])
                                });
                            }
                        }
                        // Categories map id, name and icon.
                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                ObjCategoryMenu.Add(new BO.Category
                                {
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryIcon = Convert.ToString(dr["CategoryIcon"])
                                });
                            }
                        }
                        // One wrapper with both lists.
                        objMenuDashboardList.Add(new BO.Menu
                        {
                            MenuList = objMenuDashList,
                            CategoryList = ObjCategoryMenu
                        });
                    }
                }

                // RecordCount counts menu rows only and reads table 0 outside the guard.
                response = new BO.ResponseMenu()
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMenuDashboardList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // RecordCount is left at its default on failure.
                response = new BO.ResponseMenu()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            return response;
        }


        public BO.ResponseDashBoardCountRecord GetDashBoardCounterRecord2(BO.Dashboard dashboard)
        {
            try
            {
                Hashtable htParam = new Hashtable();

                // Same connection-string lookup as the other methods.
                CommandExecutor _objcmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Same indexes as the first counter method: 0 counters, 1 circulars, 2 fee chart,
                // 3 salary chart, 4 receipt totals.
                string[] sTables = { "DashboardCounter", "CircularList", "FeeChart", "StaffSalary", "new" };
                SpParameters oSpPara = new SpParameters(RdbmsType.SqlServer);

                oSpPara.Add("@SchoolId", DbType.Int32, dashboard.SchoolId, ParameterDirection.Input);
                oSpPara.Add("@BranchId", DbType.Int32, dashboard.BranchId, ParameterDirection.Input);
                // Session is sent as text exactly as given; it is not parsed or checked here.
                oSpPara.Add("@Session", DbType.String, dashboard.Session, ParameterDirection.Input);
                oSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



                // Runs the session-aware procedure with school, branch, session and the outputs.
                _objcmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "DeshboardShowRecord2", ds, sTables, oSpPara);



                var responseCode = Convert.ToString(oSpPara.GetOutputParamValue("@Rcode"));

                var responseMessage = Convert.ToString(oSpPara.GetOutputParamValue("@Rmessage"));



                List<BO.DashBoardCountRecord> objDashBoardCountRecord = new List<BO.DashBoardCountRecord>();

                List<BO.CircularList> objCircularList = new List<BO.CircularList>();

                List<BO.FeeChart> objFeeChart = new List<BO.FeeChart>();

                List<BO.SalaryChart> objSalaryChart = new List<BO.SalaryChart>();

                if (ds != null)
                {

                    // Only a non-zero count is checked, and index 4 is read below, so fewer than
                    // five tables throws and returns code "0".
                    if (ds.Tables.Count > 0)
                    {

                        if (ds.Tables[1] != null)
                        {

                            // Circulars are mapped only when rows exist; the text columns turn
                            // DBNull into empty strings.
                            if (ds.Tables[1].Rows.Count > 0)
                            {

                                foreach (DataRow dr1 in ds.Tables[1].Rows)
                                {

                                    objCircularList.Add(new BO.CircularList
                                    {

                                        Status = Convert.ToString(dr1["Status"]),

                                        AppAccessDisplayName = Convert.ToString(dr1["AppAccessDisplayName"]),

                                        Message = Convert.ToString(dr1["Message"]),

                                        sendDate = Convert.ToString(dr1["sendDate"])



                                    });

                                }

                            }

                        }

                        if (ds.Tables[2] != null)
                        {

                            // Fee, Cash and Online go through Convert.ToInt32, rounding ties to
                            // even and throwing on DBNull.
                            if (ds.Tables[2].Rows.Count > 0)
                            {

                                foreach (DataRow dr2 in ds.Tables[2].Rows)
                                {

                                    objFeeChart.Add(new BO.FeeChart
                                    {

                                        Month = Convert.ToString(dr2["Month"]),

                                        Fee = Convert.ToInt32(dr2["Fee"]),

                                        Cash = Convert.ToInt32(dr2["Cash"]),

                                        Online = Convert.ToInt32(dr2["Online"])

                                    });

                                }

                            }

                        }

                        if (ds.Tables[3] != null)
                        {

                            // Salary totals follow the same integer conversion rules as the fee
                            // chart.
                            if (ds.Tables[3].Rows.Count > 0)
                            {

                                foreach (DataRow dr2 in ds.Tables[3].Rows)
                                {

                                    objSalaryChart.Add(new BO.SalaryChart
                                    {

                                        MonthName = Convert.ToString(dr2["MonthName"]),

                                        TotalSalary = Convert.ToInt32(dr2["TotalSalary"]),

                                        TotalSalaryPaid = Convert.ToInt32(dr2["TotalSalaryPaid"])

                                    });

                                }

                            }

                        }

                        if (ds.Tables[0] != null)
                        {

                            // Counter rows appear only when table 4 has rows. With an empty table
                            // 4 the list is empty but RecordCount still counts table 0.
                            if (ds.Tables[4] != null && ds.Tables[4].Rows.Count > 0)
                            {

                                foreach (DataRow dr1 in ds.Tables[0].Rows)
                                {

                                    // Each pass reads the first row of table 4 again, so every
                                    // counter row gets identical receipt totals. These reads have
                                    // no DBNull check.
                                    int TotalCount = Convert.ToInt32(ds.Tables[4].Rows[0]["TotalCount"]);

                                    int SameDateReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["SameDateReceipts"]);

                                    int AdvanceDateReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["AdvanceDateReceipt"]);

                                    int CanceledReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["CanceledReceipt"]);

                                    int BackDateReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["BackDateReceipt"]);

                                    int UpdatedReceipt = Convert.ToInt32(ds.Tables[4].Rows[0]["UpdatedReceipt"]);

                                    // Compared with GetDashBoardCounterRecord, the
                                    // confirmed-admission counts and all inventory income columns
                                    // are not read, so table 0 does not need them. DBNull still
                                    // maps to 0 or "0", and integer properties still fail on
                                    // fractional text.
                                    objDashBoardCountRecord.Add(new BO.DashBoardCountRecord
                                    {
                                        TotalCount = TotalCount,
                                        SameDateReceipts = SameDateReceipt,
                                        AdvanceDateReceipt = AdvanceDateReceipt,
                                        CanceledReceipt = CanceledReceipt,
                                        BackDateReceipt = BackDateReceipt,
                                        UpdatedReceipt = UpdatedReceipt,

                                        TotalStudent = dr1["TotalStudent"] == DBNull.Value || dr1["TotalStudent"] == null ? 0 : Convert.ToInt32(dr1["TotalStudent"].ToString()),

                                        TotalAbsent = dr1["TotalAbsent"] == DBNull.Value || dr1["TotalAbsent"] == null ? 0 : Convert.ToInt32(dr1["TotalAbsent"].ToString()),

                                        TotalPresent = dr1["TotalPresent"] == DBNull.Value || dr1["TotalPresent"] == null ? 0 : Convert.ToInt32(dr1["TotalPresent"].ToString()),

                                        TotalLeave = dr1["TotalLeave"] == DBNull.Value || dr1["TotalLeave"] == null ? 0 : Convert.ToInt32(dr1["TotalLeave"].ToString()),

                                        GameLeave = dr1["GameLeave"] == DBNull.Value || dr1["GameLeave"] == null ? 0 : Convert.ToInt32(dr1["GameLeave"].ToString()),

                                        SummerVacation = dr1["SummerVacation"] == DBNull.Value || dr1["SummerVacation"] == null ? 0 : Convert.ToInt32(dr1["SummerVacation"].ToString()),

                                        Holiday = dr1["Holiday"] == DBNull.Value || dr1["Holiday"] == null ? 0 : Convert.ToInt32(dr1["Holiday"].ToString()),

                                        TotalTeacher = dr1["TotalTeacher"] == DBNull.Value || dr1["TotalTeacher"] == null ? 0 : Convert.ToInt32(dr1["TotalTeacher"].ToString()),

                                        StaffTotalAbsent = dr1["StaffTotalAbsent"] == DBNull.Value || dr1["StaffTotalAbsent"] == null ? 0 : Convert.ToInt32(dr1["StaffTotalAbsent"].ToString()),

                                        StaffTotalPresent = dr1["StaffTotalPresent"] == DBNull.Value || dr1["StaffTotalPresent"] == null ? 0 : Convert.ToInt32(dr1["StaffTotalPresent"].ToString()),

                                        StaffTotalLeave = dr1["StaffTotalLeave"] == DBNull.Value || dr1["StaffTotalLeave"] == null ? 0 : Convert.ToInt32(dr1["StaffTotalLeave"].ToString()),

                                        StaffGameLeave = dr1["StaffGameLeave"] == DBNull.Value || dr1["StaffGameLeave"] == null ? 0 : Convert.ToInt32(dr1["StaffGameLeave"].ToString()),

                                        StaffSummerVacation = dr1["StaffSummerVacation"] == DBNull.Value || dr1["StaffSummerVacation"] == null ? 0 : Convert.ToInt32(dr1["StaffSummerVacation"].ToString()),

                                        StaffHoliday = dr1["StaffHoliday"] == DBNull.Value || dr1["StaffHoliday"] == null ? 0 : Convert.ToInt32(dr1["StaffHoliday"].ToString()),

                                        TotalClass = dr1["TotalClass"] == DBNull.Value || dr1["TotalClass"] == null ? 0 : Convert.ToInt32(dr1["TotalClass"].ToString()),

                                        TotalTransport = dr1["TotalTransport"] == DBNull.Value || dr1["TotalTransport"] == null ? 0 : Convert.ToInt32(dr1["TotalTransport"].ToString()),

                                        TodayEnquiries = dr1["TodayEnquiries"] == DBNull.Value || dr1["TodayEnquiries"] == null ? "0" : Convert.ToString(dr1["TodayEnquiries"].ToString()),

                                        TodayRegistration = dr1["TodayRegistration"] == DBNull.Value || dr1["TodayRegistration"] == null ? "0" : Convert.ToString(dr1["TodayRegistration"].ToString()),

                                        TodayPendingLeads = dr1["TodayPendingLeads"] == DBNull.Value || dr1["TodayPendingLeads"] == null ? "0" : Convert.ToString(dr1["TodayPendingLeads"].ToString()),

                                        TodayUnderProcessLeads = dr1["TodayUnderProcessLeads"] == DBNull.Value || dr1["TodayUnderProcessLeads"] == null ? "0" : Convert.ToString(dr1["TodayUnderProcessLeads"].ToString()),

                                        TodayRejectLeads = dr1["TodayRejectLeads"] == DBNull.Value || dr1["TodayRejectLeads"] == null ? "0" : Convert.ToString(dr1["TodayRejectLeads"].ToString()),

                                        TodayAssignLeads = dr1["TodayAssignLeads"] == DBNull.Value || dr1["TodayAssignLeads"] == null ? "0" : Convert.ToString(dr1["TodayAssignLeads"].ToString()),

                                        TodayConfirmedLeads = dr1["TodayConfirmedLeads"] == DBNull.Value || dr1["TodayConfirmedLeads"] == null ? "0" : Convert.ToString(dr1["TodayConfirmedLeads"].ToString()),

                                        TodayNotAssignLeads = dr1["TodayNotAssignLeads"] == DBNull.Value || dr1["TodayNotAssignLeads"] == null ? "0" : Convert.ToString(dr1["TodayNotAssignLeads"].ToString()),

                                        AllConfirmLeads = dr1["AllConfirmLeads"] == DBNull.Value || dr1["AllConfirmLeads"] == null ? "0" : Convert.ToString(dr1["AllConfirmLeads"].ToString()),

                                        TotalLeads = dr1["TotalLeads"] == DBNull.Value || dr1["TotalLeads"] == null ? "0" : Convert.ToString(dr1["TotalLeads"].ToString()),

                                        TodayTotalLeads = dr1["TodayTotalLeads"] == DBNull.Value || dr1["TodayTotalLeads"] == null ? "0" : Convert.ToString(dr1["TodayTotalLeads"].ToString()),

                                        TodayAdmission = dr1["TodayAdmission"] == DBNull.Value || dr1["TodayAdmission"] == null ? "0" : Convert.ToString(dr1["TodayAdmission"].ToString()),

                                        Cheque = dr1["Cheque"] == DBNull.Value || dr1["Cheque"] == null ? 0 : Convert.ToDouble(dr1["Cheque"].ToString()),

                                        Cash = dr1["Cash"] == DBNull.Value || dr1["Cash"] == null ? 0 : Convert.ToDouble(dr1["Cash"].ToString()),

                                        Online = dr1["Online"] == DBNull.Value || dr1["Online"] == null ? 0 : Convert.ToDouble(dr1["Online"].ToString()),

                                        TotalFee = dr1["TotalFee"] == DBNull.Value || dr1["TotalFee"] == null ? 0 : Convert.ToDouble(dr1["TotalFee"].ToString()),

                                        Meal = dr1["Meal"] == DBNull.Value || dr1["Meal"] == null ? 0 : Convert.ToInt32(dr1["Meal"].ToString()),

                                        Transport = dr1["Transport"] == DBNull.Value || dr1["Transport"] == null ? 0 : Convert.ToInt32(dr1["Transport"].ToString()),

                                        Balance = dr1["Balance"] == DBNull.Value || dr1["Balance"] == null ? 0 : Convert.ToDouble(dr1["Balance"].ToString()),

                                        Concession = dr1["Concession"] == DBNull.Value || dr1["Concession"] == null ? 0 : Convert.ToDouble(dr1["Concession"].ToString()),

                                        ExpenseCheque = dr1["ExpenseCheque"] == DBNull.Value || dr1["ExpenseCheque"] == null ? 0 : Convert.ToDouble(dr1["ExpenseCheque"].ToString()),

                                        ExpenseCash = dr1["ExpenseCash"] == DBNull.Value || dr1["ExpenseCash"] == null ? 0 : Convert.ToDouble(dr1["ExpenseCash"].ToString()),

                                        ExpenseOnline = dr1["ExpenseOnline"] == DBNull.Value || dr1["ExpenseOnline"] == null ? 0 : Convert.ToDouble(dr1["ExpenseOnline"].ToString()),

                                        ExpenseTotal = dr1["ExpenseTotal"] == DBNull.Value || dr1["ExpenseTotal"] == null ? 0 : Convert.ToDouble(dr1["ExpenseTotal"].ToString()),

                                        CircularList = objCircularList,

                                        FeeChart = objFeeChart,

                                        SalaryChart = objSalaryChart,
                                        TotalBus = dr1["TotalBus"] == DBNull.Value || dr1["TotalBus"] == null ? 0 : Convert.ToInt32(dr1["TotalBus"].ToString()),
                                        TotalDriver = dr1["TotalDriver"] == DBNull.Value || dr1["TotalDriver"] == null ? 0 : Convert.ToInt32(dr1["TotalDriver"].ToString()),
                                        TotalComplain = dr1["TotalComplain"] == DBNull.Value || dr1["TotalComplain"] == null ? 0 : Convert.ToInt32(dr1["TotalComplain"].ToString()),

                                        TotalBuilding = dr1["TotalBuilding"] == DBNull.Value || dr1["TotalBuilding"] == null ? 0 : Convert.ToInt32(dr1["TotalBuilding"].ToString()),

                                        TotalBlock = dr1["TotalBlock"] == DBNull.Value || dr1["TotalBlock"] == null ? 0 : Convert.ToInt32(dr1["TotalBlock"].ToString()),

                                        TotalFloor = dr1["TotalFloor"] == DBNull.Value || dr1["TotalFloor"] == null ? 0 : Convert.ToInt32(dr1["TotalFloor"].ToString()),

                                        TotalRoom = dr1["TotalRoom"] == DBNull.Value || dr1["TotalRoom"] == null ? 0 : Convert.ToInt32(dr1["TotalRoom"].ToString()),

                                        TotalBed = dr1["TotalBed"] == DBNull.Value || dr1["TotalBed"] == null ? 0 : Convert.ToInt32(dr1["TotalBed"].ToString()),

                                        TotalUnAssignBed = dr1["TotalUnAssignBed"] == DBNull.Value || dr1["TotalUnAssignBed"] == null ? 0 : Convert.ToInt32(dr1["TotalUnAssignBed"].ToString()),

                                        TotalAssignBed = dr1["TotalAssignBed"] == DBNull.Value || dr1["TotalAssignBed"] == null ? 0 : Convert.ToInt32(dr1["TotalAssignBed"].ToString()),

                                        TotalHostelStudent = dr1["TotalHostelStudent"] == DBNull.Value || dr1["TotalHostelStudent"] == null ? 0 : Convert.ToInt32(dr1["TotalHostelStudent"].ToString()),

                                        NetCheque = dr1["NetCheque"] == DBNull.Value || dr1["NetCheque"] == null ? 0 : Convert.ToDouble(dr1["NetCheque"].ToString()),

                                        NetCash = dr1["NetCash"] == DBNull.Value || dr1["NetCash"] == null ? 0 : Convert.ToDouble(dr1["NetCash"].ToString()),

                                        NetOnline = dr1["NetOnline"] == DBNull.Value || dr1["NetOnline"] == null ? 0 : Convert.ToDouble(dr1["NetOnline"].ToString()),

                                        TotalNetCashOnline = dr1["TotalNetCashOnline"] == DBNull.Value || dr1["TotalNetCashOnline"] == null ? 0 : Convert.ToDouble(dr1["TotalNetCashOnline"].ToString()),

                                        OtherIncomeCheque = dr1["OtherIncomeCheque"] == DBNull.Value || dr1["OtherIncomeCheque"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeCheque"].ToString()),

                                        OtherIncomeCash = dr1["OtherIncomeCash"] == DBNull.Value || dr1["OtherIncomeCash"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeCash"].ToString()),

                                        OtherIncomeOnline = dr1["OtherIncomeOnline"] == DBNull.Value || dr1["OtherIncomeOnline"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeOnline"].ToString()),

                                        OtherIncomeTotal = dr1["OtherIncomeTotal"] == DBNull.Value || dr1["OtherIncomeTotal"] == null ? 0 : Convert.ToDouble(dr1["OtherIncomeTotal"].ToString()),

                                        DailyVisitorTotal = dr1["DailyVisitorTotal"] == DBNull.Value || dr1["DailyVisitorTotal"] == null ? 0 : Convert.ToInt32(dr1["DailyVisitorTotal"].ToString()),

                                        DailyVisitorComplete = dr1["DailyVisitorComplete"] == DBNull.Value || dr1["DailyVisitorComplete"] == null ? 0 : Convert.ToInt32(dr1["DailyVisitorComplete"].ToString()),

                                        DailyVisitorIncomplete = dr1["DailyVisitorIncomplete"] == DBNull.Value || dr1["DailyVisitorIncomplete"] == null ? 0 : Convert.ToInt32(dr1["DailyVisitorIncomplete"].ToString()),

                                        TodayConcession = dr1["TodayConcession"] == DBNull.Value || dr1["TodayConcession"] == null ? 0 : Convert.ToDouble(dr1["TodayConcession"].ToString()),

                                        YesterdayCheque = dr1["YesterdayCheque"] == DBNull.Value || dr1["YesterdayCheque"] == null ? 0 : Convert.ToDouble(dr1["YesterdayCheque"].ToString()),

                                        YesterdayCash = dr1["YesterdayCash"] == DBNull.Value || dr1["YesterdayCash"] == null ? 0 : Convert.ToDouble(dr1["YesterdayCash"].ToString()),

                                        YesterdayOnline = dr1["YesterdayOnline"] == DBNull.Value || dr1["YesterdayOnline"] == null ? 0 : Convert.ToDouble(dr1["YesterdayOnline"].ToString()),

                                        TotalYesterdayCashOnline = dr1["TotalYesterdayCashOnline"] == DBNull.Value || dr1["TotalYesterdayCashOnline"] == null ? 0 : Convert.ToDouble(dr1["TotalYesterdayCashOnline"].ToString())

                                    });

                                }

                            }

                        }

                    }

                }



                // RecordCount counts table 0's rows outside the guards; with no tables this throws
                // and returns code "0".
                return new BO.ResponseDashBoardCountRecord()
                {

                    RecordCount = ds.Tables[0].Rows.Count,

                    responseCode = responseCode,

                    responseMessage = responseMessage,

                    responseObject = objDashBoardCountRecord

                };

            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();

                // Failure response with RecordCount 0 and a null object.
                return new BO.ResponseDashBoardCountRecord()
                {

                    responseCode = "0",

                    RecordCount = 0,

                    responseMessage = ex.Message,

                    responseObject = null

                };

            }

        }
    }
}
