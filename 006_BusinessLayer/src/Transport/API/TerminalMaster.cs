/*
 * Runs terminal master stored procedures for the transport module and turns their results into
 * response objects. A lazily created single instance is reached through _getInstance, and each
 * call builds its own database executor from the connection string kept in application state.
 * SaveUpdateGetTerminalMaster picks its parameters by the request's Action text and runs one
 * procedure for listing, saving, updating and status changes, then maps the returned rows to typed
 * list items. GetTerminalNameTRSrelationWise runs a lookup by branch and transport relation and
 * returns the rows as a JSON string. Both methods report failures inside their try blocks through
 * the response code and message instead of throwing.
 */
using BusinessLayer.Transport.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class TerminalMaster
    {
        /// <summary>
        /// Held statically, so every caller of _getInstance shares one object and its
        /// objTerminalMasterList property.
        /// </summary>
        private static TerminalMaster objectTerminalMaster;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static TerminalMaster _getInstance
        {
            get
            {
                if (objectTerminalMaster == null)
                {
                    objectTerminalMaster = new TerminalMaster();
                }
                return objectTerminalMaster;
            }
        }
		
		/// <summary>
		/// SaveUpdateGetTerminalMaster declares a local of the same name that hides this property,
		/// so its results never land here.
		/// </summary>
		public List<TerminalMasterList> objTerminalMasterList { get; set; }
		public ResponseTerminalMasterBO SaveUpdateGetTerminalMaster(TerminalMasterBO objTerminalMasterBO)
		{
			ResponseTerminalMasterBO responseTerminalMasterBO = new ResponseTerminalMasterBO();
			try
			{
				DataSet dataSet = new DataSet();
				Hashtable hashtable = new Hashtable();
				// The connection string comes from the Setting hashtable in application state, so
				// this needs a live HttpContext. Without one the lookup throws and the catch
				// returns code "0".
				CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				string[] tables = new string[1]
				{
					"Transport Master"
				};
				SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
				string TerminalName = "";
				// Holds the incoming IsActive text; it stays empty for the get actions, which
				// never read it.
				string empty = string.Empty;
				int Id = 0;
				int Branchid = 0;
				double FeeAmount = 0.0;
				string PickTime = "";
				string DropTime = "";
				string Latitude = "";
				string LongLatitude = "";
				spParameters.Add("@Action", DbType.String, objTerminalMasterBO.Action, ParameterDirection.Input);
				if (objTerminalMasterBO.Action.ToLower() == "get" || objTerminalMasterBO.Action.ToLower() == "getactiveterminal")
				{
					// Each pass overwrites Branchid, so with several items only the last item's
					// branch is sent, and an empty list leaves it at 0.
					foreach (TerminalMasterList terminalMasterList in objTerminalMasterBO.terminalMasterList)
					{
						Branchid = terminalMasterList.Branchid;
					}
					// The get actions send nulls for the other fields, so the procedure receives
					// only the branch filter.
					spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@BranchId", DbType.Int32, Branchid, ParameterDirection.Input);
					spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@TerminalName", DbType.String, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@FeeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
				}
				else if (objTerminalMasterBO.Action.ToLower() == "update")
				{
					// As with the get actions, the last list item wins for every field. An empty
					// list sends Id 0, empty strings and a fee of 0.0, and then fails at
					// empty.ToLower only if IsActive is null.
					foreach (TerminalMasterList terminalMasterList2 in objTerminalMasterBO.terminalMasterList)
					{
						Id = terminalMasterList2.Id;
						Branchid = terminalMasterList2.Branchid;
						TerminalName = terminalMasterList2.TerminalName;
						FeeAmount = terminalMasterList2.FeeAmount;
						empty = terminalMasterList2.IsActive;
						PickTime = terminalMasterList2.PickTime;
						DropTime = terminalMasterList2.DropTime;
						LongLatitude = terminalMasterList2.LongLatitude;
						Latitude = terminalMasterList2.Latitude;
					}
					spParameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
					spParameters.Add("@BranchId", DbType.Int32, Branchid, ParameterDirection.Input);
					spParameters.Add("@TerminalName", DbType.String, TerminalName, ParameterDirection.Input);
					spParameters.Add("@LongLatitude", DbType.String, LongLatitude, ParameterDirection.Input);
					spParameters.Add("@Latitude", DbType.String, Latitude, ParameterDirection.Input);
					spParameters.Add("@CreatedBy", DbType.String, objTerminalMasterBO.CreatedBy, ParameterDirection.Input);
					spParameters.Add("@FeeAmount", DbType.String, FeeAmount, ParameterDirection.Input);
					spParameters.Add("@PickTime", DbType.String, PickTime, ParameterDirection.Input);
					spParameters.Add("@DropTime", DbType.String, DropTime, ParameterDirection.Input);
					spParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
					// Turns the status text into a bit: "Active" in any case, e.g. "ACTIVE",
					// becomes 1, while "Inactive", an empty string or any other text becomes 0. A
					// null IsActive makes ToLower throw, which ends in the catch.
					if (empty.ToLower() == "active")
					{
						spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
					}
					else
					{
						spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
					}
				}
				else if (objTerminalMasterBO.Action.ToLower() == "save")
				{
					foreach (TerminalMasterList terminalMasterList3 in objTerminalMasterBO.terminalMasterList)
					{
						Id = terminalMasterList3.Id;
						Branchid = terminalMasterList3.Branchid;
						TerminalName = terminalMasterList3.TerminalName;
						FeeAmount = terminalMasterList3.FeeAmount;
						empty = terminalMasterList3.IsActive;
						PickTime = terminalMasterList3.PickTime;
						DropTime = terminalMasterList3.DropTime;
						LongLatitude = terminalMasterList3.LongLatitude;
						Latitude = terminalMasterList3.Latitude;
					}
					// Save sends a null @Id; the Id copied from the item above is not passed on.
					spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@BranchId", DbType.Int32, Branchid, ParameterDirection.Input);
					spParameters.Add("@PickTime", DbType.String, PickTime, ParameterDirection.Input);
					spParameters.Add("@DropTime", DbType.String, DropTime, ParameterDirection.Input);
					spParameters.Add("@LongLatitude", DbType.String, LongLatitude, ParameterDirection.Input);
					spParameters.Add("@Latitude", DbType.String, Latitude, ParameterDirection.Input);
					spParameters.Add("@TerminalName", DbType.String, TerminalName, ParameterDirection.Input);
					spParameters.Add("@CreatedBy", DbType.String, objTerminalMasterBO.CreatedBy, ParameterDirection.Input);
					spParameters.Add("@FeeAmount", DbType.String, FeeAmount, ParameterDirection.Input);
					spParameters.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
					if (empty.ToLower() == "active")
					{
						spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
					}
					else
					{
						spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
					}
				}
				else if (objTerminalMasterBO.Action.ToLower() == "changestatus")
				{
					// Only id, branch and status are taken from the last item; the name and fee go
					// as nulls.
					foreach (TerminalMasterList terminalMasterList4 in objTerminalMasterBO.terminalMasterList)
					{
						Id = terminalMasterList4.Id;
						Branchid = terminalMasterList4.Branchid;
						empty = terminalMasterList4.IsActive;
					}
					spParameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
					spParameters.Add("@BranchId", DbType.Int32, Branchid, ParameterDirection.Input);
					spParameters.Add("@TerminalName", DbType.String, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@CreatedBy", DbType.String, objTerminalMasterBO.CreatedBy, ParameterDirection.Input);
					spParameters.Add("@FeeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
					spParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
					if (empty.ToLower() == "active")
					{
						spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
					}
					else
					{
						spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
					}
				}
				// Both outputs are added for every action and are read back after the procedure
				// runs. @Rcode is a 16-bit number that is converted to text for the response.
				spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				// The same procedure serves all four action groups; only the parameter set
				// differs.
				commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveUpdateGetTerminalBackup", dataSet, tables, spParameters);
				// The list is built per call, so concurrent requests on the shared instance each
				// fill their own list.
				List<TerminalMasterList> objTerminalMasterList = new List<TerminalMasterList>();
				string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
				string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
				// dataSet was created above and cannot be null here, so this check always passes.
				// If the dataset holds no table, Tables[0] throws and the catch reports it.
				if (dataSet != null)
				{
					if (dataSet.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow row in dataSet.Tables[0].Rows)
						{
							// Columns are read by name, so a result missing any of these ten
							// columns throws. A DBNull in Id, Branchid or FeeAmount also throws,
							// because Convert cannot turn DBNull into a number, while DBNull in a
							// text column becomes an empty string.
							objTerminalMasterList.Add(new TerminalMasterList
							{
								Id = Convert.ToInt32(row["Id"]),
								Branchid = Convert.ToInt32(row["Branchid"]),
								TerminalName = Convert.ToString(row["TerminalName"]),
								IsActive = Convert.ToString(row["IsActive"]),
								BranchName = Convert.ToString(row["BranchName"]),
								FeeAmount = Convert.ToDouble(row["FeeAmount"]),
								PickTime = Convert.ToString(row["PickTime"]),
								DropTime = Convert.ToString(row["DropTime"]),
								Latitude = Convert.ToString(row["Latitude"]),
								LongLatitude = Convert.ToString(row["LongLatitude"])
							});
						}
						// The rows are wrapped in a single TerminalMasterBO inside a one-item
						// list, which is the shape responseObject carries.
						List<TerminalMasterBO> list = new List<TerminalMasterBO>();
						list.Add(new TerminalMasterBO
						{
							terminalMasterList = objTerminalMasterList
						});
						// The procedure's own code and message reach the caller only on this path.
						// RecordCount is the row count, e.g. three terminal rows give 3.
						responseTerminalMasterBO.responseCode = responseCode;
						responseTerminalMasterBO.RecordCount = dataSet.Tables[0].Rows.Count;
						responseTerminalMasterBO.responseObject = list;
						responseTerminalMasterBO.responseMessage = responseMessage;
					}
					else
					{
						// With no rows, the procedure's code and message are replaced by "0" and
						// fixed text. A save or update that returns no rows is therefore reported
						// the same way as an empty lookup.
						responseTerminalMasterBO.responseMessage = "No Record exist";
						responseTerminalMasterBO.RecordCount = 0;
						responseTerminalMasterBO.responseCode = "0";
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception becomes code "0", a count of 0 and the exception's message, and no
				// response object is set.
				responseTerminalMasterBO.responseCode = "0";
				responseTerminalMasterBO.RecordCount = 0;
				responseTerminalMasterBO.responseMessage = ex.Message;
			}
			return responseTerminalMasterBO;
		}
		/// <summary>
		/// Looks up terminals for a branch and a transport relation. Unlike the method above, it
		/// returns the rows untyped, serialized as JSON.
		/// </summary>
		public ResponseTerminalMasterBO GetTerminalNameTRSrelationWise(TerminalMasterBO objTerminalMasterBO)
		{
			string text = string.Empty;
			ResponseTerminalMasterBO responseTerminalMasterBO = new ResponseTerminalMasterBO();
			try
			{
				DataSet dataSet = new DataSet();
				Hashtable hashtable = new Hashtable();
				CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				string[] tables = new string[1]
				{
					"Transport Master"
				};
				SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
				// Both filters are passed straight from the request object without range or null
				// checks.
				spParameters.Add("@BranchId", DbType.Int32, objTerminalMasterBO.BranchId, ParameterDirection.Input);
				spParameters.Add("@TrasportRelationId", DbType.Int32, objTerminalMasterBO.TrasportRelationId, ParameterDirection.Input);
				spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTerminalNameTRSrelationWise", dataSet, tables, spParameters);
				// Replaces the shared instance's property with a new empty list; nothing in this
				// method adds to it.
				objTerminalMasterList = new List<TerminalMasterList>();
				string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
				string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
				if (dataSet != null)
				{
					if (dataSet.Tables[0].Rows.Count > 0)
					{
						// Newtonsoft writes a DataTable as a JSON array with one object per row,
						// keyed by column name, so the caller receives whatever columns the
						// procedure returns.
						text = JsonConvert.SerializeObject(dataSet.Tables[0]);
						List<TerminalMasterBO> list = new List<TerminalMasterBO>();
						list.Add(new TerminalMasterBO
						{
							dtaString = text
						});
						responseTerminalMasterBO.responseCode = responseCode;
						responseTerminalMasterBO.RecordCount = dataSet.Tables[0].Rows.Count;
						responseTerminalMasterBO.responseObject = list;
						responseTerminalMasterBO.responseMessage = responseMessage;
					}
					else
					{
						// Uses the same empty-result handling as SaveUpdateGetTerminalMaster: a
						// fixed message, a count of 0 and code "0".
						responseTerminalMasterBO.responseMessage = "No Record exist";
						responseTerminalMasterBO.RecordCount = 0;
						responseTerminalMasterBO.responseCode = "0";
					}
				}
			}
			catch (Exception ex)
			{
				// Failures such as a missing HttpContext or a missing result table come back here
				// as code "0" with the exception text.
				responseTerminalMasterBO.responseCode = "0";
				responseTerminalMasterBO.RecordCount = 0;
				responseTerminalMasterBO.responseMessage = ex.Message;
			}
			return responseTerminalMasterBO;
		}
	}
}
