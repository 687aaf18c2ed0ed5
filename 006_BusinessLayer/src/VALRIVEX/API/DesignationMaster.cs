/*
 * Runs one stored procedure for designation records under five actions, chosen by the request's
 * Action text compared in lowercase: save, update, get, getbycategory and changestatus. A single
 * shared instance serves all callers, and its only state is the result list from the last lookup.
 * The method reads the connection string from the web application's settings and fills a fixed set
 * of procedure parameters from the last item of the request list. It runs the procedure and turns
 * its output code and message, plus any rows for lookups, into a response; an exception becomes
 * code "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Net;

namespace BusinessLayer.VALRIVEX.API
{
	public class DesignationMaster
	{
		/// <summary>
		/// Lives for the application domain; the null check in the getter creates it on first
		/// access, and every later access reuses it.
		/// </summary>
		private static DesignationMaster commonMaster;
		public static DesignationMaster _getInstance
		{
			get
			{
				if (commonMaster == null)
				{
					commonMaster = new DesignationMaster();
				}
				return commonMaster;
			}
		}
		/// <summary>
		/// Result rows from the last get or getbycategory call. The instance is shared, so
		/// concurrent requests overwrite it; each response holds the list its own call built.
		/// </summary>
		public List<DesignationMasterList> objDesignationMasterList { get; set; }
		public ResponseDesignationMasterBO SaveUpdateGetDesignationMaster(DesignationMasterBO objDesignationMasterBO)
		{
			ResponseDesignationMasterBO response = new ResponseDesignationMasterBO();
			try
			{
				// The application "Setting" entry must be a Hashtable holding a string under
				// "ConnectionString". Outside a web request HttpContext.Current is null and this
				// line throws into the catch.
				CommandExecutor objCommandExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

				// execute stored procedure using command executer 
				System.Data.DataSet objDataSet = new System.Data.DataSet();
				// This name is given to the filled result table, but the mapping below reads the
				// table by index 0, not by name.
				string[] strTableNames = new string[] { "Student Master" };

				SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
				objSqlParameters.Add("@Action", System.Data.DbType.String, objDesignationMasterBO.Action, System.Data.ParameterDirection.Input);

				#region "Save"
				// These defaults mean any field a branch does not read from the request is sent as
				// 0. IsActive stays "", which is not "active", so it is sent as 0.
				string IsActive = "";
				string _designationName = "";
				int _designationCode = 0, _designationId = 0, _branchId=0, _categoryId=0, _createdBy=0, _schoolId=0;
				if (objDesignationMasterBO.Action.ToLower() == "save")
				{
					// Each pass overwrites the locals, so only the last item reaches the
					// procedure: with items A then B, B is saved. An empty list leaves every
					// default in place, and a null list throws into the catch.
					foreach (var item in objDesignationMasterBO.designationMasterList)
					{
						_branchId = item.BranchId;
						_categoryId = item.CategoryId;
						_designationCode = item.DesignationCode;
						_designationName = item.DesignationName;
						IsActive = item.IsActive;
						_createdBy = item.CreatedBy;
						_schoolId = item.SchoolId;
					}
					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, _branchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SchoolId", System.Data.DbType.Int32, _schoolId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CategoryId", System.Data.DbType.Int32, _categoryId, System.Data.ParameterDirection.Input);
					// Save sends no id; DBNull makes the parameter SQL NULL.
					objSqlParameters.Add("@DesignationId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationCode", System.Data.DbType.Int32, _designationCode, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationName", System.Data.DbType.String, _designationName, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.Int32, _createdBy, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IPAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
					// Only "active" in any letter case maps to 1; "Inactive", "" or any other text
					// maps to 0, and a null IsActive throws into the catch.
					if (IsActive.ToLower() == "active")
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
					}
					else
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
					}
				}
				#endregion
				#region "Update"
				else if (objDesignationMasterBO.Action.ToLower() == "update")
				{
					foreach (var item in objDesignationMasterBO.designationMasterList)
					{
						_designationCode = item.DesignationCode;
						_designationName = item.DesignationName;
						IsActive = item.IsActive;
						_designationId = item.DesignationId;
						_branchId = item.BranchId;
						_categoryId = item.CategoryId;
					}

					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, _branchId, System.Data.ParameterDirection.Input);
					// The update loop does not read SchoolId, so this sends the default 0.
					objSqlParameters.Add("@SchoolId", System.Data.DbType.Int32, _schoolId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CategoryId", System.Data.DbType.Int32, _categoryId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationId", System.Data.DbType.Int32, _designationId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationCode", System.Data.DbType.Int32, _designationCode, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationName", System.Data.DbType.String, _designationName, System.Data.ParameterDirection.Input);
					// Update sends creator and IP as NULL, whereas save sends both.
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					if (IsActive.ToLower() == "active")
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
					}
					else
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
					}
				}
				#endregion
				#region "Get"
				else if (objDesignationMasterBO.Action.ToLower() == "get")
				{
					// The listing reads only branch and school from the items; all other filters
					// go as NULL.
					foreach (var item in objDesignationMasterBO.designationMasterList)
					{
						_branchId = item.BranchId;
						_schoolId = item.SchoolId;
					}

					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, _branchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SchoolId", System.Data.DbType.Int32, _schoolId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CategoryId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					// This branch never reads IsActive from the items, so it is still "" and the
					// procedure receives 0.
					if (IsActive.ToLower() == "active")
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
					}
					else
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
					}
				}
				#endregion
				#region "GetBy Category"
				else if (objDesignationMasterBO.Action.ToLower() == "getbycategory")
				{
					// Same as get, but the last item's CategoryId is also sent to narrow the rows.
					foreach (var item in objDesignationMasterBO.designationMasterList)
					{
						_branchId = item.BranchId;
						_schoolId = item.SchoolId;
						_categoryId = item.CategoryId;
					}

					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, _branchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SchoolId", System.Data.DbType.Int32, _schoolId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CategoryId", System.Data.DbType.Int32, _categoryId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					if (IsActive.ToLower() == "active")
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
					}
					else
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
					}
				}
				#endregion
				#region "Change Status"
				else if (objDesignationMasterBO.Action.ToLower() == "changestatus")
				{
					// A status change reads only the id and new status, so branch and school are
					// sent as their default 0.
					foreach (var item in objDesignationMasterBO.designationMasterList)
					{
						_designationId = item.DesignationId;
						IsActive = item.IsActive;
					}

					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, _branchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SchoolId", System.Data.DbType.Int32, _schoolId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CategoryId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationId", System.Data.DbType.Int32, _designationId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@DesignationName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IPAddress", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					if (IsActive.ToLower() == "active")
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
					}
					else
					{
						objSqlParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
					}
				}
				#endregion

				// These outputs are added after the action-specific inputs, so every path sends
				// them, an unmatched Action included.
				objSqlParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				objSqlParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				objCommandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.SaveUpdategetDesignationMaster", objDataSet, strTableNames, objSqlParameters);
				// Convert.ToString turns a null or DBNull output into "", so an unset @Rmessage
				// gives an empty message instead of an exception.
				string returnValue = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
				string returnMessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));

				if (objDesignationMasterBO.Action.ToLower() == "get" || objDesignationMasterBO.Action.ToLower()== "getbycategory")
				{
					// The fresh list is also stored on the shared instance property, so the next
					// lookup by any caller replaces it.
					var objDesignationMasterList = new List<DesignationMasterList>();
					this.objDesignationMasterList = objDesignationMasterList;
					if (objDataSet != null)
					{
						// An empty first table takes the else path, which sets the fixed not-found
						// message, count 0 and code "0" and drops the procedure's own code and
						// message.
						if (objDataSet.Tables[0].Rows.Count > 0)
						{
							foreach (System.Data.DataRow item in objDataSet.Tables[0].Rows)
							{
								// Convert.ToInt32 throws on DBNull, so a single NULL id or code
								// column in any row fails the whole call through the catch.
								objDesignationMasterList.Add(new DesignationMasterList()
								{
									BranchId = Convert.ToInt32(item["BranchId"]),
									BranchName = Convert.ToString(item["BranchName"]),
									CategoryId = Convert.ToInt32(item["CategoryId"]),
									CategoryName = Convert.ToString(item["CategoryName"]),
									DesignationId = Convert.ToInt32(item["DesignationId"]),
									DesignationCode = Convert.ToInt32(item["DesignationCode"]),
									DesignationName = Convert.ToString(item["DesignationName"]),
									IsActive = Convert.ToString(item["IsActive"])
								});
							}
							// Rows are wrapped in one DesignationMasterBO, so callers read
							// responseObject[0].designationMasterList: with 3 rows, responseObject
							// has 1 element and RecordCount is 3.
							var res = new List<DesignationMasterBO>();
							res.Add(new DesignationMasterBO()
							{
								designationMasterList = objDesignationMasterList,
							});
							response.responseCode = returnValue;
							response.responseMessage = returnMessage;
							response.RecordCount = objDataSet.Tables[0].Rows.Count;
							response.responseObject = res;
						}
						else
						{
							response.responseMessage = "Recorc not exist in database";
							response.RecordCount = 0;
							response.responseCode = "0";
						}
					}
				}
				else
				{
					// Writes return only the procedure's code and message; responseObject and
					// RecordCount keep their defaults.
					response.responseCode = returnValue;
					response.responseMessage = returnMessage;
				}
			}
			catch (Exception ex)
			{
				// The empty-lookup case above also uses code "0", so only the message tells the
				// two apart.
				response.responseCode = "0";
				response.responseMessage = ex.Message;
			}
			return response;
		}
	}
}
