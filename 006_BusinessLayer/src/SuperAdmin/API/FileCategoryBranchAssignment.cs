/*
 * Reads and changes which file categories are assigned to a branch, through one stored procedure
 * in the RALVINEX schema. For each of its three actions, AssignUnAssignFileCategoryToBranch sends
 * two single-column table parameters, one of category codes and one of ids. "save" fills the codes
 * and "assignunassign" fills the ids, each from a comma-separated string, while "get" sends both
 * empty. The first result table maps to BranchAssignFilecategory items and the second to
 * BranchUnAssignFilecategory items. Both lists go into one wrapper object in the response and are
 * also stored on the shared instance. Failures become a response with code "0".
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
    public class FileCategoryBranchAssignment
    {
        #region Object Handling

        /// <summary>
        /// Holds the shared FileCategoryBranchAssignment; null until _getInstance is first read.
        /// </summary>
        static FileCategoryBranchAssignment objectFileCategoryBranchAssignment;
        public static FileCategoryBranchAssignment _getInstance
        {
            get
            {
                if (objectFileCategoryBranchAssignment == null)
                {
                    objectFileCategoryBranchAssignment = new FileCategoryBranchAssignment();
                }
                return objectFileCategoryBranchAssignment;
            }
        }
        #endregion

        /// <summary>
        /// Set to the lists of the last call that reached the mapping step; a later call replaces
        /// them.
        /// </summary>
        public List<BranchAssignFilecategory> objBranchAssignFilecategory { get; set; }
        public List<BranchUnAssignFilecategory> objBranchUnAssignFilecategory { get; set; }

        /// <summary>
        /// Returns a response whose responseObject is a list holding one
        /// FileCategoryBranchAssignmentBO with both category lists, and whose RecordCount is the
        /// row total of both result tables.
        /// </summary>
        public ResponseFileCategoryBranchAssignmentBO AssignUnAssignFileCategoryToBranch(FileCategoryBranchAssignmentBO objFileCategoryBranchAssignmentBO)
        {
            ResponseFileCategoryBranchAssignmentBO objResponse = new ResponseFileCategoryBranchAssignmentBO();
            try
            {
                DataSet dsResult = new DataSet();
                Hashtable keywords = new Hashtable();
                string connString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Single-column table sent as @FileCategoryCode; it gets rows only when Action is
                // save.
                DataTable objFileCategoryCode = new DataTable();
                objFileCategoryCode.Columns.Add("FileCategoryCode");

                // Single-column table sent as @Id; it gets rows only when Action is
                // assignunassign. The column has no explicit type, so its values are held as
                // strings.
                DataTable objId = new DataTable();
                objId.Columns.Add("Id");

                CommandExecutor cmdExecuter = new CommandExecutor(connString, true);
                string[] strTableNames = { "AssignFileCategory", "UnFileCategory" };

                SpParameters objCommand = new SpParameters(RdbmsType.SqlServer);
                objCommand.Add("@Action", DbType.String, objFileCategoryBranchAssignmentBO.Action, ParameterDirection.Input);

                // Action is compared in lower case. An Action matching none of the three branches
                // adds only @Action and the outputs before the procedure runs, and a null Action
                // throws here and ends in the catch.
                if (objFileCategoryBranchAssignmentBO.Action.ToLower() == "get")
                {
                    objCommand.AddSQL("@Id", SqlDbType.Structured, objId, ParameterDirection.Input);
                    objCommand.AddSQL("@FileCategoryCode", SqlDbType.Structured, objFileCategoryCode, ParameterDirection.Input);
                    // The read sends both tables empty and DBNull for IsActive, CreatedBy and
                    // IpAddress, so BranchId is the only filter value.
                    objCommand.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objCommand.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objCommand.Add("@BranchId", DbType.Int32, objFileCategoryBranchAssignmentBO.BranchId, ParameterDirection.Input);
                    objCommand.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFileCategoryBranchAssignmentBO.Action.ToLower() == "save")
                {
                    // Each piece is trimmed before it becomes a row: "A1, B2" gives the rows "A1"
                    // and "B2". A null FileCategoryCode throws here and the catch reports it.
                    string[] arrCategory = objFileCategoryBranchAssignmentBO.FileCategoryCode.Split(',');
                    for (int i = 0; i < arrCategory.Length; i++)
                    {
                        objFileCategoryCode.Rows.Add(arrCategory[i].Trim());                        
                    }
                    objCommand.AddSQL("@Id", SqlDbType.Structured, objId, ParameterDirection.Input);
                    objCommand.AddSQL("@FileCategoryCode", SqlDbType.Structured, objFileCategoryCode, ParameterDirection.Input);
                    objCommand.Add("@CreatedBy", DbType.Int32, objFileCategoryBranchAssignmentBO.CreatedBy, ParameterDirection.Input);
                    objCommand.Add("@BranchId", DbType.Int32, objFileCategoryBranchAssignmentBO.BranchId, ParameterDirection.Input);
                    objCommand.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // IsActive arrives as text and is sent as an int: "active" in any letter case
                    // gives 1, and any other value gives 0. A null IsActive throws here.
                    if (objFileCategoryBranchAssignmentBO.IsActive.ToLower() == "active")
                    {
                        objCommand.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objCommand.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objFileCategoryBranchAssignmentBO.Action.ToLower() == "assignunassign")
                {
                    // Ids come from the comma-separated Id string, trimmed, one row each, while
                    // the codes table goes out empty; "4, 7" gives the rows "4" and "7".
                    string[] arrCategory = objFileCategoryBranchAssignmentBO.Id.Split(',');
                    for (int i = 0; i < arrCategory.Length; i++)
                    {
                        objId.Rows.Add(arrCategory[i].Trim());
                    }

                    objCommand.AddSQL("@Id", SqlDbType.Structured, objId, ParameterDirection.Input);
                    objCommand.AddSQL("@FileCategoryCode", SqlDbType.Structured, objFileCategoryCode, ParameterDirection.Input);
                    objCommand.Add("@CreatedBy", DbType.Int32, objFileCategoryBranchAssignmentBO.CreatedBy, ParameterDirection.Input);
                    objCommand.Add("@BranchId", DbType.Int32, objFileCategoryBranchAssignmentBO.BranchId, ParameterDirection.Input);
                    objCommand.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    if (objFileCategoryBranchAssignmentBO.IsActive.ToLower() == "active")
                    {
                        objCommand.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objCommand.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                objCommand.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Both outputs are read back only after ExecuteDataSet has run.
                objCommand.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // This procedure lives in the RALVINEX schema, not dbo.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AssignUnAssignFileCategoryToBranch", dsResult, strTableNames, objCommand);
                
                List<BranchUnAssignFilecategory> objBranchUnAssignFilecategory = new List<BranchUnAssignFilecategory>();
                List<BranchAssignFilecategory> objBranchAssignFilecategory = new List<BranchAssignFilecategory>();
                string responseCode = Convert.ToString(objCommand.GetOutputParamValue("@Rcode"));
                string replyMessage = Convert.ToString(objCommand.GetOutputParamValue("@Rmessage"));

                if (dsResult != null)
                {
                    // The second table is read first, into items without a BranchId; the first
                    // table follows, into items that carry BranchId. An empty table leaves its
                    // list empty rather than null.
                    if (dsResult.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[1].Rows)
                        {
                            objBranchUnAssignFilecategory.Add(new BranchUnAssignFilecategory
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                FileCategoryCode = Convert.ToString(dr["FileCategoryCode"]),
                            });

                        }
                    }
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objBranchAssignFilecategory.Add(new BranchAssignFilecategory
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                FileCategoryCode = Convert.ToString(dr["FileCategoryCode"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                            });
                        }
                    }
                    List<FileCategoryBranchAssignmentBO> objFileCategoryBranchAssignmentBOList = new List<FileCategoryBranchAssignmentBO>();
                    // The list always holds exactly one wrapper on this path, whether or not
                    // either table had rows.
                    objFileCategoryBranchAssignmentBOList.Add(new FileCategoryBranchAssignmentBO
                    {
                        branchAssignFilecategory = objBranchAssignFilecategory,
                        branchUnAssignFilecategory = objBranchUnAssignFilecategory,
                    });

                    objResponse.responseCode = responseCode;
                    // Example: 3 assigned rows and 5 unassigned rows give RecordCount 8.
                    objResponse.RecordCount = dsResult.Tables[0].Rows.Count + dsResult.Tables[1].Rows.Count;
                    objResponse.responseObject = objFileCategoryBranchAssignmentBOList;
                    objResponse.responseMessage = replyMessage;
                    // The instance properties get the same list objects that sit inside the
                    // response.
                    this.objBranchAssignFilecategory = objBranchAssignFilecategory;
                    this.objBranchUnAssignFilecategory = objBranchUnAssignFilecategory;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try ends here with code "0", a zero count and the exception
                // text; the instance properties then keep the values of an earlier call.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
