/*
 * Stores and lists exam seating rooms and assigns roll-number ranges of a class section to a room,
 * each through its own stored procedure. A single shared instance, created on first use, serves
 * all callers. Each method reads the connection string from the web application's "Setting" table
 * and adds @Rcode and @Rmessage outputs. It copies those outputs into the response and turns any
 * exception into code "0" with the exception message. The room call returns its rows as a flat
 * list, while the allocation lookup wraps its rows in one ExamSeatingRoomBO.
 */
using BusinessLayer.CommonClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using dal;
using BusinessLayer.VALRIVEX.BO;

namespace BusinessLayer.VALRIVEX.API
{
	public class ExamSeatingRoom
	{
		/// <summary>
		/// The null check in the getter creates this on first access; every later access returns
		/// the same instance.
		/// </summary>
		private static ExamSeatingRoom objectExamSeatingRoom;
		public static ExamSeatingRoom _getInstance
		{
			get
			{
				if (objectExamSeatingRoom == null)
				{
					objectExamSeatingRoom = new ExamSeatingRoom();
				}
				return objectExamSeatingRoom;
			}
		}

		/// <summary>
		/// Not filled by the list call, which builds and returns its own list.
		/// </summary>
		public List<ExamSeatingRoomBO> objExamSeatingRoomBOList = new List<ExamSeatingRoomBO>();

		
		/// <summary>
		/// Action picks the inputs. Save sends the room fields with a NULL Id, and update sends
		/// them with the caller's Id. Any other Action, such as a listing, sends only BranchId,
		/// with NULL for the rest. The dataset is read afterwards whatever the action, so a write
		/// that returns one table also yields rows.
		/// </summary>
		public ResponseExamSeatingRoomBO SaveUpdategetExamSeatingRoom(ExamSeatingRoomBO objExamSeatingRoomBO)
		{
			ResponseExamSeatingRoomBO response = null;

			try
			{
				CommandExecutor objCommandExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

				// execute stored procedure using command executer 
				System.Data.DataSet objDataSet = new System.Data.DataSet();
				string[] strTableNames = new string[] { "StudentMaster" };

				SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
				objSqlParameters.Add("@Action", System.Data.DbType.String, objExamSeatingRoomBO.Action, System.Data.ParameterDirection.Input);
				if (objExamSeatingRoomBO.Action.ToLower() == "save")
				{
					objSqlParameters.Add("@RoomName", System.Data.DbType.String, objExamSeatingRoomBO.RoomName, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@Id", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, objExamSeatingRoomBO.BranchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@RoomNo", System.Data.DbType.Int32, objExamSeatingRoomBO.RoomNo, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SeatingCapacity", System.Data.DbType.Int32, objExamSeatingRoomBO.SeatingCapacity, System.Data.ParameterDirection.Input);
					// CreatedBy and IsActive are sent as strings, although rows read back convert
					// IsActive to an int.
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.String, objExamSeatingRoomBO.CreatedBy, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IsActive", System.Data.DbType.String, objExamSeatingRoomBO.IsActive, System.Data.ParameterDirection.Input);

				}
				else if (objExamSeatingRoomBO.Action.ToLower() == "update") 
				{
					objSqlParameters.Add("@RoomName", System.Data.DbType.String, objExamSeatingRoomBO.RoomName, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@Id", System.Data.DbType.Int32, objExamSeatingRoomBO.Id, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, objExamSeatingRoomBO.BranchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@RoomNo", System.Data.DbType.Int32, objExamSeatingRoomBO.RoomNo, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SeatingCapacity", System.Data.DbType.Int32, objExamSeatingRoomBO.SeatingCapacity, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.String, objExamSeatingRoomBO.CreatedBy, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IsActive", System.Data.DbType.String, objExamSeatingRoomBO.IsActive, System.Data.ParameterDirection.Input);
				}
				else
				{
					objSqlParameters.Add("@RoomName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@Id", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, objExamSeatingRoomBO.BranchId, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@RoomNo", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@SeatingCapacity", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
					objSqlParameters.Add("@IsActive", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				}
				// This is added after the branches, so every action, reads included, sends the
				// caller's address.
				objSqlParameters.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				objSqlParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				objCommandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdategetExamSeatingRoom", objDataSet, strTableNames, objSqlParameters);
				string returnValue = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
				string returnMessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));

				// The list is built fresh on each call, so concurrent responses never share rows.
				var objExamSeatingRoomBOList = new List<ExamSeatingRoomBO>();
				if (objDataSet != null)
				{
					// Rows are mapped only when exactly one table came back. Zero tables, or two
					// or more, give RecordCount 0 and a null responseObject, still carrying the
					// procedure's code and message.
					if (objDataSet.Tables.Count == 1)
					{

						foreach (System.Data.DataRow item in objDataSet.Tables[0].Rows)
						{
							// A DBNull in any int column throws into the catch and fails the whole
							// call. UploadDate goes through Convert.ToString, so a NULL there
							// becomes "".
							objExamSeatingRoomBOList.Add(new ExamSeatingRoomBO()
							{
								Id = Convert.ToInt32(item["Id"]),
								BranchId = Convert.ToInt32(item["BranchId"]),
								RoomNo  = Convert.ToInt32(item["RoomNo"]),
								RoomName  = Convert.ToString(item["RoomName"]),
								SeatingCapacity  = Convert.ToInt32(item["SeatingCapacity"]),
								IsActive  = Convert.ToInt32(item["IsActive"]),
								UploadDate =Convert.ToString(item["UploadDate"]),
							});
						}
						response = new ResponseExamSeatingRoomBO();
						response.responseCode = returnValue;
						response.responseMessage = returnMessage;
						response.RecordCount = objDataSet.Tables[0].Rows.Count;
						// Rows are returned directly as the response list, one ExamSeatingRoomBO
						// per row: 4 rows give RecordCount 4 and 4 elements.
						response.responseObject = objExamSeatingRoomBOList;
				}
					else
					{
						response = new ResponseExamSeatingRoomBO();
						response.responseCode = returnValue;
						response.responseMessage = returnMessage;
						response.RecordCount = 0;
						response.responseObject = null;
					}
				}

				return response;
			}
			catch (Exception ex)
			{
				// Code "0" with the exception text, e.g. a missing column or an unreachable
				// database.
				response = new ResponseExamSeatingRoomBO();
				response.responseCode = "0";
				response.responseMessage = ex.Message;
				response.responseObject = null;
				return response;
			}
		}


		/// <summary>
		/// GetExamSeatingRoomAllocation declares a local list of the same name, so it never writes
		/// to this field.
		/// </summary>
		public List<ExamSeatingRoomAllocationList> objExamSeatingRoomAllocationList = new List<ExamSeatingRoomAllocationList>();
		public ResponseExamSeatingRoomBO SaveExamSeatingRoomAllocation(ExamSeatingRoomBO objExamSeatingRoomBO)
		{
			ResponseExamSeatingRoomBO response = null;

			try
			{
				CommandExecutor objCommandExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

				// execute stored procedure using command executer 
				SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
				objSqlParameters.Add("@ExamSeatingRoomId", System.Data.DbType.Int32, objExamSeatingRoomBO.Id, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, objExamSeatingRoomBO.BranchId, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@ClassId", System.Data.DbType.Int32, objExamSeatingRoomBO.ClassId, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@SectionId", System.Data.DbType.Int32, objExamSeatingRoomBO.SectionId, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@RollNoFrom", System.Data.DbType.Int32, objExamSeatingRoomBO.RollNoFrom, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@RollNoTo", System.Data.DbType.Int32, objExamSeatingRoomBO.RollNoTo, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@CreatedBy", System.Data.DbType.String, objExamSeatingRoomBO.CreatedBy, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@IsActive", System.Data.DbType.String, objExamSeatingRoomBO.IsActive, System.Data.ParameterDirection.Input);

				objSqlParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				objSqlParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				// ExecuteDBQuery fills no dataset, so the response carries only the code and
				// message, and RecordCount keeps its default.
				objCommandExecuter.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SaveExamSeatingRoomAllocation", objSqlParameters);
				string returnValue = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
				string returnMessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));

				response = new ResponseExamSeatingRoomBO();
				response.responseCode = returnValue;
				response.responseMessage = returnMessage;

				return response;
			}
			catch (Exception ex)
			{
				return new ResponseExamSeatingRoomBO { responseCode = "0", responseMessage = ex.Message , responseObject = null};
			}
		}

