/*
 * Builds SQL Server stored-procedure calls for fee structures and other-staff challans, and turns
 * the first result table of each into a ResponseFeeStructureBO. Every public method follows the
 * same path. It reads the connection string from the application's "Setting" table and adds an
 * @Action input plus inputs for that action to an SpParameters list. It then appends the @Rcode
 * and @Rmessage outputs, runs ExecuteDataSet, and maps the rows into FeeStructureList items
 * wrapped in a single FeeStructureBO. Callers reach the methods through one lazily created shared
 * instance, and no state survives between calls. Any exception is caught and returned as
 * responseCode "0" with the exception text, so callers inspect the response rather than catching.
 */
using BusinessLayer.CommonClass;
using System;
using BusinessLayer.GALMEVIO.BO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using dal;
using System.Collections;
using System.Web;
using System.Globalization;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no per-call state: each method builds its own executor, parameter list and result set,
    /// so the one shared instance can serve every caller.
    /// </summary>
    public class FeeStructure
    {

        /// <summary>
        /// Stays null until the first read of _getInstance, which creates the instance and stores
        /// it here for all later reads.
        /// </summary>
        private static FeeStructure feeStructure;      // This is static field for the repective DAC class 

        /// <summary>
        /// The first read creates the object; every read after that returns the same one.
        /// </summary>
        public static FeeStructure _getInstance      // This is property for the respective DAC class
        {
            get
            {
                if (feeStructure == null)
                {
                    feeStructure = new FeeStructure();
                }
                return feeStructure;
            }
        }

        /// <summary>
        /// The methods below declare local lists with this same name, so filling those locals
        /// leaves this property untouched.
        /// </summary>
        public List<FeeStructureList> objFeeStructureList { get; set; }

        public ResponseFeeStructureBO SaveUpdateGetFeeStructure(FeeStructureBO objFeeStructureBO)
        {
            ResponseFeeStructureBO objResponseFeeStructureBO = new ResponseFeeStructureBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable NewDataTable = new DataTable();
                Hashtable hashTabble = new Hashtable();
                // Casts the application-level "Setting" entry to a Hashtable and reads its
                // ConnectionString. Outside an HTTP request HttpContext.Current is null, so this
                // throws and the catch below turns it into responseCode "0".
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dataSetResult = new DataSet();  //THIS DataSetResult IS USED IN CommandExecutor Class For Fetching The RESULT  FROM STORE PROCEDURE. DO NOT USE dataSet AS PARAMETER
                // Names the table that ExecuteDataSet fills; the mapping below still reads it by
                // position as Tables[0].
                string[] tablesName = { "Fee Structure" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent on every path, even for an action that matches no branch. In
                // that case the procedure receives only @Action, @Rcode and @Rmessage.
                objSpParameters.Add("@Action", DbType.String, objFeeStructureBO.Action, ParameterDirection.Input);

                // These defaults reach the procedure when feeStructureList is empty: empty strings
                // and zeros. An empty isActive then maps to @IsActive 0 in save and update.
                string feeName = "";
                string optional = "";
                string isActive = "";
                int branchId = 0;
                int feeId = 0;
                int userId = 0;


                string rCode;
                string rMessage;
                // A null Action throws on ToLower here; the exception is caught and reported
                // through responseMessage.
                if (objFeeStructureBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the same locals, so only the last item in the list is
                    // sent. With items A then B, B's values are saved and A's are ignored.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                        feeId = item.FeeId;
                        feeName = item.FeeName;
                        optional = item.Optional;
                        isActive = item.IsActive;
                        userId = item.CreatedBy;
                    }
                    // Save sends a null @FeeId; the only identifier-like input is the branch.
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, feeName, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, optional, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, userId, ParameterDirection.Input);
                    // Only the text "active", in any letter case, sets @IsActive to 1. "Active" or
                    // "ACTIVE" give 1, while "inactive" or an empty string give 0. A null IsActive
                    // on the last item throws here.
                    if (isActive.ToLower() == "active") { objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); } else { objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }
                    // Sends the caller's address as returned by CommonMethods.GetIPAddress along
                    // with the write.
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFeeStructureBO.Action.ToLower() == "update")
                {
                    // Same last-item rule as save; the update is keyed by that item's FeeId.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        feeName = item.FeeName;
                        optional = item.Optional;
                        branchId = item.BranchId;
                        isActive = item.IsActive;
                        userId = item.CreatedBy;
                        feeId = item.FeeId;

                    }
                    // Unlike save, update sends the item's real FeeId so the procedure can address
                    // an existing fee.
                    objSpParameters.Add("@FeeId", DbType.Int32, feeId, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, feeName, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, optional, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, userId, ParameterDirection.Input);
                    // Same rule as save: "active" in any case gives 1, anything else gives 0.
                    if (isActive.ToLower() == "active") { objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); } else { objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                else if (objFeeStructureBO.Action.ToLower() == "get")
                {
                    // Read actions need only a branch. The loop keeps the BranchId of the last
                    // item, or 0 when the list is empty.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;


                    }
                    // Every fee field except the branch is sent as database null, so only @Action,
                    // @BranchId and the address carry values for this read.
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objFeeStructureBO.Action == "GetMealOnly")
                {
                    // Only BranchId is taken, from the last item, as in get.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                    }
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objFeeStructureBO.Action.ToLower() == "getother")
                {
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                    }
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }

                else if (objFeeStructureBO.Action.ToLower() == "delete")
                {
                    // Delete takes BranchId and FeeId from the last item; every other fee field is
                    // sent as database null.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                        feeId = item.FeeId;

                    }
                    objSpParameters.Add("@FeeId", DbType.Int32, feeId, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objFeeStructureBO.Action == "Getoptionalfeesonly")
                {
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                    }
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }

                // The outputs are added after the branch inputs and read back only after
                // ExecuteDataSet returns. Their starting values 0 and "" are placeholders for the
                // procedure to overwrite.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills dataSetResult. The output values are available only
                // after this call completes.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFeeStructure", dataSetResult, tablesName, objSpParameters);
                // Convert.ToString turns a null or database-null output into an empty string
                // instead of throwing.
                rCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<FeeStructureList> objFeeStructureList = new List<FeeStructureList>();
                if (dataSetResult != null)
                {

                    // If no table was filled, Tables[0] throws and the catch reports it. An empty
                    // table takes the else branch instead.
                    if (dataSetResult.Tables[0].Rows.Count > 0)
                    {

                        // Each row becomes one FeeStructureList. Convert.ToInt32 throws on a
                        // database-null BranchId, FeeId or CreatedBy, which fails the whole call.
                        // Convert.ToString turns null text columns into "".
                        foreach (DataRow dataRow in dataSetResult.Tables[0].Rows)
                        {
                            objFeeStructureList.Add(new FeeStructureList
                            {

                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                FeeId = Convert.ToInt32(dataRow["FeeId"]),
                                FeeName = Convert.ToString(dataRow["FeeName"]),
                                Optional = Convert.ToString(dataRow["Optional"]),
                                CreatedBy = Convert.ToInt32(dataRow["CreatedBy"]),
                                IsActive = Convert.ToString(dataRow["IsActive"]),
                                CreatedOn = Convert.ToString(dataRow["CreatedOn"]),

                            });
                        }
                        // The rows are wrapped in a one-element FeeStructureBO list, so callers
                        // read them from responseObject[0].feeStructureList.
                        List<FeeStructureBO> objListFeeStructureBO = new List<FeeStructureBO>();
                        objListFeeStructureBO.Add(new FeeStructureBO
                        {
                            feeStructureList = (objFeeStructureList)
                        });
                        // The procedure's own code and message reach the caller only on this path,
                        // where at least one row came back.
                        objResponseFeeStructureBO.responseCode = rCode;
                        objResponseFeeStructureBO.responseMessage = rMessage;
                        // RecordCount equals the number of mapped items; three rows give 3.
                        objResponseFeeStructureBO.RecordCount = dataSetResult.Tables[0].Rows.Count;
                        objResponseFeeStructureBO.responseObject = objListFeeStructureBO;
                    }
                    else
                    {
                        // With no rows, the procedure's @Rcode and @Rmessage are replaced by this
                        // fixed text and code "0". A save or delete that returns no rows therefore
                        // reports the same as a failure.
                        objResponseFeeStructureBO.responseMessage = "Record not exist in database";
                        objResponseFeeStructureBO.RecordCount = 0;
                        objResponseFeeStructureBO.responseCode = "0";

                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Every failure, from a missing setting to a bad cast while mapping, returns code
                // "0" with the exception text. responseObject is never set on this path.
                objResponseFeeStructureBO.responseCode = "0";
                objResponseFeeStructureBO.responseMessage = ex.Message;
            }
            return objResponseFeeStructureBO;

        }

        /// <summary>
        /// Same flow as SaveUpdateGetFeeStructure, but against
        /// Fee.AddUpdateGetFeeStructureNewCommon. It supports save, get, update and changestatus,
        /// all compared after lower-casing, and has no delete branch. Result rows carry
        /// CreatedByName, CreatedDate and CreatedTime in place of CreatedBy and CreatedOn.
        /// </summary>
        public ResponseFeeStructureBO SaveUpdateGetFeeStructureNewCommon(FeeStructureBO objFeeStructureBO)
        {
            ResponseFeeStructureBO objResponseFeeStructureBO = new ResponseFeeStructureBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashTabble = new Hashtable();
                // Depends on the same request context and "Setting" entry as the other methods.
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dataSetResult = new DataSet();  //THIS DataSetResult IS USED IN CommandExecutor Class For Fetching The RESULT  FROM STORE PROCEDURE. DO NOT USE dataSet AS PARAMETER
                string[] tablesName = { "Fee Structure" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // As above, an action matching no branch sends only @Action and the two outputs.
                objSpParameters.Add("@Action", DbType.String, objFeeStructureBO.Action, ParameterDirection.Input);

                string feeName = "";
                string optional = "";
                string isActive = "";
                int branchId = 0;
                int feeId = 0;
                int userId = 0;

                string rCode;
                string rMessage;
                if (objFeeStructureBO.Action.ToLower() == "save")
                {
                    // Only the last item's values are kept; an empty list sends the zero and empty
                    // defaults.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                        feeId = item.FeeId;
                        feeName = item.FeeName;
                        optional = item.Optional;
                        isActive = item.IsActive;
                        userId = item.CreatedBy;
                    }
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    // Save again sends a null @FeeId and takes the branch, name, optional flag and
                    // creator from the last item.
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, feeName, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, optional, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, userId, ParameterDirection.Input);
                    // "active" in any letter case gives 1; any other text, including empty, gives
                    // 0.
                    if (isActive.ToLower() == "active") { objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); } else { objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                else if (objFeeStructureBO.Action.ToLower() == "get")
                {
                    // Get reads only BranchId from the last item; an empty list sends 0.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;


                    }
                    // All fee fields except the branch go as database null for this read.
                    objSpParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objFeeStructureBO.Action.ToLower() == "update")
                {
                    // Update takes every field from the last item and keys the fee by its FeeId.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        feeName = item.FeeName;
                        optional = item.Optional;
                        branchId = item.BranchId;
                        isActive = item.IsActive;
                        userId = item.CreatedBy;
                        feeId = item.FeeId;

                    }
                    objSpParameters.Add("@FeeId", DbType.Int32, feeId, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, feeName, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, optional, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, userId, ParameterDirection.Input);
                    // Same "active" to 1, anything else to 0 rule as save.
                    if (isActive.ToLower() == "active") { objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); } else { objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFeeStructureBO.Action.ToLower() == "changestatus")
                {
                    // Takes BranchId, FeeId, IsActive and CreatedBy from the last item; name and
                    // optional flag are sent as null.
                    foreach (FeeStructureList item in objFeeStructureBO.feeStructureList)
                    {
                        branchId = item.BranchId;
                        feeId = item.FeeId;
                        isActive = item.IsActive;
                        userId = item.CreatedBy;
                    }
                    objSpParameters.Add("@FeeId", DbType.Int32, feeId, ParameterDirection.Input);
                    objSpParameters.Add("@FeeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Optional", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, userId, ParameterDirection.Input);
                    // The IsActive text is passed through as given, rather than mapped to 1 or 0
                    // as in save and update.
                    objSpParameters.Add("@IsActive", DbType.Int32, isActive, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }

                // Outputs are registered last and read only after the procedure has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFeeStructureNewCommon", dataSetResult, tablesName, objSpParameters);
                rCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<FeeStructureList> objFeeStructureList = new List<FeeStructureList>();
                if (dataSetResult != null)
                {

                    // Same no-rows rule: a fixed message and code "0" replace the procedure's
                    // outputs.
                    if (dataSetResult.Tables[0].Rows.Count > 0)
                    {

                        // Reads CreatedByName, CreatedDate and CreatedTime as text. A column
                        // missing from the result throws, and the catch reports it.
                        foreach (DataRow dataRow in dataSetResult.Tables[0].Rows)
                        {
                            objFeeStructureList.Add(new FeeStructureList
                            {

                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                FeeId = Convert.ToInt32(dataRow["FeeId"]),
                                FeeName = Convert.ToString(dataRow["FeeName"]),
                                Optional = Convert.ToString(dataRow["Optional"]),
                                IsActive = Convert.ToString(dataRow["IsActive"]),
                                CreatedByName = Convert.ToString(dataRow["CreatedByName"]),
                                CreatedDate = Convert.ToString(dataRow["CreatedDate"]),
                                CreatedTime = Convert.ToString(dataRow["CreatedTime"]),

                            });
                        }
                        // Wrapped in a one-element list, as in the other methods.
                        List<FeeStructureBO> objListFeeStructureBO = new List<FeeStructureBO>();
                        objListFeeStructureBO.Add(new FeeStructureBO
                        {
                            feeStructureList = (objFeeStructureList)
                        });
                        objResponseFeeStructureBO.responseCode = rCode;
                        objResponseFeeStructureBO.responseMessage = rMessage;
                        // RecordCount matches the number of mapped rows.
                        objResponseFeeStructureBO.RecordCount = dataSetResult.Tables[0].Rows.Count;
                        objResponseFeeStructureBO.responseObject = objListFeeStructureBO;
                    }
                    else
                    {
                        objResponseFeeStructureBO.responseMessage = "Record not exist in database";
                        objResponseFeeStructureBO.RecordCount = 0;
                        objResponseFeeStructureBO.responseCode = "0";

                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Failures come back as code "0" with the exception text.
                objResponseFeeStructureBO.responseCode = "0";
                objResponseFeeStructureBO.responseMessage = ex.Message;
            }
            return objResponseFeeStructureBO;

        }
        public ResponseFeeStructureBO SaveGetotherstaffchalaan(FeeStructureBO objFeeStructureBO)
        {
            ResponseFeeStructureBO objResponseFeeStructureBO = new ResponseFeeStructureBO();
            try
            {
                Hashtable hashTabble = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dataSetResult = new DataSet();  //THIS DataSetResult IS USED IN CommandExecutor Class For Fetching The RESULT  FROM STORE PROCEDURE. DO NOT USE dataSet AS PARAMETER
                string[] tablesName = { "Fee Structure" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objFeeStructureBO.Action, ParameterDirection.Input);
                // Save passes name, category, narration, contact, amount, address and creator as
                // given, with Amount and CreatedBy sent as strings.
                if (objFeeStructureBO.Action.ToLower() == "save")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objFeeStructureBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, objFeeStructureBO.Name, ParameterDirection.Input);
                    objSpParameters.Add("@Category", DbType.String, objFeeStructureBO.Category, ParameterDirection.Input);
                    objSpParameters.Add("@Narration", DbType.String, objFeeStructureBO.Narration, ParameterDirection.Input);
                    objSpParameters.Add("@Contact", DbType.String, objFeeStructureBO.Contact, ParameterDirection.Input);
                    objSpParameters.Add("@Amount", DbType.String, objFeeStructureBO.Amount, ParameterDirection.Input);
                    objSpParameters.Add("@Address", DbType.String, objFeeStructureBO.Address, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objFeeStructureBO.CreatedBy, ParameterDirection.Input);
                    // Dates arrive as day-month-year text and are rewritten as year-month-day text
                    // for the procedure. A null or empty value sends database null instead.
                    if (!string.IsNullOrEmpty(objFeeStructureBO.ChallanDate))
                    {
                        // ParseExact requires a two-digit day and month, a four-digit year and
                        // dashes. Any other shape throws FormatException, which the catch reports
                        // as code "0".
                        DateTime challandate = DateTime.ParseExact(objFeeStructureBO.ChallanDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@ChallanDate", DbType.String, challandate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@ChallanDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // PaidDate follows the same parse-and-reformat rule as ChallanDate.
                    if (!string.IsNullOrEmpty(objFeeStructureBO.PaidDate))
                    {
                        DateTime paiddate = DateTime.ParseExact(objFeeStructureBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@PaidDate", DbType.String, paiddate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // Only save sends the caller's address; get sends @IpAddress as null.
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                else if (objFeeStructureBO.Action.ToLower() == "get")
                {
                    // Get filters by BranchId alone; every other input is sent as database null.
                    objSpParameters.Add("@BranchId", DbType.Int32, objFeeStructureBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Contact", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Amount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ChallanDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }



                // Outputs go last and are read once the procedure has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the challan procedure; its first result table is mapped below.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGETChallandetails", dataSetResult, tablesName, objSpParameters);
                string rCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<FeeStructureList> objFeeStructureList = new List<FeeStructureList>();
                if (dataSetResult != null)
                {

                    // As in the fee methods, no rows means a fixed message, RecordCount 0 and code
                    // "0".
                    if (dataSetResult.Tables[0].Rows.Count > 0)
                    {

                        // Each row becomes one challan entry carrying branch display fields and
                        // payment details. Id and BranchId use Convert.ToInt32, so a database null
                        // in either fails the call.
                        foreach (DataRow dataRow in dataSetResult.Tables[0].Rows)
                        {
                            // ChallanDate and PaidDate are turned back into day-month-year text,
                            // or "" when null, matching the format save accepts. Text columns go
                            // through Convert.ToString, so nulls become "".
                            objFeeStructureList.Add(new FeeStructureList
                            {


                                BranchLogo = Convert.ToString(dataRow["BranchLogo"]),
                                BranchName = Convert.ToString(dataRow["BranchName"]),
                                addressline = Convert.ToString(dataRow["addressline"]),
                                DisplayChallan = Convert.ToString(dataRow["DisplayChallan"]),
                                AddressLine4 = Convert.ToString(dataRow["AddressLine4"]),
                                Name = Convert.ToString(dataRow["Name"]),
                                Id = Convert.ToInt32(dataRow["Id"]),
                                Category = Convert.ToString(dataRow["Category"]),
                                Narration = Convert.ToString(dataRow["Narration"]),
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                ChallanDate = (dataRow["ChallanDate"] == DBNull.Value ? "" : Convert.ToDateTime(dataRow["ChallanDate"]).ToString("dd-MM-yyyy")),
                                PaidDate = (dataRow["PaidDate"] == DBNull.Value ? "" : Convert.ToDateTime(dataRow["PaidDate"]).ToString("dd-MM-yyyy")),
                                ValidUpto = (dataRow["ValidUpto"] == DBNull.Value || dataRow["ValidUpto"] == "" ? "" : dataRow["ValidUpto"].ToString()),
                                Contact = Convert.ToString(dataRow["Contact"]),
                                Amount = Convert.ToString(dataRow["Amount"]),
                                Address = Convert.ToString(dataRow["Address"]),
                                Bank = Convert.ToString(dataRow["Bank"]),
                                PaymentMode = Convert.ToString(dataRow["PaymentMode"]),
                                ChequeDDNo = Convert.ToString(dataRow["ChequeDDNo"]),
                                TransactionId = Convert.ToString(dataRow["TransactionId"]),
                                LateFine = Convert.ToString(dataRow["LateFine"]),
                                Remarks = Convert.ToString(dataRow["Remarks"]),
                                PaidStatus = Convert.ToString(dataRow["PaidStatus"]),
                            });
                        }
                        // Wrapped in a one-element FeeStructureBO list under responseObject.
                        List<FeeStructureBO> objListFeeStructureBO = new List<FeeStructureBO>();
                        objListFeeStructureBO.Add(new FeeStructureBO
                        {
                            feeStructureList = (objFeeStructureList)
                        });
                        // The procedure's code and message are passed on only when rows exist.
                        objResponseFeeStructureBO.responseCode = rCode;
                        objResponseFeeStructureBO.responseMessage = rMessage;
                        objResponseFeeStructureBO.RecordCount = dataSetResult.Tables[0].Rows.Count;
                        objResponseFeeStructureBO.responseObject = objListFeeStructureBO;
                    }
                    else
                    {
                        objResponseFeeStructureBO.responseMessage = "Record not exist in database";
                        objResponseFeeStructureBO.RecordCount = 0;
                        objResponseFeeStructureBO.responseCode = "0";

                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Failures, including bad date text, return code "0" with the exception message.
                objResponseFeeStructureBO.responseCode = "0";
                objResponseFeeStructureBO.responseMessage = ex.Message;
            }
            return objResponseFeeStructureBO;

        }
        /// <summary>
        /// Cancels one other-staff challan through the CancelOtherStaffChallan procedure and
        /// returns only its code and message; no rows are mapped.
        /// </summary>
        public ResponseFeeStructureBO CancelOtherStaffChallan(FeeStructureBO objFeeStructureBO)
        {
            ResponseFeeStructureBO objResponseFeeStructureBO = new ResponseFeeStructureBO();
            try
            {
                Hashtable hashTabble = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dataSetResult = new DataSet();  //THIS DataSetResult IS USED IN CommandExecutor Class For Fetching The RESULT  FROM STORE PROCEDURE. DO NOT USE dataSet AS PARAMETER
                // Names the filled table tbl_OtherChallan, though no table is read back.
                string[] tablesName = { "tbl_OtherChallan" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objFeeStructureBO.Action, ParameterDirection.Input);
                // Only "cancelchallan", in any letter case, adds BranchId, Id, CreatedBy and the
                // caller's address. Any other action sends @Action and the outputs alone.
                if (objFeeStructureBO.Action.ToLower() == "cancelchallan")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objFeeStructureBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@Id", DbType.Int32, objFeeStructureBO.Id, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objFeeStructureBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }


                // Output parameters are registered last and read after execution.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "CancelOtherStaffChallan", dataSetResult, tablesName, objSpParameters);
                string rCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The procedure's @Rcode and @Rmessage are returned directly, whether or not rows
                // came back. RecordCount and responseObject are left unset.
                objResponseFeeStructureBO.responseCode = rCode;
                objResponseFeeStructureBO.responseMessage = rMessage;
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Failures return code "0" with the exception text.
                objResponseFeeStructureBO.responseCode = "0";
                objResponseFeeStructureBO.responseMessage = ex.Message;
            }
            return objResponseFeeStructureBO;

        }

        /// <summary>
        /// Same inputs, date handling and row mapping as SaveGetotherstaffchalaan, but calls
        /// SaveUpdateGETChallandetailsAmerican. It shares every parameter and column name with that
        /// method.
        /// </summary>
        public ResponseFeeStructureBO SaveGetotherstaffchalaanAmerican(FeeStructureBO objFeeStructureBO)
        {
            ResponseFeeStructureBO objResponseFeeStructureBO = new ResponseFeeStructureBO();
            try
            {
                Hashtable hashTabble = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dataSetResult = new DataSet();  //THIS DataSetResult IS USED IN CommandExecutor Class For Fetching The RESULT  FROM STORE PROCEDURE. DO NOT USE dataSet AS PARAMETER
                string[] tablesName = { "Fee Structure" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objFeeStructureBO.Action, ParameterDirection.Input);
                // Save sends the top-level fields as given; Amount and CreatedBy go as strings.
                if (objFeeStructureBO.Action.ToLower() == "save")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objFeeStructureBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, objFeeStructureBO.Name, ParameterDirection.Input);
                    objSpParameters.Add("@Category", DbType.String, objFeeStructureBO.Category, ParameterDirection.Input);
                    objSpParameters.Add("@Narration", DbType.String, objFeeStructureBO.Narration, ParameterDirection.Input);
                    objSpParameters.Add("@Contact", DbType.String, objFeeStructureBO.Contact, ParameterDirection.Input);
                    objSpParameters.Add("@Amount", DbType.String, objFeeStructureBO.Amount, ParameterDirection.Input);
                    objSpParameters.Add("@Address", DbType.String, objFeeStructureBO.Address, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objFeeStructureBO.CreatedBy, ParameterDirection.Input);
                    // An empty or null ChallanDate becomes database null; otherwise the
                    // day-month-year text is rewritten as year-month-day.
                    if (!string.IsNullOrEmpty(objFeeStructureBO.ChallanDate))
                    {
                        DateTime challandate = DateTime.ParseExact(objFeeStructureBO.ChallanDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@ChallanDate", DbType.String, challandate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@ChallanDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objFeeStructureBO.PaidDate))
                    {
                        // Same exact day-month-year format as ChallanDate; other shapes throw and
                        // are reported through the catch.
                        DateTime paiddate = DateTime.ParseExact(objFeeStructureBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@PaidDate", DbType.String, paiddate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // The caller's address is sent only on save.
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                else if (objFeeStructureBO.Action.ToLower() == "get")
                {
                    // Get sends BranchId and nulls for every other input.
                    objSpParameters.Add("@BranchId", DbType.Int32, objFeeStructureBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Contact", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Amount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ChallanDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }



                // Outputs go last and are read after the procedure runs.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGETChallandetailsAmerican", dataSetResult, tablesName, objSpParameters);
                string rCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<FeeStructureList> objFeeStructureList = new List<FeeStructureList>();
                if (dataSetResult != null)
                {

                    // No rows gives the fixed message, RecordCount 0 and code "0".
                    if (dataSetResult.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dataRow in dataSetResult.Tables[0].Rows)
                        {
                            // Dates come back as day-month-year text or "". A null Id or BranchId
                            // throws in Convert.ToInt32.
                            objFeeStructureList.Add(new FeeStructureList
                            {


                                BranchLogo = Convert.ToString(dataRow["BranchLogo"]),
                                BranchName = Convert.ToString(dataRow["BranchName"]),
                                addressline = Convert.ToString(dataRow["addressline"]),
                                DisplayChallan = Convert.ToString(dataRow["DisplayChallan"]),
                                AddressLine4 = Convert.ToString(dataRow["AddressLine4"]),
                                Name = Convert.ToString(dataRow["Name"]),
                                Id = Convert.ToInt32(dataRow["Id"]),
                                Category = Convert.ToString(dataRow["Category"]),
                                Narration = Convert.ToString(dataRow["Narration"]),
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                ChallanDate = (dataRow["ChallanDate"] == DBNull.Value ? "" : Convert.ToDateTime(dataRow["ChallanDate"]).ToString("dd-MM-yyyy")),
                                PaidDate = (dataRow["PaidDate"] == DBNull.Value ? "" : Convert.ToDateTime(dataRow["PaidDate"]).ToString("dd-MM-yyyy")),
                                ValidUpto = (dataRow["ValidUpto"] == DBNull.Value || dataRow["ValidUpto"] == "" ? "" : dataRow["ValidUpto"].ToString()),
                                Contact = Convert.ToString(dataRow["Contact"]),
                                Amount = Convert.ToString(dataRow["Amount"]),
                                Address = Convert.ToString(dataRow["Address"]),
                                Bank = Convert.ToString(dataRow["Bank"]),
                                PaymentMode = Convert.ToString(dataRow["PaymentMode"]),
                                ChequeDDNo = Convert.ToString(dataRow["ChequeDDNo"]),
                                TransactionId = Convert.ToString(dataRow["TransactionId"]),
                                LateFine = Convert.ToString(dataRow["LateFine"]),
                                Remarks = Convert.ToString(dataRow["Remarks"]),
                                PaidStatus = Convert.ToString(dataRow["PaidStatus"]),
                            });
                        }
                        List<FeeStructureBO> objListFeeStructureBO = new List<FeeStructureBO>();
                        objListFeeStructureBO.Add(new FeeStructureBO
                        {
                            feeStructureList = (objFeeStructureList)
                        });
                        // The procedure's outputs are returned only on this rows-present path.
                        objResponseFeeStructureBO.responseCode = rCode;
                        objResponseFeeStructureBO.responseMessage = rMessage;
                        objResponseFeeStructureBO.RecordCount = dataSetResult.Tables[0].Rows.Count;
                        objResponseFeeStructureBO.responseObject = objListFeeStructureBO;
                    }
                    else
                    {
                        objResponseFeeStructureBO.responseMessage = "Record not exist in database";
                        objResponseFeeStructureBO.RecordCount = 0;
                        objResponseFeeStructureBO.responseCode = "0";

                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Failures return code "0" with the exception text.
                objResponseFeeStructureBO.responseCode = "0";
                objResponseFeeStructureBO.responseMessage = ex.Message;
            }
            return objResponseFeeStructureBO;

        }

        public ResponseFeeStructureBO GetFeeStructureBySchoolId(FeeStructureBO objFeeStructureBO)
        {
            ResponseFeeStructureBO objResponseFeeStructureBO = new ResponseFeeStructureBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashTabble = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dataSetResult = new DataSet();  //THIS DataSetResult IS USED IN CommandExecutor Class For Fetching The RESULT  FROM STORE PROCEDURE. DO NOT USE dataSet AS PARAMETER
                string[] tablesName = { "Fee Structure" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The only input; the two output parameters follow it.
                objSpParameters.Add("@SchoolId", DbType.Int32, objFeeStructureBO.SchoolId, ParameterDirection.Input);


                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is bracketed with its schema; the result fills dataSetResult
                // as in the other methods.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetFeeStructureBySchoolId]", dataSetResult, tablesName, objSpParameters);
                string rCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<FeeStructureList> objFeeStructureList = new List<FeeStructureList>();
                if (dataSetResult != null)
                {

                    if (dataSetResult.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dataRow in dataSetResult.Tables[0].Rows)
                        {
                            // Other FeeStructureList fields keep their defaults, because only id
                            // and name are read from each row.
                            objFeeStructureList.Add(new FeeStructureList
                            {


                                FeeId = Convert.ToInt32(dataRow["FeeId"]),
                                FeeName = Convert.ToString(dataRow["FeeName"]),

                            });
                        }
                        List<FeeStructureBO> objListFeeStructureBO = new List<FeeStructureBO>();
                        objListFeeStructureBO.Add(new FeeStructureBO
                        {
                            feeStructureList = (objFeeStructureList)
                        });
                        objResponseFeeStructureBO.responseCode = rCode;
                        objResponseFeeStructureBO.responseMessage = rMessage;
                        // RecordCount equals the number of fees returned.
                        objResponseFeeStructureBO.RecordCount = dataSetResult.Tables[0].Rows.Count;
                        objResponseFeeStructureBO.responseObject = objListFeeStructureBO;
                    }
                    else
                    {
                        // A school with no rows gets the fixed message and code "0".
                        objResponseFeeStructureBO.responseMessage = "Record not exist in database";
                        objResponseFeeStructureBO.RecordCount = 0;
                        objResponseFeeStructureBO.responseCode = "0";

                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Failures return code "0" with the exception text.
                objResponseFeeStructureBO.responseCode = "0";
                objResponseFeeStructureBO.responseMessage = ex.Message;
            }
            return objResponseFeeStructureBO;

        }








    }



}
