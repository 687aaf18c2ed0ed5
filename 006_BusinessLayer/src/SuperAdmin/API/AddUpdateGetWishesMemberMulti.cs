/*
 * Sends a batch of wish members to the database in one stored-procedure call and reports the
 * procedure's result code and message. The entries of the request's WishesMemberList are copied
 * into an in-memory table. That table goes to the procedure as a table-valued parameter, together
 * with the branch, school, group and category ids. Callers reach the single instance through
 * _getInstance, and the method keeps its working data in locals. Any exception becomes a response
 * with code "0" and the exception message instead of propagating.
 */
namespace BusinessLayer.SuperAdmin.API
{
    #region Using  
    using BusinessLayer.CommonClass;
    using BusinessLayer.SuperAdmin.BO;
    using dal;
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Collections.Generic;
    #endregion

    #region "Class Description"
    /// <summary>
    /// This class is used to define methods for WishesMembersBO
    /// </summary>
    #endregion
    public class AddUpdateGetWishesMemberMulti
    {
        #region Singleton Instance
        /// <summary>
        /// Create the Singleton Instance
        /// </summary>
        private static AddUpdateGetWishesMemberMulti wishesMembersMulti;

        /// <summary>
        /// Lazily creates the instance on first access and hands back that same object on every
        /// later access.
        /// </summary>
        public static AddUpdateGetWishesMemberMulti _getInstance
        {
            get
            {
                if (wishesMembersMulti == null)
                {
                    wishesMembersMulti = new AddUpdateGetWishesMemberMulti();
                }
                return wishesMembersMulti;
            }
        }
        #endregion
        #region Utility Methods 

        public List<BusinessLayer.SuperAdmin.BO.WishesMembersBO> objMemberImageList { get; set; }
        public List<BusinessLayer.SuperAdmin.BO.WishesMembersBO> objAssignWishesMembersBOList { get; set; }
        public List<BusinessLayer.SuperAdmin.BO.WishesMemberList> objWishesMemberList { get; set; }


        public ResponseWishesMembersBO AddUpdateGetWishesMembersMultiple(WishesMembersBO objWishesMembersMultiBO)
        {
            #region Response
            ResponseWishesMembersBO objResponse = null;
            #endregion
            try
            {

                Hashtable hstOutput = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state,
                // reached through HttpContext.Current. Outside an HTTP request that context is
                // null, so the lookup throws and the catch below reports it.
                CommandExecutor cmdOutput = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutput = new DataSet();


                // Columns added by name alone are string columns. The procedure receives every
                // value, including the row number, as text in this column order.
                DataTable dtWishesMembers = new DataTable();
                dtWishesMembers.Columns.Add("SrNo");
                dtWishesMembers.Columns.Add("MemberName");
                dtWishesMembers.Columns.Add("MemberDate");
                dtWishesMembers.Columns.Add("MemberImage");
                dtWishesMembers.Columns.Add("FramedImage");

                // Rows are numbered from 1 in list order, so two members become rows with SrNo 1
                // and 2. An empty list sends an empty table. A null list makes the foreach throw,
                // which ends in the catch with code "0".
                int i = 1;
                foreach (BusinessLayer.SuperAdmin.BO.WishesMemberList dr in objWishesMembersMultiBO.WishesMemberList)
                {
                    dtWishesMembers.Rows.Add(i, dr.MemberName, dr.MemberDate, dr.MemberImage, dr.FramedImage);
                    i++;
                }
                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);
                objSPParam.Add("@Action", DbType.String, objWishesMembersMultiBO.Action, ParameterDirection.Input);
                objSPParam.Add("@BranchId", DbType.Int32, objWishesMembersMultiBO.BranchId, ParameterDirection.Input);
                objSPParam.Add("@SchoolId", DbType.Int32, objWishesMembersMultiBO.SchoolId, ParameterDirection.Input);
                objSPParam.Add("@GroupId", DbType.Int32, objWishesMembersMultiBO.GroupId, ParameterDirection.Input);
                objSPParam.Add("@CategoryId", DbType.Int32, objWishesMembersMultiBO.CategoryId, ParameterDirection.Input);
                // SqlDbType.Structured passes the whole DataTable as one table-valued parameter,
                // so all members reach the procedure in a single call.
                objSPParam.AddSQL("@MemberList", SqlDbType.Structured, dtWishesMembers, ParameterDirection.Input);
                objSPParam.Add("@IsActive", DbType.Int32, objWishesMembersMultiBO.IsActive, ParameterDirection.Input);
                objSPParam.Add("@CreatedBy", DbType.Int32, objWishesMembersMultiBO.CreatedBy, ParameterDirection.Input);
                objSPParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. The procedure fills them, and they
                // are read back after execution.
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without filling a DataSet, so no rows come
                // back from this call. Only the output parameters report the outcome.
                cmdOutput.ExecuteDBQuery(CommandType.StoredProcedure, "valbefen.AddUpdateGetWishesMembersMulti", objSPParam);

                string responseCode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseWishesMembersBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                // This method returns no data object. Callers get only the code and message.
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {

                // A fresh response is built here because objResponse is still null if the failure
                // happened before the try block's response was created.
                objResponse = new ResponseWishesMembersBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        #endregion
    }
}