		/// <summary>
		/// Filters allocations by room id, branch, class and section, and returns the rows inside
		/// one ExamSeatingRoomBO whose ExamSeatingRoomAllocationList holds them.
		/// </summary>
		public ResponseExamSeatingRoomBO GetExamSeatingRoomAllocation(ExamSeatingRoomBO objExamSeatingRoomBO)
		{
			ResponseExamSeatingRoomBO response = null;

			try
			{
				CommandExecutor objCommandExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

				// execute stored procedure using command executer 
				System.Data.DataSet objDataSet = new System.Data.DataSet();
				string[] strTableNames = new string[] { "StudentMaster" };

				SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
				objSqlParameters.Add("@ExamSeatingRoomId", System.Data.DbType.Int32, objExamSeatingRoomBO.Id, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@BranchId", System.Data.DbType.Int32, objExamSeatingRoomBO.BranchId, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@classId", System.Data.DbType.Int32, objExamSeatingRoomBO.ClassId, System.Data.ParameterDirection.Input);
				objSqlParameters.Add("@SectionId", System.Data.DbType.Int32, objExamSeatingRoomBO.SectionId, System.Data.ParameterDirection.Input);

				objSqlParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				objSqlParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				objCommandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetExamSeatingRoomAllocation", objDataSet, strTableNames, objSqlParameters);
				string returnValue = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
				string returnMessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));


