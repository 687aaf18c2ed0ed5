/*
 * Reads student rows from SQL Server stored procedures into Student business objects, and writes
 * one student record through another stored procedure. Each method takes the connection string
 * from the application-wide "Setting" hashtable. It then builds a parameter set that always ends
 * with the @Rcode and @Rmessage output parameters, runs the procedure, and reads the outputs
 * afterwards. Results are wrapped in a ResponseStudent carrying the code, the message and a list
 * of students. Each method catches every exception itself and turns it into code "0" with the
 * exception message and a null list. Dates travel as "dd-MM-yyyy" text in the objects and as
 * "yyyy-MM-dd" text towards the database.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.API
{
	/// <summary>
	/// Student class.
	/// </summary>
	public partial class Student : Common
	{
		/// <summary>
		/// This function get student list for common I card.
		/// </summary>
		/// <param name="objStudent">A BusinessLayer.VALRIVEX.BO.Student to process.</param>
		/// <returns>A BusinessLayer.VALRIVEX.BO.ResponseStudent.</returns>
		public BusinessLayer.VALRIVEX.BO.ResponseStudent GETStudentListForCommonIcard(BusinessLayer.VALRIVEX.BO.Student objStudent)
		{
			// Everything runs inside this try, including the settings lookup. A missing "Setting"
			// entry, no current HTTP context, a database error, a missing column or a failed cast
			// all come back as a response rather than an exception.
			try
			{
				// The hashtable lives in application state and is shared by every request. If the
				// "Setting" entry is absent, Setting is null and the next line throws, which the
				// catch turns into response code "0".
				System.Collections.Hashtable Setting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
				// A new executor is created for each call, so the only thing these methods share
				// is the application-level settings.
				dal.CommandExecutor objCmd = new dal.CommandExecutor((string)Setting["ConnectionString"], true);
				System.Data.DataSet rDataSet = new System.Data.DataSet();
				// The single name labels the one table the procedure's result is loaded into; the
				// row loop below reads only Tables[0].
				string[] aTableNames = { "StudentMaster" };
				dal.SpParameters oSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
				// The four filter ids are taken from the request object unchanged and sent as
				// Int32; any meaning given to a zero id is left to the procedure.
				oSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ClassId", System.Data.DbType.Int32, objStudent.ClassId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SectionId", System.Data.DbType.Int32, objStudent.SectionId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@StudentId", System.Data.DbType.Int32, objStudent.StudentId, System.Data.ParameterDirection.Input);
				// Output parameters need placeholder values when they are added. Their real values
				// exist only after the procedure has run, which is why they are read after
				// ExecuteDataSet.
				oSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				oSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				objCmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ICard.GETStudentListForCommonIcard", rDataSet, aTableNames, oSpParameters);

				// The numeric return code is kept as text; for example 1 becomes "1".
				string strRcode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
				string strRmessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

				List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

				// If the procedure returns no result set or more than one, the list stays empty
				// but the procedure's code and message are still returned. An empty list therefore
				// does not by itself mean the call failed.
				if (rDataSet != null && rDataSet.Tables.Count == 1)
				{
					foreach (System.Data.DataRow dr in rDataSet.Tables[0].Rows)
					{
						// Text fields go through Convert.ToString, which gives an empty string for
						// database nulls, so callers never see null text here. StudentMasterId
						// goes through Convert.ToInt32, which throws on a null and sends the whole
						// call to the catch. DOB is copied as whatever text its value converts to,
						// without the dd-MM-yyyy formatting used by the filtered list. Branch
						// fields are repeated on every student row, so each entry carries its own
						// branch details.
						objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
						{
							BranchName = Convert.ToString(dr["BranchName"]),
							BranchAddress = Convert.ToString(dr["BranchAddress"]),
							BranchPhoneNo = Convert.ToString(dr["BranchMobileNo1"]),
							BranchPhoneNo2 = Convert.ToString(dr["BranchMobileNo2"]),
							AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
							BranchLogo = Convert.ToString(dr["BranchLogo"]),
							Session = Convert.ToString(dr["Session"]),
							TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
							StudentId = Convert.ToInt32(dr["StudentMasterId"]),
							StudentName = Convert.ToString(dr["StudentName"]),
							DOB = Convert.ToString(dr["DOB"]),
							FatherName = Convert.ToString(dr["FatherName"]),
							MotherName = Convert.ToString(dr["MotherName"]),
							ClassName = Convert.ToString(dr["ClassName"]),
							Section = Convert.ToString(dr["SectionName"]),
							RollNo = Convert.ToString(dr["RollNo"]),
							AddressLine1 = Convert.ToString(dr["AddressLine1"]),
							MobileNo1 = Convert.ToString(dr["MobileNo1"]),
							MobileNo2 = Convert.ToString(dr["MobileNo2"]),
							AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
							AadharNumber = Convert.ToString(dr["AadharNumber"]),
							ImagePath = Convert.ToString(dr["ImagePath"]),
							BloodGroup = Convert.ToString(dr["BloodGroup"]),
						});
					}
				}

				// On this path the list is never null, though it may be empty.
				return new BusinessLayer.VALRIVEX.BO.ResponseStudent
				{
					responseCode = strRcode,
					responseMessage = strRmessage,
					responseObject = objStudentList
				};
			}
			catch (Exception ex)
			{
				var st = new System.Diagnostics.StackTrace();
				// The failure response has code "0" and a null responseObject, so callers must
				// check for null before iterating. Only the exception's message is passed back.
				return new BusinessLayer.VALRIVEX.BO.ResponseStudent
				{
					responseCode = "0",
					responseMessage = ex.Message,
					responseObject = null
				};
			}
		}
		
		/// <summary>
		/// This function returns get student list with filter with studenttype.
		/// </summary>
		/// <param name="objStudent">The object student.</param>
		/// <returns>A BusinessLayer.VALRIVEX.BO.ResponseStudent.</returns>
		public BusinessLayer.VALRIVEX.BO.ResponseStudent GETStudentListWithFilterWithStudenttype(BusinessLayer.VALRIVEX.BO.Student objStudent)
		{
			// Same flow as the method above: settings, parameters, execution, outputs, row
			// mapping. Any exception ends in the catch with code "0".
			try
			{
				System.Collections.Hashtable Setting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
				dal.CommandExecutor objCmd = new dal.CommandExecutor((string)Setting["ConnectionString"], true);
				System.Data.DataSet rDataSet = new System.Data.DataSet();
				string[] aTableNames = { "StudentMaster" };
				dal.SpParameters oSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
				// Action is sent as a string alongside the numeric filters.
				oSpParameters.Add("@Action", System.Data.DbType.String, objStudent.Action, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ClassId", System.Data.DbType.Int32, objStudent.ClassId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SectionId", System.Data.DbType.Int32, objStudent.SectionId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CategoryId", System.Data.DbType.Int32, objStudent.CategoryId, System.Data.ParameterDirection.Input);
				// The student's IsActive value is what the procedure receives as @StudentStatus,
				// so callers set IsActive to pick the status filter.
				oSpParameters.Add("@StudentStatus", System.Data.DbType.Int32, objStudent.IsActive, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				oSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				// Outputs are read only after this call returns.
				objCmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentListWithFilterWithStudenttype", rDataSet, aTableNames, oSpParameters);

				string strRcode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
				string strRmessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

				List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

				// As above, the list stays empty unless exactly one table comes back.
				if (rDataSet != null && rDataSet.Tables.Count == 1)
				{
					// Dates are formatted here as dd-MM-yyyy, the same pattern
					// SaveUpdateStudentNew parses. A student read here can therefore be passed
					// back to the save method without changing its date strings. For example, a
					// DOB of 7 March 2010 becomes "07-03-2010", and a null DOB, AnniversaryDate or
					// AdmissionDate stays null rather than empty.
					foreach (System.Data.DataRow dr in rDataSet.Tables[0].Rows)
					{
						// GenderId, CityId, StateMasterId, CountryMasterId, SectionId, FeeGroupId
						// and ACID are checked for DBNull and become 0 when null; otherwise they
						// are parsed through their string form. StudentMasterId, ClassMasterId,
						// IsActive, HaveAppacces, BranchId, CategoryId, TransportId and TerminalId
						// have no such check. They must be non-null in every row, or
						// Convert.ToInt32 throws and the whole list is lost to the catch path.
						objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
						{
							StudentId = Convert.ToInt32(dr["StudentMasterId"]),
							StudentName = Convert.ToString(dr["StudentName"]),
							EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
							Gender = Convert.ToString(dr["Gender"]),
							GenderId = dr["GenderId"] == DBNull.Value || dr["GenderId"] == null ? 0 : Convert.ToInt32(dr["GenderId"].ToString()),
							CityName = Convert.ToString(dr["CityName"]),
							CityId = dr["CityId"] == DBNull.Value || dr["CityId"] == null ? 0 : Convert.ToInt32(dr["CityId"].ToString()),
							State = Convert.ToString(dr["StateName"]),
							StateId = dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString()),
							CountryName = Convert.ToString(dr["CountryName"]),
							CountryId = dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString()),
							Pincode = Convert.ToString(dr["Pincode"]),
							DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
							AddressLine1 = Convert.ToString(dr["AddressLine1"]),
							AddressLine2 = Convert.ToString(dr["AddressLine2"]),
							MobileNo1 = Convert.ToString(dr["MobileNo1"]),
							MobileNo2 = Convert.ToString(dr["MobileNo2"]),
							LandlineNo = Convert.ToString(dr["LandlineNo"]),
							FatherName = Convert.ToString(dr["FatherName"]),
							MotherName = Convert.ToString(dr["MotherName"]),
							SubjectList = Convert.ToString(dr["ClassSubjectList"]),
							ClassName = Convert.ToString(dr["ClassMasterName"]),
							ClassId = Convert.ToInt32(dr["ClassMasterId"]),
							IsActive = Convert.ToInt32(dr["IsActive"]),
							HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
							BranchId = Convert.ToInt32(dr["BranchId"]),
							BranchName = Convert.ToString(dr["BranchName"]),
							Section = Convert.ToString(dr["SectionName"]),
							SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
							RollNo = Convert.ToString(dr["RollNo"]),
							AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
							AadharNumber = Convert.ToString(dr["AadharNumber"]),
							BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
							AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
							AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
							CategoryId = Convert.ToInt32(dr["CategoryId"]),
							CategoryName = Convert.ToString(dr["CategoryName"]),
							TransportId = Convert.ToInt32(dr["TransportId"]),
							TransportName = Convert.ToString(dr["TransportName"]),
							TerminalId = Convert.ToInt32(dr["TerminalId"]),
							TerminalName = Convert.ToString(dr["TerminalName"]),
							FatherJobName = Convert.ToString(dr["FatherJobName"]),
							FatherMaxQualificationName = Convert.ToString(dr["FatherMaxQualificationName"]),
							MotherJobName = Convert.ToString(dr["MotherJobName"]),
							MotherMaxQualificationName = Convert.ToString(dr["MotherMaxQualificationName"]),
							AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
							FeeGroupId = dr["FeeGroupId"] == DBNull.Value || dr["FeeGroupId"] == null ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString()),
							FeeGroupName = Convert.ToString(dr["FeeGroup"]),
							FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
							MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
							FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
							ACID = dr["ACID"] == DBNull.Value || dr["ACID"] == null ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
							HouseName = Convert.ToString(dr["HouseName"]),
							ImagePath = Convert.ToString(dr["ImagePath"]),
							StudentType = Convert.ToString(dr["StudentType"]),
							SRNNo = Convert.ToString(dr["SRNNo"]),
							SubCategory = Convert.ToString(dr["SubCategory"]),
							AppDownload = Convert.ToString(dr["AppDownload"]),
							BranchAddress = Convert.ToString(dr["BranchAddress"]),
							BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
							BranchEmail = Convert.ToString(dr["BranchEmail"]),
							AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
							SchoolCode = Convert.ToString(dr["SchoolCode"]),
							BranchLogo = Convert.ToString(dr["BranchLogo"]),
							CurrentBatch = Convert.ToString(dr["CurrentBatch"]),
							CBSERollNo = Convert.ToString(dr["CBSERollNo"]),
							Height = Convert.ToString(dr["Height"]),
							Weight = Convert.ToString(dr["weight"]),
							BloodGroup = Convert.ToString(dr["bloodgroup"]),
							AnyTypeAllergy = Convert.ToString(dr["AnyTypeAllergy"]),
							anyremarks = Convert.ToString(dr["anyremarks"]),
							eyedisease = Convert.ToString(dr["eyedisease"]),
							SufferingAnyDisease = Convert.ToString(dr["SufferingAnyDisease"]),
							anydisability = Convert.ToString(dr["anydisability"])
						});
					}
				}
				// On success the list is never null, though it may be empty.
				return new BusinessLayer.VALRIVEX.BO.ResponseStudent
				{
					responseCode = strRcode,
					responseMessage = strRmessage,
					responseObject = objStudentList
				};
			}
			catch (Exception ex)
			{
				var st = new System.Diagnostics.StackTrace();
				// Same failure shape as the first method: code "0", the exception message and a
				// null list.
				return new BusinessLayer.VALRIVEX.BO.ResponseStudent
				{
					responseCode = "0",
					responseMessage = ex.Message,
					responseObject = null
				};
			}
		}

		/// <summary>
		/// This function Update save student new.
		/// </summary>
		/// <param name="objStudent">The object student.</param>
		/// <returns>A BusinessLayer.VALRIVEX.BO.ResponseStudent.</returns>
		public BusinessLayer.VALRIVEX.BO.ResponseStudent SaveUpdateStudentNew(BusinessLayer.VALRIVEX.BO.Student objStudent)
		{
			// Starts null and is assigned on both the success and the catch path before either
			// return.
			BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = null;
			// The try covers the settings lookup, parsing of the date strings, the database call
			// and the conversion of the returned id.
			try
			{
				// The connection string comes from the same shared application settings used by
				// the list methods.
				System.Collections.Hashtable Setting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
				dal.CommandExecutor objCmd = new dal.CommandExecutor((string)Setting["ConnectionString"], true);
				System.Data.DataSet rDataSet = new System.Data.DataSet();
				string[] aTableNames = { "StudentMaster" };
				dal.SpParameters oSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
				oSpParameters.Add("@ShiftRemarks", System.Data.DbType.String, objStudent.ShiftRemarks, System.Data.ParameterDirection.Input);
				// @StudentId is both input and output. The current id goes in, and whatever value
				// the procedure leaves in the parameter is read back after execution and returned
				// as the only entry in the response list.
				oSpParameters.Add("@StudentId", System.Data.DbType.Int32, objStudent.StudentId, System.Data.ParameterDirection.InputOutput);
				oSpParameters.Add("@StudentName", System.Data.DbType.String, objStudent.StudentName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@EnrollmentNo", System.Data.DbType.String, objStudent.EnrollmentNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FatherName", System.Data.DbType.String, objStudent.FatherName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MotherName", System.Data.DbType.String, objStudent.MotherName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@GenderId", System.Data.DbType.Int32, objStudent.GenderId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CityId", System.Data.DbType.Int32, objStudent.CityId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@AddressLine1", System.Data.DbType.String, objStudent.AddressLine1, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@AddressLine2", System.Data.DbType.String, objStudent.AddressLine2, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Pincode", System.Data.DbType.String, objStudent.Pincode, System.Data.ParameterDirection.Input);
				// Only the two subject lists are replaced with an empty string when null. The
				// other string fields are passed exactly as the object holds them.
				oSpParameters.Add("@SubjectList", System.Data.DbType.String, objStudent.SubjectList == null ? "" : objStudent.SubjectList, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SubjectIdList", System.Data.DbType.String, objStudent.SubjectIdList == null ? "" : objStudent.SubjectIdList, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ClassId", System.Data.DbType.Int32, objStudent.ClassId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SectionId", System.Data.DbType.Int32, objStudent.SectionId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@RollNo", System.Data.DbType.String, objStudent.RollNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MobileNo1", System.Data.DbType.String, objStudent.MobileNo1, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MobileNo2", System.Data.DbType.String, objStudent.MobileNo2, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@LandlineNo", System.Data.DbType.String, objStudent.LandlineNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@AdmissionNo", System.Data.DbType.String, objStudent.AdmissionNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CategoryId", System.Data.DbType.Int32, objStudent.CategoryId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@BankAccountNo", System.Data.DbType.String, objStudent.BankAccountNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@TransportId", System.Data.DbType.Int32, objStudent.TransportId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@TerminalId", System.Data.DbType.Int32, objStudent.TerminalId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FatherJob", System.Data.DbType.String, objStudent.FatherJobName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FatherMaxQualification", System.Data.DbType.String, objStudent.FatherMaxQualificationName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MotherJob", System.Data.DbType.String, objStudent.MotherJobName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MotherMaxQualification", System.Data.DbType.String, objStudent.MotherMaxQualificationName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@AadharNumber", System.Data.DbType.String, objStudent.AadharNumber, System.Data.ParameterDirection.Input);
				// These four parameters are always sent as database nulls, whatever the student
				// object contains.
				oSpParameters.Add("@RegistrationType", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@StudentType", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@InsertedType", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@StudentStatus", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Location", System.Data.DbType.String, objStudent.Location, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@StudentImageNumber", System.Data.DbType.String, objStudent.StudentImageNumber, System.Data.ParameterDirection.Input);
				// CurrentSchool goes through GetStringOrDbNull before binding, as
				// FeeRegisterPageId and BusNo2 do further down.
				oSpParameters.Add("@CurrentSchool", System.Data.DbType.String, GetStringOrDbNull(objStudent.CurrentSchool), System.Data.ParameterDirection.Input);
				// All four dates follow one rule. A null or empty string sends a database null;
				// otherwise the text must be exactly a two-digit day, two-digit month and
				// four-digit year joined by hyphens. For example, "07-03-2010" is sent as
				// "2010-03-07". Text such as "7-3-2010" or "2010-03-07" makes ParseExact throw, so
				// the save goes to the catch before the procedure is ever called.
				if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
				{
					// InvariantCulture keeps the parse independent of the server's regional
					// settings.
					DateTime parsedDate = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					// The date is sent as year-first text typed String, not as a DbType.Date
					// value.
					oSpParameters.Add("@AdmissionDate", System.Data.DbType.String, parsedDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
				}
				else
				{
					oSpParameters.Add("@AdmissionDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				}
				// Same dd-MM-yyyy to yyyy-MM-dd conversion as AdmissionDate, with a database null
				// for empty input.
				if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
				{
					DateTime parsedDate = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					oSpParameters.Add("@AnniversaryDate", System.Data.DbType.String, parsedDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
				}
				else
				{
					oSpParameters.Add("@AnniversaryDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				}
				// DOB uses the same conversion; it matches the format
				// GETStudentListWithFilterWithStudenttype produces for DOB.
				if (!string.IsNullOrEmpty(objStudent.DOB))
				{
					DateTime parsedDate = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					oSpParameters.Add("@DOB", System.Data.DbType.String, parsedDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
				}
				else
				{
					oSpParameters.Add("@DOB", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				}
				// AWDate follows the same rule, though neither list method in this class reads it
				// back.
				if (!string.IsNullOrEmpty(objStudent.AWDate))
				{
					DateTime parsedDate = DateTime.ParseExact(objStudent.AWDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					oSpParameters.Add("@AWDate", System.Data.DbType.String, parsedDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
				}
				else
				{
					oSpParameters.Add("@AWDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
				}

				oSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SchoolId", System.Data.DbType.Int32, objStudent.SchoolId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@HaveStudy", System.Data.DbType.Int32, objStudent.HaveStudy, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@InsertedUserID", System.Data.DbType.Int32, objStudent.InsertedUserID, System.Data.ParameterDirection.Input);
				// The IP address comes from CommonMethods.GetIPAddress at save time, not from the
				// student object.
				oSpParameters.Add("@IPAddess", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
				oSpParameters.Add("@AdmissionStatus", System.Data.DbType.String, objStudent.AdmissionStatus, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FeeGroupId", System.Data.DbType.String, objStudent.FeeGroupId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FatherAadharNo", System.Data.DbType.String, objStudent.FatherAadharNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MotherAadharNo", System.Data.DbType.String, objStudent.MotherAadharNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FamilyIdNo", System.Data.DbType.String, objStudent.FamilyIdNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ACID", System.Data.DbType.Int32, objStudent.ACID, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@HouseName", System.Data.DbType.String, objStudent.HouseName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SubCategory", System.Data.DbType.String, objStudent.SubCategory, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SRNNo", System.Data.DbType.String, objStudent.SRNNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ImagePath", System.Data.DbType.String, objStudent.ImagePath, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@UseTransport", System.Data.DbType.String, objStudent.UseTransport, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@UseCafeteria", System.Data.DbType.String, objStudent.UseCafeteria, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@BusNo", System.Data.DbType.String, objStudent.BusNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SiblingName", System.Data.DbType.String, objStudent.SiblingName, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SiblingClass", System.Data.DbType.String, objStudent.SiblingClass, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FatherImage", System.Data.DbType.String, objStudent.FatherImage, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@MotherImage", System.Data.DbType.String, objStudent.MotherImage, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@GuardianImage1", System.Data.DbType.String, objStudent.GuardianImage1, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@GuardianImage2", System.Data.DbType.String, objStudent.GuardianImage2, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@EmailId", System.Data.DbType.String, objStudent.EmailId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@AnnualIncome", System.Data.DbType.String, objStudent.AnnualIncome, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@HostelNo", System.Data.DbType.String, objStudent.HostelNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@RegistrationNoix", System.Data.DbType.String, objStudent.RegistrationNoix, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@RegistrationNox", System.Data.DbType.String, objStudent.RegistrationNox, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Remarks", System.Data.DbType.String, objStudent.Remarks, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CBSERollNoX", System.Data.DbType.String, objStudent.CBSERollNoX, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CBSERollNoXII", System.Data.DbType.String, objStudent.CBSERollNoXII, System.Data.ParameterDirection.Input);
				// PermanentEducationNum is bound as a 64-bit integer.
				oSpParameters.Add("@PermanentEducationNum", System.Data.DbType.Int64, objStudent.PermanentEducationNum, System.Data.ParameterDirection.Input);
				// The document check flags and the following three flags are each sent as Boolean
				// values.
				oSpParameters.Add("@CheckBirthCertificate", System.Data.DbType.Boolean, objStudent.CheckBirthCertificate, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckFamilyId", System.Data.DbType.Boolean, objStudent.CheckFamilyId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckTC", System.Data.DbType.Boolean, objStudent.CheckTC, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckStudentImage", System.Data.DbType.Boolean, objStudent.CheckStudentImage, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckResult", System.Data.DbType.Boolean, objStudent.CheckResult, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckAadharCard", System.Data.DbType.Boolean, objStudent.CheckAadharCard, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckPENNo", System.Data.DbType.Boolean, objStudent.CheckPENNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@CheckSRNNo", System.Data.DbType.Boolean, objStudent.CheckSRNNo, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ChildWithSpecialNeed", System.Data.DbType.Boolean, objStudent.ChildWithSpecialNeed, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@BplHolder", System.Data.DbType.Boolean, objStudent.BplHolder, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Minority", System.Data.DbType.Boolean, objStudent.Minority, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Relegion", System.Data.DbType.String, objStudent.Relegion, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Achivement", System.Data.DbType.String, objStudent.Achivement, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FeeId", System.Data.DbType.Int32, objStudent.FeeId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@Amount", System.Data.DbType.Int32, objStudent.Amount, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@ApaarId", System.Data.DbType.String, objStudent.ApaarId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@SquadronId", System.Data.DbType.Int32, objStudent.SquadronId, System.Data.ParameterDirection.Input);
				oSpParameters.Add("@FeeRegPageId", System.Data.DbType.Int32, GetStringOrDbNull(objStudent.FeeRegisterPageId), System.Data.ParameterDirection.Input);
				oSpParameters.Add("@BusNo2", System.Data.DbType.String, GetStringOrDbNull(objStudent.BusNo2), System.Data.ParameterDirection.Input);

				// Same output pair as the list methods; the @StudentId output declared above is
				// read together with these.
				oSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
				oSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

				// ExecuteDBQuery is used because the save needs only the output parameters, not a
				// result set. All three outputs must be read after this call.
				objCmd.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SP_AddUpdateStudentNew-16-Sep-2024", oSpParameters);
				string strRcode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
				string strRmessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
				// Reading @StudentId before execution would return only the value passed in; after
				// execution it holds what the procedure left there.
				string strStudentId = Convert.ToString(oSpParameters.GetOutputParamValue("@StudentId"));
				List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
				// Convert.ToInt32 throws if the returned id text does not parse as an integer.
				// Because this happens after the procedure has run, the catch then reports code
				// "0" even though the database call itself completed.
				objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
				{
					StudentId = Convert.ToInt32(strStudentId)
				});
				// The response carries the procedure's own code and message. This method does not
				// inspect Rcode, so a failure reported by the procedure still returns a one-item
				// list holding the id read back.
				objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
				objResponse.responseCode = strRcode;
				objResponse.responseMessage = strRmessage;
				objResponse.responseObject = objStudentList;
			}
			catch (Exception ex)
			{
				// Failures from the settings lookup, date parsing, the database call or the id
				// conversion all end here: code "0", the exception message and a null list,
				// returned at once.
				objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
				objResponse.responseObject = null;
				return objResponse;
			}
			// Reached only on the success path, with objResponse already filled in.
			return objResponse;
		}
	}
}
