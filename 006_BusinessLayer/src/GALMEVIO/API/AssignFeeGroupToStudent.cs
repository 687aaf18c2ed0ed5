/*
 * Wraps three stored procedures for student fee handling: assigning a fee group, saving student
 * holds passed as a table-valued parameter, and sending hold-type data. Each public method reads
 * the connection string from the application "Setting" table of the current HTTP request. It then
 * builds SQL Server parameters, runs the procedure and copies @Rcode and @Rmessage into a
 * response. Any exception is turned into code "0" with the exception text. The two methods that
 * return data put the first result table, serialized to JSON, in dtasstring. The helpers turn
 * nullable or blank inputs into database values and read DataRow columns.
 */
using Newtonsoft.Json;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.GALMEVIO.BO;
using System.Globalization;
using BusinessLayer.CommonClass;

namespace BusinessLayer.GALMEVIO.API
{
	public class AssignFeeGroupToStudent
	{

		private static AssignFeeGroupToStudent objectAssignFeeGroupToStudent;

		public static AssignFeeGroupToStudent _getInstance
		{
			get
			{
				if (objectAssignFeeGroupToStudent == null)
				{
					objectAssignFeeGroupToStudent = new AssignFeeGroupToStudent();
				}
				return objectAssignFeeGroupToStudent;
			}
		}
		/// <summary>
		/// Replaces a null int? with defaultValue (0 unless given) and boxes the result for
		/// SpParameters.Add; for example, a null CreatedBy is sent as 0.
		/// </summary>
		private object GetIntOrDefault(int? value, int defaultValue = 0)
		{
			return value.GetValueOrDefault(defaultValue);
		}
		/// <summary>
		/// Reads dateStr in inputFormat (day-month-year by default) using the invariant culture and
		/// returns it reordered as year-month-day text. Blank input gives DBNull.Value, and so does
		/// input that doesn't match, including input with surrounding spaces, because
		/// DateTimeStyles.None allows none.
		/// </summary>
		private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
		{
			if (string.IsNullOrWhiteSpace(dateStr))
				return DBNull.Value;
			DateTime dt;
			if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				return dt.ToString("yyyy-MM-dd");
			return DBNull.Value;
		}
		/// <summary>
		/// A null, empty or whitespace-only string reaches SQL as NULL rather than as text.
		/// </summary>
		private object GetStringOrDbNull(string value)
		{
			return string.IsNullOrWhiteSpace(value) ? DBNull.Value : (object)value;
		}

		/// <summary>
		/// Returns "" when the row's table has no such column or the value is DBNull, so a caller
		/// can read an optional column without checking the schema first.
		/// </summary>
		public static string GetString(DataRow dr, string columnName)
		{
			if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
				return string.Empty;
			return Convert.ToString(dr[columnName]);
		}

		/// <summary>
		/// Uses the same guard as GetString but returns 0; a value that isn't numeric still makes
		/// Convert.ToInt32 throw.
		/// </summary>
		public static int GetInt(DataRow dr, string columnName)
		{
			if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
				return 0;
			return Convert.ToInt32(dr[columnName]);
		}
		/// <summary>
		/// Follows the same steps as concession assignment but runs Fee.AssignFeeGroupToStudent;
		/// CreatedBy is nullable here, so a missing value is sent as 0.
		/// </summary>
		public ResponseAssignFeeGroupToStudentBO UpdateAssignFeeGroup(AssignFeeGroupToStudentBO objAssignFeeGroupToStudentBO)
		{
			ResponseAssignFeeGroupToStudentBO ret_val = new ResponseAssignFeeGroupToStudentBO();
			try
			{
				string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
				CommandExecutor objcmdExecutor = new CommandExecutor(connectionstring, true);
				SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
				objSpParameters.Add("@BranchId", DbType.Int32, objAssignFeeGroupToStudentBO.BranchId, ParameterDirection.Input);
				objSpParameters.Add("@StudentId", DbType.Int32, objAssignFeeGroupToStudentBO.StudentId, ParameterDirection.Input);
				objSpParameters.Add("@FeeGroupId", DbType.Int32, objAssignFeeGroupToStudentBO.FeeGroupId, ParameterDirection.Input);
				objSpParameters.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objAssignFeeGroupToStudentBO.CreatedBy), ParameterDirection.Input);
				objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
				objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

				objcmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.AssignFeeGroupToStudent", objSpParameters);

				string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
				string Message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
				ret_val.responseCode = Rcode;
				ret_val.responseMessage = Message;
				ret_val.responseObject = null;
			}
			catch (Exception e)
			{
				ret_val.responseCode = "0";
				ret_val.RecordCount = 0;
				ret_val.responseMessage = e.Message;
			}
			return ret_val;
		}
		/// <summary>
		/// Sends one hold row per StudentHoldTypeDetails entry, together with Action, branch,
		/// IsActive, creator and IP, to dbo.InsertStudentHold. It returns the procedure's code and
		/// message, plus any result rows as JSON.
		/// </summary>
		public ResponseAssignFeeGroupToStudentBO StudentHoldControlSystem(AssignFeeGroupToStudentBO objAssignFeeGroupToStudentBO)
		{
			ResponseAssignFeeGroupToStudentBO ret_val = new ResponseAssignFeeGroupToStudentBO();

			try
			{
				string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
				CommandExecutor objcmdExecutor = new CommandExecutor(connectionstring, true);
				DataSet ds = new DataSet();
				string[] tableNames = new string[] { "Student Data Hold" };

				SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
				// Column order and types matter here, because SQL Server matches the columns of a
				// table-valued parameter by position.
				DataTable dt = new DataTable();
				dt.Columns.Add("BranchId", typeof(int));
				dt.Columns.Add("StudentId", typeof(int));
				dt.Columns.Add("EffectiveFromOrder", typeof(int));
				dt.Columns.Add("EffectiveFromValue", typeof(int));
				dt.Columns.Add("EffectiveToOrder", typeof(int));
				dt.Columns.Add("EffectiveToValue", typeof(int));
				dt.Columns.Add("IsActive", typeof(int));
				dt.Columns.Add("HoldType", typeof(string));
				dt.Columns.Add("Reason", typeof(string));

				// When StudentHoldTypeDetails is null, the procedure still receives @StudentHold
				// as an empty table.
				if (objAssignFeeGroupToStudentBO.StudentHoldTypeDetails != null)
				{
					foreach (var item in objAssignFeeGroupToStudentBO.StudentHoldTypeDetails)
					{
						// Values are added in the same order as the columns above; a null Reason
						// is stored as "".
						dt.Rows.Add(
							item.BranchId,
							item.StudentId,
							item.EffectiveFromOrder,
							item.EffectiveFromValue,
							item.EffectiveToOrder,
							item.EffectiveToValue,
							item.IsActive,
							item.HoldType,
							item.Reason ?? ""
						);
					}
				}


				// A DataTable has to go through AddSQL with SqlDbType.Structured; the scalar
				// parameters use the generic DbType overload.
				objSpParameters.AddSQL("@StudentHold", SqlDbType.Structured, dt, ParameterDirection.Input);
				objSpParameters.Add("@Action", DbType.String, objAssignFeeGroupToStudentBO.Action, ParameterDirection.Input);
				objSpParameters.Add("@Branchid", DbType.Int32, objAssignFeeGroupToStudentBO.BranchId, ParameterDirection.Input);
				objSpParameters.Add("@IsActive", DbType.Int32, objAssignFeeGroupToStudentBO.IsActive, ParameterDirection.Input);
				objSpParameters.Add("@createdBy", DbType.Int32, objAssignFeeGroupToStudentBO.CreatedBy, ParameterDirection.Input);
				objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
				objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

				// This runs through ExecuteDataSet rather than ExecuteDBQuery, so any result set
				// from the procedure is collected into ds alongside the output parameters.
				objcmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.InsertStudentHold", ds, tableNames, objSpParameters);

				string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
				string Message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

				// Only the first result table is serialized; a missing or empty table gives ""
				// rather than a JSON array, and RecordCount comes from that same first table.
				string dtasstring = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
					? JsonConvert.SerializeObject(ds.Tables[0])
					: string.Empty;

				ret_val.responseCode = Rcode;
				ret_val.responseMessage = Message;
				ret_val.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
				// The response data is a one-item list whose only entry carries the JSON in
				// dtasstring.
				ret_val.responseObject = new List<AssignFeeGroupToStudentBO>
				{
					new AssignFeeGroupToStudentBO { dtasstring = dtasstring }
				};
			}
			catch (Exception ex)
			{
				// On failure, RecordCount and responseObject keep whatever values a new response
				// object starts with.
				ret_val.responseCode = "0";
				ret_val.responseMessage = ex.Message;
			}

			return ret_val;
		}

		/// <summary>
		/// Sends the hold-type fields and IsActive to SP_StudentHoldType and collects three outputs
		/// plus the first result table. A null CreatedBy is sent as 0.
		/// </summary>
		public ResponseAssignFeeGroupToStudentBO GetStudentHoldType(StudentHoldTypeBO objStudentHoldTypeBO)
		{
			ResponseAssignFeeGroupToStudentBO ret_val = new ResponseAssignFeeGroupToStudentBO();
			try
			{
				DataSet ds = new DataSet();
				string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
				CommandExecutor objcmdExecutor = new CommandExecutor(connectionstring, true);

				SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
				objSpParameters.Add("@HoldType", DbType.String, objStudentHoldTypeBO.HoldType, ParameterDirection.Input);
				objSpParameters.Add("@Label", DbType.String, objStudentHoldTypeBO.Label, ParameterDirection.Input);
				objSpParameters.Add("@GroupType", DbType.String, objStudentHoldTypeBO.GroupType, ParameterDirection.Input);
				objSpParameters.Add("@CommonOrBranchid", DbType.Int32, objStudentHoldTypeBO.CommonOrBranchid, ParameterDirection.Input);
				objSpParameters.Add("@IsActive", DbType.Int32, objStudentHoldTypeBO.IsActive, ParameterDirection.Input);
				objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
				objSpParameters.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objStudentHoldTypeBO.CreatedBy), ParameterDirection.Input);
				objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				// @RowsAffected is a third output; the message can include its count after the
				// call.
				objSpParameters.Add("@RowsAffected", DbType.Int32, 0, ParameterDirection.Output);

				string[] tableNames = { "StudentHoldType" };
				objcmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_StudentHoldType", ds, tableNames, objSpParameters);

				string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
				string Message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

				// If @RowsAffected comes back null or DBNull, rowsAffected stays 0 instead of
				// Convert throwing.
				int rowsAffected = 0;
				object rowsAffectedObj = objSpParameters.GetOutputParamValue("@RowsAffected");
				if (rowsAffectedObj != null && rowsAffectedObj != DBNull.Value)
				{
					rowsAffected = Convert.ToInt32(rowsAffectedObj);
				}

				string dtasstring = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
					? JsonConvert.SerializeObject(ds.Tables[0])
					: string.Empty;

				ret_val.responseCode = Rcode;
				ret_val.responseMessage = Message;
				ret_val.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
				ret_val.RowsAffected = rowsAffected;
				ret_val.responseObject = new List<AssignFeeGroupToStudentBO>
				{
					new AssignFeeGroupToStudentBO { dtasstring = dtasstring }
				};

				// The count is appended only when Rcode is "1" and at least one row changed; for
				// example, "Saved" with 3 rows becomes "Saved (3 records affected)".
				if (Rcode == "1" && rowsAffected > 0)
				{
					ret_val.responseMessage = $"{Message} ({rowsAffected} records affected)";
				}
			}
			catch (Exception e)
			{
				// RowsAffected is reset here, while RecordCount keeps the starting value of a new
				// response.
				ret_val.responseCode = "0";
				ret_val.responseMessage = e.Message;
				ret_val.RowsAffected = 0;
			}
			return ret_val;
		}

	}
}
