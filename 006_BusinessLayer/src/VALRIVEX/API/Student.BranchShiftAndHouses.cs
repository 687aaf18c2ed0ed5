/*
 * Loads, filters and saves student records, branch shifts and house lists through SQL Server
 * stored procedures. Every method follows the same path. It reads the connection string from the
 * application-wide "Setting" hashtable and builds a new CommandExecutor and SpParameters. It adds
 * the request fields plus the @Rcode and @Rmessage output parameters, runs one procedure, and
 * copies the output values into a BO.ResponseStudent. Rows are either mapped field by field into
 * BO.Student objects or serialized whole to JSON in dtasstring. The methods share no state between
 * calls, so they can run in any order, and each turns any exception into a response with code "0".
 */
using System;
using System.Collections.Generic;
using BO = BusinessLayer.VALRIVEX.BO;
using System.Web;
using System.Data;
using System.Collections;
using System.Diagnostics;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
   public partial class Student : Common
    {

		/// <summary>
		/// Returns the full student profile list for the given action, class, section, branch,
		/// student and school filters. Which filters count as optional is decided inside
		/// SP_GETStudentListWithFilterWithSchoolid. On success the response carries the procedure's
		/// code and message. Its list is empty rather than null when no rows come back.
		/// </summary>
		public BO.ResponseStudent GetStudentListWithFilterWithSchoolid(BO.Student objStudent)

		{
			try
			{

				Hashtable htSetting = new Hashtable();


				// HttpContext.Current is set only while an ASP.NET request is running. Outside one
				// it is null, so this line throws NullReferenceException, and the catch below
				// turns that into code "0" with the exception message.
				dal.CommandExecutor dc = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] TableNames = { "StudentMaster" };
				dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
				sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
				sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
				sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
				sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
				sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
				sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
				// The procedure fills @Rcode and @Rmessage, and they are read back after
				// execution. They reach the caller unchanged, except that the 16-bit code becomes
				// text: a returned 1 arrives as "1".
				sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

				

				dc.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterWithSchoolid", ds, TableNames, sp);
				var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
				var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
				List<BO.Student> objStudentList = new List<BO.Student>();
				// Rows are mapped only when exactly one result table comes back. If the procedure
				// returns none or several, the list stays empty, but the code and message are
				// still returned.
				if (ds != null && ds.Tables.Count == 1)
				{

					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// Columns read with plain Convert.ToInt32 must never be NULL, because
						// Convert.ToInt32(DBNull.Value) throws InvalidCastException and the whole
						// call then returns code "0". Text columns may be NULL, since
						// Convert.ToString(DBNull.Value) gives an empty string. Dates become
						// dd-MM-yyyy text or null, and FeeGroupId and ACID fall back to 0. IsDnd
						// is true only for a non-null true value, so DBNull gives false and 1
						// gives true. AdmissionNo and AdmissionNumber both come from the
						// AdmissionNumber column, and Password is always null.
						objStudentList.Add(new BO.Student
						{
							StudentId = Convert.ToInt32(dr["StudentMasterId"]),
							StudentName = Convert.ToString(dr["StudentName"]),
							EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
							Gender = Convert.ToString(dr["Gender"]),
							GenderId = Convert.ToInt32(dr["GenderId"]),
							CityName = Convert.ToString(dr["CityName"]),
							CityId = Convert.ToInt32(dr["CityId"]),
							State = Convert.ToString(dr["StateName"]),
							StateId = Convert.ToInt32(dr["StateMasterId"]),
							CountryName = Convert.ToString(dr["CountryName"]),
							CountryId = Convert.ToInt32(dr["CountryMasterId"]),
							Pincode = Convert.ToString(dr["Pincode"]),
							DOB = dr["DOB"]==DBNull.Value?null:Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
							AddressLine1 = Convert.ToString(dr["AddressLine1"]),
							AddressLine2 = Convert.ToString(dr["AddressLine2"]),
							MobileNo1 = Convert.ToString(dr["MobileNo1"]),
							MobileNo2 = Convert.ToString(dr["MobileNo2"]),
							LandlineNo =Convert.ToString(dr["LandlineNo"]),
							FatherName = Convert.ToString(dr["FatherName"]),
							MotherName =Convert.ToString(dr["MotherName"]),
							SubjectList =Convert.ToString(dr["ClassSubjectList"]),
							ClassName =Convert.ToString(dr["ClassMasterName"]),
							ClassId =Convert.ToInt32(dr["ClassMasterId"]),
							IsActive =Convert.ToInt32(dr["IsActive"]),
							HaveAppacces =Convert.ToInt32(dr["HaveAppacces"]),
							BranchId =Convert.ToInt32(dr["BranchId"]),
							BranchName =Convert.ToString(dr["BranchName"]),
							Section =Convert.ToString(dr["SectionName"]),
							SectionId =Convert.ToInt32(dr["SectionId"]),
							RollNo = Convert.ToString(dr["RollNo"]),
							AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
							AdmissionNumber =Convert.ToString(dr["AdmissionNumber"]),
							AadharNumber =Convert.ToString(dr["AadharNumber"]),
							BankAccountNo =Convert.ToString(dr["ParentsAccountNumber"]),
							AnniversaryDate = dr["anniversaryDate"] == DBNull.Value ?null: Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
							AdmissionDate = dr["AdmissionDate"] == DBNull.Value ?null:Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
							CategoryId = Convert.ToInt32(dr["CategoryId"]),
							CategoryName = Convert.ToString(dr["CategoryName"]),
							TransportId =Convert.ToInt32(dr["TransportId"]),
							TransportName =Convert.ToString(dr["TransportName"]),
							TerminalId =Convert.ToInt32(dr["TerminalId"]),
							TerminalName =Convert.ToString(dr["TerminalName"]),
							FatherJobName =Convert.ToString(dr["FatherJobName"]),
							FatherMaxQualificationName =Convert.ToString(dr["FatherMaxQualificationName"]),
							MotherJobName =Convert.ToString(dr["MotherJobName"]),
							MotherMaxQualificationName= Convert.ToString(dr["MotherMaxQualificationName"]),
							AdmissionStatus=Convert.ToString(dr["AdmissionStatus"]),
							FeeGroupId = dr["FeeGroupId"]==DBNull.Value?0:Convert.ToInt32(dr["FeeGroupId"].ToString()),
							FeeGroupName = Convert.ToString(dr["FeeGroup"]),
							FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
							MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
							FamilyIdNo  = Convert.ToString(dr["FamilyIdNo"]),
							ACID  = dr["ACID"]==DBNull.Value?0: Convert.ToInt32(dr["ACID"].ToString()),
							HouseName = Convert.ToString(dr["HouseName"]),
							ImagePath = Convert.ToString(dr["ImagePath"]),
							StudentType= Convert.ToString(dr["StudentType"]),
							SRNNo= Convert.ToString(dr["SRNNo"]),
							SubCategory= Convert.ToString(dr["SubCategory"]),
							IsDnd = dr["IsDND"] != DBNull.Value && dr["IsDND"] != null && Convert.ToBoolean(dr["IsDND"]),
							AppDownload= Convert.ToString(dr["AppDownload"]),
							RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
							
							CbseRegNo = Convert.ToString(dr["CbseRegNo"]),
							CbseRegNo2 = Convert.ToString(dr["CbseRegNo2"]),
							CompanyCode = Convert.ToString(dr["CompanyCode"]),
							Username= Convert.ToString(dr["Username"]),
							Password = null
						});
					}
				}

				BO.ResponseStudent objResponse = new BO.ResponseStudent
				{
					responseCode = responseCode,
					responseMessage = responseMessage,
					responseObject = objStudentList
				};

				return objResponse;
			}
			catch (Exception ex)
			{

				StackTrace trace = new StackTrace();

				// Every failure is reported the same way, whether it is a missing setting, a
				// procedure error or a bad column cast. The response gets code "0", the exception
				// message and a null responseObject, so the code alone cannot tell these causes
				// apart.
				BO.ResponseStudent objResponse = new BO.ResponseStudent
				{
					responseCode = "0",
					responseMessage = ex.Message,
					responseObject = null
				};
				return objResponse;
			}
		}





		/// <summary>
		/// Fetches a short student summary for the given class, student and branch: name, admission
		/// number, parents, class, section, roll number and OnlineWebId. Unlike the list method
		/// above, it fills RecordCount. When there are no rows, or when the procedure returns more
		/// or fewer than one table, it replaces the procedure's code and message with "0" and
		/// "record not exist".
		/// </summary>
		public BO.ResponseStudent GetStudentByStudentIdandClassid(BO.Student objStudent)
		{

			BO.ResponseStudent obj = null;
			try
			{
				Hashtable htSetting = new Hashtable();


				dal.CommandExecutor dc = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] TableNames = { "StudentMaster" };
				dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

				sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
				sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
				sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
				sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


				dc.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentByStudentIdandClassid", ds, TableNames, sp);
				var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
				var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
				List<BO.Student> objStudentList = new List<BO.Student>();
				if (ds != null )
				{
					// This check separates an empty match from a found one. With two matching
					// rows, RecordCount is 2 and the procedure's code is kept. With zero rows, the
					// fixed not-found reply is built instead.
					if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							// StudentId, ClassId and SectionId must be non-null here, or the cast
							// throws and the call returns code "0". Only OnlineWebId falls back to
							// 0 when it is NULL.
							objStudentList.Add(new BO.Student
							{
								StudentId = Convert.ToInt32(dr["StudentId"]),
								StudentName = Convert.ToString(dr["StudentName"]),
								AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
								DOB = dr["DOB"] == DBNull.Value ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
								FatherName = Convert.ToString(dr["FatherName"]),
								MotherName = Convert.ToString(dr["MotherName"]),
								ClassName = Convert.ToString(dr["ClassName"]),
								ClassId = Convert.ToInt32(dr["ClassId"]),
								Section = Convert.ToString(dr["SectionName"]),
								SectionId = Convert.ToInt32(dr["SectionId"]),
								RollNo = Convert.ToString(dr["RollNo"]),
								OnlineWebId = dr["OnlineWebId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OnlineWebId"].ToString())
							});
						}
						obj = new BO.ResponseStudent();
						obj.RecordCount = ds.Tables[0].Rows.Count;
                        obj.responseCode = responseCode;
                        obj.responseMessage = responseMessage;
                        obj.responseObject = objStudentList;
                    }
                    else
                    {
                        obj = new BO.ResponseStudent();
                        obj.RecordCount = 0;
                        obj.responseCode = "0";
                        obj.responseMessage = "record not exist";
                        obj.responseObject = null;
                    }

                }

                return obj;
			}
			catch (Exception ex)
			{




				StackTrace trace = new StackTrace();
				obj = new BO.ResponseStudent();
				obj.responseCode = "0";
				obj.responseMessage = ex.Message;
				obj.responseObject = null;
                return obj;
            }
		}





		public BO.ResponseStudent SavedetailsShiftBranch(BO.Student objStudent)
		{
			BO.ResponseStudent obj = null;
			try
			{
				Hashtable htSetting = new Hashtable();


				dal.CommandExecutor dc = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] TableNames = { "StudentMaster" };
				dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
				// These read StudentID, SectionID and ClassID, spelled with a capital ID. Since C#
				// names are case-sensitive, they are separate members from the StudentId,
				// SectionId and ClassId used by the read methods, and the caller must fill these
				// ones.
				sp.Add("@StudentID", DbType.Int32, objStudent.StudentID, ParameterDirection.Input);
				sp.Add("@AdmissionNumber", DbType.String, objStudent.AdmissionNumber, ParameterDirection.Input);
				sp.Add("@ToBranchID", DbType.Int32, objStudent.ToBranchID, ParameterDirection.Input);
				sp.Add("@FromBranchID", DbType.Int32, objStudent.FromBranchID, ParameterDirection.Input);
				sp.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
				sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
				sp.Add("@SectionID", DbType.Int32, objStudent.SectionID, ParameterDirection.Input);
				sp.Add("@ClassID", DbType.Int32, objStudent.ClassID, ParameterDirection.Input);
				sp.Add("@FeeGroup", DbType.String, objStudent.FeeGroup, ParameterDirection.Input);
				sp.Add("@RouteID", DbType.String, objStudent.RouteID, ParameterDirection.Input);
				sp.Add("@ShiftBy", DbType.String, objStudent.ShiftBy, ParameterDirection.Input);
				sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

				



				// ExecuteDBQuery is used here instead of ExecuteDataSet because the save produces
				// no result set to read.
				dc.ExecuteDBQuery(CommandType.StoredProcedure, "SavedetailsShiftBranch", sp);
				var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
				var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
				
					obj = new BO.ResponseStudent();
					
							obj.responseCode = responseCode;
							obj.responseMessage = responseMessage;
							obj.responseObject = null;
									
				


				return obj;
			}
			catch (Exception ex)
			{
				obj = new BO.ResponseStudent();
				obj.responseCode = "0";
				obj.responseMessage = ex.Message;
				obj.responseObject = null;
				return obj;
			}
		}
		/// <summary>
		/// Returns the branch-shift history filtered by class, section, school, creator and branch,
		/// with an optional date range. The result is one JSON string rather than mapped objects,
		/// so the columns are whatever getdetailsShiftBranch2 returns.
		/// </summary>
		public BO.ResponseStudent GetStudentShiftDetail(BO.Student objStudent)


		{
			BO.ResponseStudent obj = null;
			try
			{
				var json = string.Empty;
				Hashtable htSetting = new Hashtable();


				dal.CommandExecutor dc = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] TableNames = { "StudentMaster" };
				dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
				sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
				sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
				sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
				sp.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
				sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

				// Dates arrive as dd-MM-yyyy text and are sent as yyyy-MM-dd text. They are parsed
				// with the invariant culture, so the server's culture setting cannot change how
				// they are read. A null or empty value means no bound and sends DBNull. A value in
				// any other layout makes ParseExact throw FormatException, which ends in code "0".
				if (!string.IsNullOrEmpty(objStudent.FromDate))

				{
					var fromdate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					sp.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}

				// The upper bound uses the same conversion, and either bound may be given without
				// the other.
				if (!string.IsNullOrEmpty(objStudent.ToDate))

				{
					var fromdate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					sp.Add("@ToDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}
				sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


				dc.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getdetailsShiftBranch2]", ds, TableNames, sp);
				var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
				var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
				objStudentList = new List<BO.Student>();
				if (ds != null)
				{
					if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
					{

						// Json.NET serializes the whole table into an array of objects keyed by
						// column name, carried in the dtasstring of a single wrapper BO.Student.
						// RecordCount still reports the real row count, so 15 rows give
						// RecordCount 15 but a responseObject with one element.
						json = JsonConvert.SerializeObject(ds.Tables[0]);
						List<BO.Student> tt = new List<BO.Student>();
						tt.Add(new BO.Student
						{
							dtasstring = json,
						});
						obj = new BO.ResponseStudent();
						obj.RecordCount = ds.Tables[0].Rows.Count;
						obj.responseCode = responseCode;
						obj.responseMessage = responseMessage;
						obj.responseObject = tt;
					}
					else
					{
						// When there are no rows, or more or fewer than one table, the reply is
						// code "0" with "record not exist", whatever the procedure reported.
						obj = new BO.ResponseStudent();
						obj.RecordCount = 0;
						obj.responseCode = "0";
						obj.responseMessage = "record not exist";
						obj.responseObject = null;
					}

				}

				return obj;
			}
			catch (Exception ex)
			{




				StackTrace trace = new StackTrace();
				obj = new BO.ResponseStudent();
				obj.responseCode = "0";
				obj.responseMessage = ex.Message;
				obj.responseObject = null;
				return obj;
			}
		}

		public BO.ResponseStudent GetBranchDetailsByClassId(BO.Student objStudent)


		{
			BO.ResponseStudent obj = null;
			try
			{
				var json = string.Empty;
				Hashtable htSetting = new Hashtable();


				dal.CommandExecutor dc = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] TableNames = { "StudentMaster" };
				dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
				sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
				sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

				dc.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetBranchDetailsByClassId", ds, TableNames, sp);
				var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
				var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
				objStudentList = new List<BO.Student>();
				if (ds != null)
				{
					if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
					{

						json = JsonConvert.SerializeObject(ds.Tables[0]);
						List<BO.Student> tt = new List<BO.Student>();
						tt.Add(new BO.Student
						{
							dtasstring = json,
						});
						obj = new BO.ResponseStudent();
						obj.RecordCount = ds.Tables[0].Rows.Count;
						obj.responseCode = responseCode;
						obj.responseMessage = responseMessage;
						obj.responseObject = tt;
					}
					else
					{
						obj = new BO.ResponseStudent();
						obj.RecordCount = 0;
						obj.responseCode = "0";
						obj.responseMessage = "record not exist";
						obj.responseObject = null;
					}

				}

				return obj;
			}
			catch (Exception ex)
			{




				StackTrace trace = new StackTrace();
				obj = new BO.ResponseStudent();
				obj.responseCode = "0";
				obj.responseMessage = ex.Message;
				obj.responseObject = null;
				return obj;
			}
		}
		/// <summary>
		/// Returns the houses for a school and branch as BO.Student items that carry only HouseId,
		/// HouseName and BranchId. Its empty-list and error handling match
		/// GetStudentListWithFilterWithSchoolid.
		/// </summary>
		public BO.ResponseStudent GetHouseNameAndID(BO.Student objStudent)
		{
			try
			{

				Hashtable htSetting = new Hashtable();


				dal.CommandExecutor dc = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] TableNames = { "StudentMaster" };
				dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
				sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
				sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
				sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
				sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



				dc.ExecuteDataSet(CommandType.StoredProcedure, "SP_getHouseNameID", ds, TableNames, sp);
				var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
				var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
				List<BO.Student> objStudentList = new List<BO.Student>();
				if (ds != null && ds.Tables.Count == 1)
				{

					// HouseId and BranchId use plain Convert.ToInt32, so a NULL in either column
					// fails the whole call with code "0".
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						objStudentList.Add(new BO.Student
						{
							HouseId = Convert.ToInt32(dr["HouseId"]),
							HouseName = Convert.ToString(dr["HouseName"]),
							BranchId = Convert.ToInt32(dr["BranchId"])
							
						});
					}
				}

				BO.ResponseStudent objResponse = new BO.ResponseStudent
				{
					responseCode = responseCode,
					responseMessage = responseMessage,
					responseObject = objStudentList
				};

				return objResponse;
			}
			catch (Exception ex)
			{

				StackTrace trace = new StackTrace();

				BO.ResponseStudent objResponse = new BO.ResponseStudent
				{
					responseCode = "0",
					responseMessage = ex.Message,
					responseObject = null
				};
				return objResponse;
			}
		}

	}
}
