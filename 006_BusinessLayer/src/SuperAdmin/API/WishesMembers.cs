/*
 * Stores and queries wish members (group, category, member name, date and images) for a branch and
 * school through two stored procedures. Each public method turns the Action text of a
 * WishesMembersBO into a fixed set of named parameters, passing the fields that action uses and
 * DBNull for the rest. It then runs the procedure through CommandExecutor and maps each row of the
 * first result table back into WishesMembersBO objects inside a ResponseWishesMembersBO. The V1
 * method follows the same path against its own procedure and also carries a frame id and frame
 * image. Callers can reach both methods through one lazily created shared instance, whose list
 * property exposes the rows built by the most recent call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Collections;
using dal;
using System.Net;
using System.Configuration;
using BusinessLayer.SuperAdmin.BO;
using BusinessLayer.CommonClass;
namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Has no constructor of its own, so the compiler supplies a public one; callers may either
    /// create instances or use the shared one from _getInstance.
    /// </summary>
    public class WishesMembers
    {
        #region "Variable"

        /// <summary>
        /// Backing store for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static WishesMembers wishesMembers;
        /// <summary>
        /// Builds the instance on first read and returns that same object on later reads, so
        /// objWishesMembersBOList is shared by everyone who goes through this property.
        /// </summary>
        public static WishesMembers _getInstance
        {
            get
            {
                // The null test is what makes creation lazy: the first caller creates the object,
                // and each later caller gets the stored one.
                if (wishesMembers == null)
                {
                    wishesMembers = new WishesMembers();
                }
                return wishesMembers;
            }
        }

        #endregion
        #region

        /// <summary>
        /// Replaced by a new list on every successful call once the procedure has run, and filled
        /// as rows are mapped. The response's responseObject receives that same list object when
        /// rows exist. On the shared instance it holds whatever the last call produced.
        /// </summary>
        public List<WishesMembersBO> objWishesMembersBOList { get; set; }

        /// <summary>
        /// Sends one call to AddUpdateGetWishesMembers with the parameters chosen by Action, then
        /// returns the procedure's code and message plus any mapped rows. Errors thrown anywhere in
        /// the body are caught, so the method returns a response instead of throwing.
        /// </summary>
        public ResponseWishesMembersBO AddUpdateGetWishesMembers(WishesMembersBO objWishesMembersBO)
        {
            // Created before the try block so that the catch can fill it and the single return at
            // the end always has an object to hand back.
            ResponseWishesMembersBO response = new ResponseWishesMembersBO();
            try
            {
                // Reads the connection string from the application-wide "Setting" table. This
                // needs a live HttpContext; outside a request HttpContext.Current is null, the
                // dereference throws, and the catch turns that into an error response.
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                // A new executor is built per call from that connection string; nothing is kept
                // between calls.
                CommandExecutor cmd = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The single name here matches the one result table this method reads back as
                // Tables[0].
                String[] tables = new String[] { "Members" };

                // Parameters are added by name, and every recognised action adds the same fourteen
                // input names plus the two outputs, so only their values differ from branch to
                // branch.
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                // Action is passed with the caller's casing, while the branch choice below uses
                // its lower-case form. A null Action throws at the first ToLower call and ends in
                // the catch.
                prms.Add("@Action", DbType.String, objWishesMembersBO.Action, ParameterDirection.Input);

                // Matching is case-insensitive: "Save" and "SAVE" both become "save" and take this
                // branch. An Action that matches no branch adds only @Action and the two output
                // parameters before the procedure runs.
                if (objWishesMembersBO.Action.ToLower() == "save")
                {
                    // Save passes the four scope ids and the member's details but no MemberId,
                    // since the record does not exist yet.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    // DBNull.Value sends SQL NULL, which is how a branch marks a parameter it does
                    // not use.
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, objWishesMembersBO.MemberName, ParameterDirection.Input);
                    // MemberDate, like FromDate and ToDate, is sent as text, so its format is
                    // whatever the caller placed in the string.
                    prms.Add("@MemberDate", DbType.String, objWishesMembersBO.MemberDate, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, objWishesMembersBO.MemberImage, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, objWishesMembersBO.FramedImage, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Save is one of only two branches that pass IsActive; the other is
                    // changestatus.
                    prms.Add("@IsActive", DbType.Int32, objWishesMembersBO.IsActive, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    // Each branch records the address returned by CommonMethods.GetIPAddress
                    // alongside CreatedBy.
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "get")
                {
                    // The plain get action is the only one that passes both FromDate and ToDate,
                    // giving the procedure a date range; all member-detail fields go as NULL.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Both range bounds come straight from the business object as strings; if they
                    // are null the values handed to SpParameters are null references rather than
                    // DBNull.
                    prms.Add("@FromDate", DbType.String, objWishesMembersBO.FromDate, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, objWishesMembersBO.ToDate, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "passed" || objWishesMembersBO.Action.ToLower() == "today" || objWishesMembersBO.Action.ToLower() == "upcoming" || objWishesMembersBO.Action.ToLower() == "getwisheshistory")
                {
                    // The passed, today, upcoming and getwisheshistory actions send only the scope
                    // ids, CreatedBy and the address; which rows come back is decided inside the
                    // procedure by the @Action value.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    // No member id, details, dates or status are passed for these list actions.
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "todaywishes" || objWishesMembersBO.Action.ToLower() == "futurewishes")
                {
                    // todaywishes and futurewishes fill the same parameters as the list actions
                    // above; only the @Action text tells the procedure which set to return.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "birthdaybydate" || objWishesMembersBO.Action.ToLower() == "anniversarybydate")
                {
                    // birthdaybydate and anniversarybydate pass a single date in FromDate and
                    // leave ToDate NULL, unlike get, which passes both.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // FromDate carries the one date these actions look up.
                    prms.Add("@FromDate", DbType.String, objWishesMembersBO.FromDate, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "update")
                {
                    // Update passes the member's details and, unlike save, the MemberId of the
                    // record to change.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    // MemberId here is the key of the existing record; save sends NULL in this
                    // place.
                    prms.Add("@MemberId", DbType.Int32, objWishesMembersBO.MemberId, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, objWishesMembersBO.MemberName, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, objWishesMembersBO.MemberDate, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, objWishesMembersBO.MemberImage, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, objWishesMembersBO.FramedImage, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Update sends IsActive as NULL, so changing the active flag goes through
                    // changestatus instead.
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "changestatus")
                {
                    // changestatus sends the scope ids, the MemberId and the new IsActive value,
                    // with every detail field NULL.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, objWishesMembersBO.MemberId, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // IsActive is an Int32 here, so the flag is whatever integer the caller set on
                    // the business object.
                    prms.Add("@IsActive", DbType.Int32, objWishesMembersBO.IsActive, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // The procedure reports its outcome through these two outputs; their initial
                // values are only placeholders for output parameters.
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // An empty string is given as the starting value so the output parameter has a
                // string type.
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure, fills ds with its result sets, and sets the output
                // parameters, which are read back through prms afterwards.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[AddUpdateGetWishesMembers]", ds, tables, prms);
                // The Int16 result code is converted to text, so a returned 1 becomes "1"; the
                // catch uses "0" for errors thrown in this method.
                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                // Convert.ToString yields an empty string for a null value, so the message is
                // never a null reference when taken from here.
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                // A new list is made for every call and stored in the property at once, so the
                // property shows rows as they are added and is left empty when no rows come back.
                List<WishesMembersBO> objWishesMembersBOList = new List<WishesMembersBO>();
                // If a row fails to map partway through, the property keeps the rows added before
                // the failure, even though the response carries none of them.
                this.objWishesMembersBOList = objWishesMembersBOList;

                if (ds != null)
                {
                    // Reads the first table by position. If the data set held no table at all,
                    // this index would throw and the catch would return code "0" with that
                    // exception's message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one business object, in the order the procedure
                        // returned them.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull column, so a NULL in any id,
                            // IsActive or CreatedBy column sends the whole call to the catch.
                            // Convert.ToString turns a NULL text column into an empty string
                            // instead.
                            objWishesMembersBOList.Add(new WishesMembersBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                MemberId = Convert.ToInt32(dr["MemberId"]),
                                MemberName = Convert.ToString(dr["MemberName"]),
                                MemberDate = Convert.ToString(dr["MemberDate"]),
                                MemberImage = Convert.ToString(dr["MemberImage"]),
                                FramedImage = Convert.ToString(dr["FramedImage"]),
                                MemberStatus = Convert.ToString(dr["MemberStatus"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])
                            });

                        }

                        // The response gets the same list object that the property holds.
                        response.responseObject = objWishesMembersBOList;
                        response.responseCode = Rcode;
                        // RecordCount is the row count of the first table, so it always equals the
                        // number of objects in the list once mapping has finished.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no rows, the code, the message and a zero count are set;
                        // responseObject keeps its default.
                        response.responseCode = Rcode;
                        response.responseMessage = Rmessage;
                        // A zero count here distinguishes an empty result from a failure only
                        // through the code and message the procedure returned.
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the settings lookup through row mapping, ends here: code
                // "0", zero records, and the exception text as the message. Values set on the
                // response before the throw are not cleared.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            // The single exit point returns the response filled either by the procedure outcome or
            // by the catch.
            return response;
        }

        #endregion


        #region
        public ResponseWishesMembersBO AddUpdateGetWishesMembersV1(WishesMembersBO objWishesMembersBO)
        {
            // As in the first method, the response exists before the try so both the normal and
            // the error paths return it.
            ResponseWishesMembersBO response = new ResponseWishesMembersBO();
            try
            {
                // Reads the same application setting and connection string as the first method,
                // with the same need for a current HttpContext.
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] tables = new String[] { "Members" };

                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                // Action keeps its original casing here too; only the branch test lowers it.
                prms.Add("@Action", DbType.String, objWishesMembersBO.Action, ParameterDirection.Input);

                // The branches accept the same action words as the first method, and any other
                // word again sends only @Action and the outputs.
                if (objWishesMembersBO.Action.ToLower() == "save")
                {
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    // Save passes the chosen FrameId alongside the member details; save and update
                    // are the only branches that give it a value.
                    prms.Add("@FrameId", DbType.Int32, objWishesMembersBO.FrameId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, objWishesMembersBO.MemberName, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, objWishesMembersBO.MemberDate, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, objWishesMembersBO.MemberImage, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, objWishesMembersBO.FramedImage, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, objWishesMembersBO.IsActive, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "get")
                {
                    // The get action again passes the FromDate/ToDate range, now with @FrameId
                    // sent as NULL.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    // The V1 procedure receives @FrameId under every recognised action, so
                    // read-only actions pass it as NULL.
                    prms.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, objWishesMembersBO.FromDate, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, objWishesMembersBO.ToDate, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "passed" || objWishesMembersBO.Action.ToLower() == "today" || objWishesMembersBO.Action.ToLower() == "upcoming" || objWishesMembersBO.Action.ToLower() == "getwisheshistory")
                {
                    // Same list actions as the first method, passing only the scope ids, CreatedBy
                    // and the address, with FrameId as NULL.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "todaywishes" || objWishesMembersBO.Action.ToLower() == "futurewishes")
                {
                    // todaywishes and futurewishes match the list actions parameter for parameter;
                    // the @Action value alone separates them.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "birthdaybydate" || objWishesMembersBO.Action.ToLower() == "anniversarybydate")
                {
                    // The by-date actions send their single date in FromDate, leaving ToDate and
                    // FrameId NULL.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, objWishesMembersBO.FromDate, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "update")
                {
                    // Update sends the MemberId and details together with the FrameId, so a
                    // member's frame can change in the same call.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    // Passed as an Int32 from the business object; the procedure receives this
                    // value under @FrameId.
                    prms.Add("@FrameId", DbType.Int32, objWishesMembersBO.FrameId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, objWishesMembersBO.MemberId, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, objWishesMembersBO.MemberName, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, objWishesMembersBO.MemberDate, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, objWishesMembersBO.MemberImage, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, objWishesMembersBO.FramedImage, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // IsActive stays NULL on update here as well; the flag changes only through
                    // changestatus.
                    prms.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesMembersBO.Action.ToLower() == "changestatus")
                {
                    // changestatus passes MemberId and IsActive, with FrameId and all details
                    // NULL.
                    prms.Add("@BranchId", DbType.Int32, objWishesMembersBO.BranchId, ParameterDirection.Input);
                    prms.Add("@SchoolId", DbType.Int32, objWishesMembersBO.SchoolId, ParameterDirection.Input);
                    prms.Add("@GroupId", DbType.Int32, objWishesMembersBO.GroupId, ParameterDirection.Input);
                    prms.Add("@CategoryId", DbType.Int32, objWishesMembersBO.CategoryId, ParameterDirection.Input);
                    prms.Add("@MemberId", DbType.Int32, objWishesMembersBO.MemberId, ParameterDirection.Input);
                    prms.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@MemberImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FramedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    prms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // The new active flag for the member named by MemberId.
                    prms.Add("@IsActive", DbType.Int32, objWishesMembersBO.IsActive, ParameterDirection.Input);
                    prms.Add("@CreatedBy", DbType.Int32, objWishesMembersBO.CreatedBy, ParameterDirection.Input);
                    prms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // The same two outputs as in the first method carry the procedure's code and
                // message.
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Calls the V1 procedure; the parameter set matches the first method's apart from
                // the added @FrameId.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[AddUpdateGetWishesMembersV1]", ds, tables, prms);
                // The numeric code becomes text, so callers compare strings such as "1" rather
                // than numbers.
                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                // Reassigns the shared list property just as the first method does, so on the
                // shared instance a V1 call replaces the rows left by an earlier call.
                List<WishesMembersBO> objWishesMembersBOList = new List<WishesMembersBO>();
                this.objWishesMembersBOList = objWishesMembersBOList;

                if (ds != null)
                {
                    // Tables[0] is read by position, as in the first method, and no table at all
                    // would end in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Beyond the first method's columns, each row must also hold FrameId
                            // and FrameImage; a NULL FrameId fails Convert.ToInt32 and sends the
                            // call to the catch, while a NULL FrameImage becomes an empty string.
                            objWishesMembersBOList.Add(new WishesMembersBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                FrameId = Convert.ToInt32(dr["FrameId"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                MemberId = Convert.ToInt32(dr["MemberId"]),
                                MemberName = Convert.ToString(dr["MemberName"]),
                                MemberDate = Convert.ToString(dr["MemberDate"]),
                                MemberImage = Convert.ToString(dr["MemberImage"]),
                                FramedImage = Convert.ToString(dr["FramedImage"]),
                                MemberStatus = Convert.ToString(dr["MemberStatus"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])
                            });

                        }

                        // The response and the property refer to the same list, so changes made
                        // through one show through the other.
                        response.responseObject = objWishesMembersBOList;
                        response.responseCode = Rcode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no rows, responseObject is not set.
                        response.responseCode = Rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failure handling matches the first method: code "0", zero records, and the
                // exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            // Returns the response from either the procedure outcome or the catch block.
            return response;
        }
        #endregion
    }
}
