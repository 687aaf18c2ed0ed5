/*
 * Runs two admin actions against stored procedures, one for assigned thought categories and one
 * for dashboard trending categories. Each method copies the request's category list into a
 * three-column table and sends it as a structured parameter. It fills the other parameters
 * according to the action, executes the procedure into a DataSet and reads the output code and
 * message. It then attaches the second result set's images to each row of the first result set by
 * matching CategoryId. Any exception is turned into a response with code "0" and the exception
 * message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Builds the procedure parameters for the assigned and trending category actions, runs the
    /// procedure, and maps its two result sets into the response. The shared instance also holds
    /// the list properties, but each call builds its response lists in local variables.
    /// </summary>
    public class AssignThoughtCategory
    {
        /// <summary>
        /// Backing field for the lazily created instance returned by _getInstance.
        /// </summary>
        private static AssignThoughtCategory assignThoughtCategory;
        public static AssignThoughtCategory _getInstance
        {
            get
            {
                // The first read creates the instance, and every later read returns that same
                // object.
                if (assignThoughtCategory == null)
                {
                    assignThoughtCategory = new AssignThoughtCategory();
                }

                return assignThoughtCategory;
            }
        }
        public List<AssignThoughtCategoryBO> objAssignThoughtCategoryBOList { get; set; }
        /// <summary>
        /// Each method replaces this with a new empty list twice per call: once at the start and
        /// again after the procedure runs.
        /// </summary>
        public List<ThoughtCategoryList> objThoughtCategoryList { get; set; }
        public List<FestivalImageBO> objFestivalImagesList { get; set; }
        /// <summary>
        /// Compares the Action with ToLower, so "Save" and "SAVE" behave like "save". If Action is
        /// null, ToLower throws inside the try block and the caller gets code "0" with the
        /// exception message.
        /// </summary>
        public ResponseAssignThoughtCategoryBO AddUpdateGetAssignThoughtCategory(AssignThoughtCategoryBO objAssignThoughtCategoryBO)
        {
            // The structured parameter is sent with these three untyped columns in this order,
            // itemNo, CategoryId and OrderNo, so adding or reordering columns changes what the
            // procedure receives.
            DataSet dsAssignThoughtCategory = new DataSet();
            DataTable dtAssignThoughtCategoryList = new DataTable();
            dtAssignThoughtCategoryList.Columns.Add("itemNo");
            dtAssignThoughtCategoryList.Columns.Add("CategoryId");
            dtAssignThoughtCategoryList.Columns.Add("OrderNo");

            string Rcode;
            string Rmessage;

            // Created before the try block so that the catch block can still fill in and return
            // it.
            ResponseAssignThoughtCategoryBO objResponseAssignThoughtCategoryBO = new ResponseAssignThoughtCategoryBO();
            try
            {
                List<AssignThoughtCategoryBO> objAssignThoughtCategoryBOList = new List<AssignThoughtCategoryBO>();
                objThoughtCategoryList = new List<ThoughtCategoryList>();
                Hashtable ht = new Hashtable();

                // Reads the connection string from the application-level "Setting" Hashtable. This
                // needs HttpContext.Current, so a call made outside a web request fails here and
                // is returned as code "0".
                string strConnectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Only "save" fills the table in this method, so "update" and every other action
                // send an empty table. Example: a list of (CategoryId 5, OrderNo 1) and
                // (CategoryId 9, OrderNo 2) gives the rows (0,5,1) and (1,9,2). A null
                // ThoughtCategoryList on save throws and is caught.
                if (objAssignThoughtCategoryBO.Action.ToLower() == "save")
                {
                    for (int i = 0; i < objAssignThoughtCategoryBO.ThoughtCategoryList.Count; i++)
                    {
                        ThoughtCategoryList obj = objAssignThoughtCategoryBO.ThoughtCategoryList[i];
                        // itemNo is the zero-based position of the entry in the request list.
                        dtAssignThoughtCategoryList.Rows.Add(i, obj.CategoryId, obj.OrderNo);

                    }
                }

                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionstring, true);

                // Passed to ExecuteDataSet together with the DataSet, but the code below reads the
                // result tables by index 0 and 1.
                string[] arrayDmlCrudtable = { "TblAssignThoughtCategory", "FestivalImage" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAssignThoughtCategoryBO.Action, ParameterDirection.Input);
                // The table is added for every action, including an empty one when nothing was
                // copied into it.
                spParameters.AddSQL("@ThoughtCategoryList", SqlDbType.Structured, dtAssignThoughtCategoryList, ParameterDirection.Input);

                if (objAssignThoughtCategoryBO.Action.ToLower() == "save" || objAssignThoughtCategoryBO.Action.ToLower() == "update")
                {
                    if (objAssignThoughtCategoryBO.Action.ToLower() == "save")
                    {
                        // On save the id is sent as null. On update it comes from the request's
                        // AssignCategoryId.
                        spParameters.Add("@AssignCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@AssignCategoryId", DbType.Int32, objAssignThoughtCategoryBO.AssignCategoryId, ParameterDirection.Input);

                    }

                    spParameters.Add("@BranchId", DbType.String, objAssignThoughtCategoryBO.BranchId, ParameterDirection.Input);
                    // CategoryId, OrderNo, IsActive and CreatedOn are always null here. The
                    // per-category values reach the procedure only through the structured table.
                    spParameters.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, objAssignThoughtCategoryBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any action other than save or update sends only BranchId as a real value and
                    // leaves every other input null.
                    spParameters.Add("@AssignCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.String, objAssignThoughtCategoryBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // The caller's IP address goes with every action, along with the two output
                // parameters read after execution.
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                //execute
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignTrendingThoughtCategory]", dsAssignThoughtCategory, arrayDmlCrudtable, spParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so Rcode
                // and Rmessage are never null.
                Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));




                objAssignThoughtCategoryBOList = new List<AssignThoughtCategoryBO>();
                objThoughtCategoryList = new List<ThoughtCategoryList>();
                // Both checks test Tables[0]. If the procedure returns no result set at all,
                // indexing Tables[0] throws and the call ends in the catch block.
                if (dsAssignThoughtCategory.Tables[0].Rows.Count > 0 && dsAssignThoughtCategory.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsAssignThoughtCategory.Tables[0].Rows)
                    {
                        // A new list for each category row, so every category holds only its own
                        // images.
                        List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();




                        // Once Tables[0] has rows, a second result set is required. If it is
                        // missing, Tables[1] throws and the whole call returns code "0".
                        if (dsAssignThoughtCategory.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr1 in dsAssignThoughtCategory.Tables[1].Rows)
                            {
                                // Matches on integer values, so both CategoryId columns must
                                // convert to int; for example "07" and 7 match. Every image row is
                                // scanned once for each category row.
                                if (Convert.ToInt32(dr["CategoryId"]) == Convert.ToInt32(dr1["CategoryId"]))
                                {
                                    // The image's CategoryId and IsActive are copied from the
                                    // category row (dr), not from the image row.
                                    objFestivalImagesList.Add(new FestivalImageBO
                                    {
                                        Id = Convert.ToInt32(dr1["Id"]),
                                        ImgLanguage = Convert.ToString(dr1["ImgLanguage"]),
                                        CategoryId = Convert.ToString(dr["CategoryId"]),
                                        FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                        FileType = Convert.ToString(dr1["FileType"]),
                                        IsActive = Convert.ToInt32(dr["IsActive"]),
                                        CreatedBy = Convert.ToInt32(dr1["CreatedBy"])
                                    });
                                }
                            }
                        }

                        // A DBNull in AssignCategoryId, OrderNo or IsActive makes Convert.ToInt32
                        // throw, which drops the whole list and returns code "0". DBNull string
                        // columns become empty strings.
                        objAssignThoughtCategoryBOList.Add(new AssignThoughtCategoryBO
                        {
                            AssignCategoryId = Convert.ToInt32(dr["AssignCategoryId"]),
                            CategoryId = Convert.ToString(dr["CategoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            FestivalImagesList = objFestivalImagesList,
                            CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                            BranchId = Convert.ToString(dr["BranchId"]),
                            OrderNo = Convert.ToInt32(dr["OrderNo"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = Convert.ToString(dr["CreatedBy"]),
                            IpAddress = Convert.ToString(dr["IpAddress"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"])

                        });
                    }
                    // RecordCount is set only when rows came back. When there are none, it keeps
                    // the initial value of the response object.
                    objResponseAssignThoughtCategoryBO.responseObject = objAssignThoughtCategoryBOList;
                    objResponseAssignThoughtCategoryBO.responseCode = Rcode;
                    objResponseAssignThoughtCategoryBO.RecordCount = dsAssignThoughtCategory.Tables[0].Rows.Count;
                    objResponseAssignThoughtCategoryBO.responseMessage = Rmessage;

                }


                // Set again for both paths, so an empty result still returns the procedure's code
                // and message with an empty list.
                objResponseAssignThoughtCategoryBO.responseCode = Rcode;
                objResponseAssignThoughtCategoryBO.responseMessage = Rmessage;
                objResponseAssignThoughtCategoryBO.responseObject = objAssignThoughtCategoryBOList;

                return objResponseAssignThoughtCategoryBO;
            }
            catch (Exception ex)
            {

                // responseObject is not touched here and keeps its initial value. All assignments
                // to it come after the loops that can throw, so a failed call never carries a
                // partial list.
                objResponseAssignThoughtCategoryBO.responseCode = "0";
                objResponseAssignThoughtCategoryBO.RecordCount = 0;
                objResponseAssignThoughtCategoryBO.responseMessage = ex.Message;

            }
            return objResponseAssignThoughtCategoryBO;
        }
        public ResponseAssignThoughtCategoryBO AddUpdateGetAssignTrendingThoughtCategory(AssignThoughtCategoryBO objAssignThoughtCategoryBO)
        {
            DataSet dsAssignThoughtCategory = new DataSet();
            DataTable dtAssignThoughtCategoryList = new DataTable();
            dtAssignThoughtCategoryList.Columns.Add("itemNo");
            dtAssignThoughtCategoryList.Columns.Add("CategoryId");
            dtAssignThoughtCategoryList.Columns.Add("OrderNo");

            string Rcode;
            string Rmessage;

            ResponseAssignThoughtCategoryBO objResponseAssignThoughtCategoryBO = new ResponseAssignThoughtCategoryBO();
            try
            {
                List<AssignThoughtCategoryBO> objAssignThoughtCategoryBOList = new List<AssignThoughtCategoryBO>();
                objThoughtCategoryList = new List<ThoughtCategoryList>();
                Hashtable ht = new Hashtable();

                string strConnectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Here "update" also copies the request list, so an update resends the whole
                // category set. A null ThoughtCategoryList throws for both save and update.
                if (objAssignThoughtCategoryBO.Action.ToLower() == "save" || objAssignThoughtCategoryBO.Action.ToLower() == "update")
                {
                    for (int i = 0; i < objAssignThoughtCategoryBO.ThoughtCategoryList.Count; i++)
                    {
                        ThoughtCategoryList obj = objAssignThoughtCategoryBO.ThoughtCategoryList[i];
                        // itemNo is again the zero-based position of the entry in the request
                        // list.
                        dtAssignThoughtCategoryList.Rows.Add(i, obj.CategoryId, obj.OrderNo);

                    }
                }

                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionstring, true);

                // Result table names handed to ExecuteDataSet. As above, the results are read by
                // index 0 and 1.
                string[] arrayDmlCrudtable = { "DashBoardTrendingCategory", "FestivalImage" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAssignThoughtCategoryBO.Action, ParameterDirection.Input);
                spParameters.AddSQL("@ThoughtCategoryList", SqlDbType.Structured, dtAssignThoughtCategoryList, ParameterDirection.Input);

                if (objAssignThoughtCategoryBO.Action.ToLower() == "save" || objAssignThoughtCategoryBO.Action.ToLower() == "update")
                {
                    if (objAssignThoughtCategoryBO.Action.ToLower() == "save")
                    {
                        spParameters.Add("@AssignTrendingCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // For update, the trending id value is taken from the request's
                        // AssignCategoryId property.
                        spParameters.Add("@AssignTrendingCategoryId", DbType.Int32, objAssignThoughtCategoryBO.AssignCategoryId, ParameterDirection.Input);

                    }

                    spParameters.Add("@BranchId", DbType.String, objAssignThoughtCategoryBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // IsShow is passed as a string for save and update.
                    spParameters.Add("@IsShow", DbType.String, objAssignThoughtCategoryBO.IsShow, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, objAssignThoughtCategoryBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAssignThoughtCategoryBO.Action.ToLower() == "deactivate")
                    {
                    // Deactivate takes its id from AssignTrendingCategoryId and sends IsShow, with
                    // CreatedBy left null.
                    spParameters.Add("@AssignTrendingCategoryId", DbType.Int32, objAssignThoughtCategoryBO.AssignTrendingCategoryId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.String, objAssignThoughtCategoryBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@IsShow", DbType.String, objAssignThoughtCategoryBO.IsShow, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every other action, such as a read, sends only BranchId as a real value and
                    // leaves everything else null.
                    spParameters.Add("@AssignTrendingCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.String, objAssignThoughtCategoryBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@IsShow", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // The IP address and both outputs are added after the action-specific parameters,
                // for every action.
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                //execute
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignDashboardTrendingThoughtCategory]", dsAssignThoughtCategory, arrayDmlCrudtable, spParameters);
                // Output values are read only after ExecuteDataSet returns. A null output becomes
                // an empty string.
                Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));




                objAssignThoughtCategoryBOList = new List<AssignThoughtCategoryBO>();
                objThoughtCategoryList = new List<ThoughtCategoryList>();
                // As above, a missing first result set makes Tables[0] throw, and an empty one
                // skips mapping.
                if (dsAssignThoughtCategory.Tables[0].Rows.Count > 0 && dsAssignThoughtCategory.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsAssignThoughtCategory.Tables[0].Rows)
                    {
                        // A fresh image list for each trending category row.
                        List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();




                        // A second result set must exist whenever the first one has rows.
                        if (dsAssignThoughtCategory.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr1 in dsAssignThoughtCategory.Tables[1].Rows)
                            {
                                // Integer comparison, so CategoryId values that fail to convert on
                                // either side make the call fail with code "0".
                                if (Convert.ToInt32(dr["CategoryId"]) == Convert.ToInt32(dr1["CategoryId"]))
                                {
                                    // CategoryId and IsActive come from the category row, and the
                                    // other fields come from the image row.
                                    objFestivalImagesList.Add(new FestivalImageBO
                                    {
                                        Id = Convert.ToInt32(dr1["Id"]),
                                        ImgLanguage = Convert.ToString(dr1["ImgLanguage"]),
                                        CategoryId = Convert.ToString(dr["CategoryId"]),
                                        FestivalImage = Convert.ToString(dr1["FestivalImage"]),
                                        FileType = Convert.ToString(dr1["FileType"]),
                                        IsActive = Convert.ToInt32(dr["IsActive"]),
                                        CreatedBy = Convert.ToInt32(dr1["CreatedBy"])
                                    });
                                }
                            }
                        }

                        // Reads AssignTrendingCategoryId and IsShow from the row instead of
                        // AssignCategoryId. A DBNull in any Convert.ToInt32 column fails the whole
                        // call.
                        objAssignThoughtCategoryBOList.Add(new AssignThoughtCategoryBO
                        {
                            AssignTrendingCategoryId = Convert.ToInt32(dr["AssignTrendingCategoryId"]),
                            CategoryId = Convert.ToString(dr["CategoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            FestivalImagesList = objFestivalImagesList,
                            CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                            BranchId = Convert.ToString(dr["BranchId"]),
                            OrderNo = Convert.ToInt32(dr["OrderNo"]),
                            IsShow = Convert.ToString(dr["IsShow"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = Convert.ToString(dr["CreatedBy"]),
                            IpAddress = Convert.ToString(dr["IpAddress"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"])
                            

                        });
                    }
                    // RecordCount reflects the number of category rows, and it is set only when
                    // that number is above zero.
                    objResponseAssignThoughtCategoryBO.responseObject = objAssignThoughtCategoryBOList;
                    objResponseAssignThoughtCategoryBO.responseCode = Rcode;
                    objResponseAssignThoughtCategoryBO.RecordCount = dsAssignThoughtCategory.Tables[0].Rows.Count;
                    objResponseAssignThoughtCategoryBO.responseMessage = Rmessage;

                }


                // Reassigned after the if block, so code, message and list are returned even when
                // no rows came back.
                objResponseAssignThoughtCategoryBO.responseCode = Rcode;
                objResponseAssignThoughtCategoryBO.responseMessage = Rmessage;
                objResponseAssignThoughtCategoryBO.responseObject = objAssignThoughtCategoryBOList;

                return objResponseAssignThoughtCategoryBO;
            }
            catch (Exception ex)
            {

                // On failure RecordCount is 0, the message is the exception text, and
                // responseObject keeps its initial value.
                objResponseAssignThoughtCategoryBO.responseCode = "0";
                objResponseAssignThoughtCategoryBO.RecordCount = 0;
                objResponseAssignThoughtCategoryBO.responseMessage = ex.Message;

            }
            return objResponseAssignThoughtCategoryBO;
        }

    }
}