				var objExamSeatingRoomAllocationList = new List<ExamSeatingRoomAllocationList>();
				if (objDataSet != null)
				{
					// The rule matches the room listing: anything other than exactly one table
					// gives RecordCount 0 and a null responseObject.
					if (objDataSet.Tables.Count == 1)
					{

						foreach (System.Data.DataRow item in objDataSet.Tables[0].Rows)
						{
							// The upper bound is read from a column spelled RollNoto. A NULL in
							// any int column throws into the catch.
							objExamSeatingRoomAllocationList.Add(new ExamSeatingRoomAllocationList()
							{
								Id = Convert.ToInt32(item["Id"]),
								ExamSeatingRoomId = Convert.ToInt32(item["ExamSeatingRoomId"]),
								BranchId = Convert.ToInt32(item["BranchId"]),
								RoomNo = Convert.ToInt32(item["RoomNo"]),
								RoomName = Convert.ToString(item["RoomName"]),
								SeatingCapacity = Convert.ToInt32(item["SeatingCapacity"]),
								TotalStudent = Convert.ToInt32(item["TotalStudent"]),
								RollNoFrom = Convert.ToInt32(item["RollNoFrom"]),
								RollNoto = Convert.ToInt32(item["RollNoto"]),
								ClassName = Convert.ToString(item["ClassName"]),
								SectionName = Convert.ToString(item["SectionName"]),
							});
						}
						// With 5 allocation rows, responseObject has 1 element whose list holds 5
						// entries, and RecordCount is 5.
						var res = new List<ExamSeatingRoomBO>();
						res.Add(new ExamSeatingRoomBO()
						{
							ExamSeatingRoomAllocationList = objExamSeatingRoomAllocationList,
						});

						response = new ResponseExamSeatingRoomBO();
						response.responseCode = returnValue;
						response.responseMessage = returnMessage;
						response.RecordCount = objDataSet.Tables[0].Rows.Count;
						response.responseObject = res;
				}
					else
					{
						response = new ResponseExamSeatingRoomBO();
						response.responseCode = returnValue;
						response.responseMessage = returnMessage;
						response.RecordCount = 0;
						response.responseObject = null;
					}
				}

				return response;
			}
			catch (Exception ex)
			{
				// Any failure in reading, execution or mapping ends here with code "0" and a null
				// responseObject.
				response = new ResponseExamSeatingRoomBO();
				response.responseCode = "0";
				response.responseMessage = ex.Message;
				response.responseObject = null;
				return response;
			}
		}

	}
}
