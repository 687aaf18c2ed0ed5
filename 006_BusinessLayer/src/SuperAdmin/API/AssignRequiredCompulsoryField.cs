/*
 * Sends a request about which compulsory fields are required to the stored procedure
 * [Greeting].[AddUpdateGetAssignRequiredCompulsoryField] and maps its first result table into
 * AssignRequiredCompulsoryFieldBO rows inside a ResponseAssignRequiredCompulsoryFieldBO. Callers
 * go through the lazily created instance from _getInstance. For a save, the request's
 * CompulsoryList is first copied into a DataTable, which travels to the procedure as a
 * table-valued parameter alongside the scalar inputs chosen by Action. The procedure's Rcode and
 * Rmessage outputs become the response code and message, and any exception becomes code "0" with a
 * fixed message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class AssignRequiredCompulsoryField
    {
        /// <summary>
        /// Backing field for the shared instance, created on the first read of _getInstance and
        /// reused afterwards.
        /// </summary>
        private static AssignRequiredCompulsoryField assignRequiredCompulsoryField;
        public static AssignRequiredCompulsoryField _getInstance
        {
            get
            {
                if (assignRequiredCompulsoryField == null)
                {
                    assignRequiredCompulsoryField = new AssignRequiredCompulsoryField();
                }

                return assignRequiredCompulsoryField;
            }
        }
        /// <summary>
        /// Reset to a new empty list on every call of the method below.
        /// </summary>
        public List<CompulsoryList> objCompulsoryList { get; set; }
        public List<AssignRequiredCompulsoryFieldBO> objAssignRequiredCompulsoryFieldBOList { get; set; }
        public List<AssignRequiredCompulsoryFieldBO> objAssignRequiredCompulsoryFieldImagesList { get; set; }
        /// <summary>
        /// Gets its result the same way as the plain compulsory-field call, but it adds a per-field
        /// table for saves and reads an IsRequired column back from each row.
        /// </summary>
        public ResponseAssignRequiredCompulsoryFieldBO AddUpateGetAssignRequiredCompulsoryField(AssignRequiredCompulsoryFieldBO objAssignRequiredCompulsoryFieldBO)
        {
            DataSet dsInformation = new DataSet();
            // The DataTable is sent as a structured parameter, so its three columns must keep the
            // order of the table type the procedure expects. Columns added without a type are
            // string columns, so Id and IsRequired are stored as text.
            DataTable dtAssignedCompulsoryFieldInfo = new DataTable();
            dtAssignedCompulsoryFieldInfo.Columns.Add("itemNo");
            dtAssignedCompulsoryFieldInfo.Columns.Add("Id");
            dtAssignedCompulsoryFieldInfo.Columns.Add("IsRequired");
            ResponseAssignRequiredCompulsoryFieldBO responseobj;
            responseobj = new ResponseAssignRequiredCompulsoryFieldBO();
            try
            {
                Hashtable Tb = new Hashtable();
                Tb = (Hashtable)HttpContext.Current.Application["Setting"];
                // Only a save fills the table; update and every other action send it empty.
                if (objAssignRequiredCompulsoryFieldBO.Action.ToLower() == "save")
                {
                    // itemNo is the zero-based position in the list, so a list of three entries
                    // gives rows 0, 1 and 2 in the same order. A null CompulsoryList throws and
                    // ends in the catch.
                    for (int i = 0; i < objAssignRequiredCompulsoryFieldBO.CompulsoryList.Count; i++)
                    {
                        CompulsoryList objDetails = objAssignRequiredCompulsoryFieldBO.CompulsoryList[i];
                        dtAssignedCompulsoryFieldInfo.Rows.Add(i, objDetails.Id, objDetails.IsRequired);
                    }
                }
                dal.ICommandExecutor objCommand = new CommandExecutor((string)Tb["ConnectionString"], true);
                String[] Tables = { "AssignCompulsoryField" };
                dal.SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objAssignRequiredCompulsoryFieldBO.Action, ParameterDirection.Input);

                // AddSQL passes the DataTable as SqlDbType.Structured on every action, before the
                // scalar parameters are added.
                objParam.AddSQL("@CompulsoryList", SqlDbType.Structured, dtAssignedCompulsoryFieldInfo, ParameterDirection.Input);
                if (objAssignRequiredCompulsoryFieldBO.Action.ToLower() == "save" || objAssignRequiredCompulsoryFieldBO.Action.ToLower() == "update")
                {
                    if (objAssignRequiredCompulsoryFieldBO.Action.ToLower() == "save")
                    {
                        objParam.Add("@AssignId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@AssignId", DbType.Int32, objAssignRequiredCompulsoryFieldBO.AssignId, ParameterDirection.Input);
                    }
                    // The per-field Id and IsRequired values travel in the table, so the scalar
                    // @Id and @IsRequired are null for save and update.
                    objParam.Add("@Id", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsRequired", DbType.String, System.DBNull.Value, ParameterDirection.Input);

                    // SchoolId, BranchId, ColumnType and CreatedBy come from the request for both
                    // save and update, so they must be set by the caller in either case.
                    objParam.Add("@SchoolId", DbType.Int32, objAssignRequiredCompulsoryFieldBO.SchoolId, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objAssignRequiredCompulsoryFieldBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@ColumnType", DbType.String, objAssignRequiredCompulsoryFieldBO.ColumnType, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.String, objAssignRequiredCompulsoryFieldBO.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action sends only BranchId and ColumnType as values, with every
                    // other scalar input null.
                    objParam.Add("@AssignId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Id", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@SchoolId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objAssignRequiredCompulsoryFieldBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@ColumnType", DbType.String, objAssignRequiredCompulsoryFieldBO.ColumnType, ParameterDirection.Input);
                    objParam.Add("@IsRequired", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }

                // Shared by every action: the caller's IP address and the two output parameters,
                // whose 0 and "" are only starting values.
                objParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                int retVal;
                retVal = objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[AddUpdateGetAssignRequiredCompulsoryField]", dsInformation, Tables, objParam);
                String ResCode;
                String ResMessage;
                // Convert.ToString turns a null or DBNull output into "", so ResCode is never
                // null.
                ResCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                ResMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                // Both lists are replaced before the row check, so after a call with no rows they
                // hold empty lists.
                List<AssignRequiredCompulsoryFieldBO> resultList = new List<AssignRequiredCompulsoryFieldBO>();
                objAssignRequiredCompulsoryFieldBOList = resultList;
                objCompulsoryList = new List<CompulsoryList>();
                if (dsInformation != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // answers with code "0".
                    if (dsInformation.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsInformation.Tables[0].Rows)
                        {
                            // A DBNull in any Int32 column makes Convert.ToInt32 throw and fails
                            // the whole call; IsRequired and the other text columns become "" when
                            // null.
                            resultList.Add(new AssignRequiredCompulsoryFieldBO
                            {
                                AssignId = Convert.ToInt32(dr["AssignId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                CompulsoryColumnName = Convert.ToString(dr["CompulsoryColumnName"]),
                                ColumnType = Convert.ToString(dr["ColumnType"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsRequired = Convert.ToString(dr["IsRequired"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])

                            });
                        }
                        responseobj.responseObject = resultList;
                        responseobj.responseCode = ResCode;
                        // RecordCount matches the mapped rows; for example, two rows give
                        // RecordCount 2.
                        responseobj.RecordCount = dsInformation.Tables[0].Rows.Count;
                        responseobj.responseMessage = ResMessage;
                    }
                    else
                    {
                        // When no rows come back, the procedure's Rcode and Rmessage are still
                        // passed on to the caller.
                        responseobj.responseCode = ResCode;
                        responseobj.responseMessage = ResMessage;
                        responseobj.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exception details are dropped here; the caller sees only code "0" and the fixed
                // message, and responseObject is not set.
                responseobj.responseCode = "0";
                responseobj.RecordCount = 0;
                responseobj.responseMessage = "Message Not Available";
            }
            return responseobj;
        }

    }
}
