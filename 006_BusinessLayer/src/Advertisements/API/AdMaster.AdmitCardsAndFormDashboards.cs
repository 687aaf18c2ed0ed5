/*
 * Turns requests from school and online-application screens into ResponseClass results by running
 * SQL Server stored procedures through CommandExecutor and mapping the returned tables onto
 * business objects: certificate data, subject-wise admit cards, admin and staff application
 * dashboards, class-group and staff lookups, and saving staff assignments of forms; one method
 * instead sends a registration text message over HTTP. Each database method reads the connection
 * string from the application-wide "Setting" hashtable, adds its inputs plus @Rcode and @Rmessage
 * output parameters, executes, then copies those outputs into responseCode and responseMessage.
 * Exceptions raised inside each method's try block become responseCode "0" carrying the exception
 * message. Methods share no state apart from that application setting.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {
		#region Student Certificates

		/// <summary>
		/// Returns one certificate record per row of the procedure's first table, filtered by
		/// branch, class, section and student. Text columns go through Convert.ToString, so a NULL
		/// becomes an empty string, while BranchId and StudentId go through Convert.ToInt32, which
		/// throws on DBNull and sends the whole call to the catch block with code "0". When the
		/// procedure returns no rows the response carries an empty list, not null.
		/// </summary>
		public ResponseClass<StudentListForCertificates> GetStudentListForCertificates(StudentListForCertificatesBO obj)
		{
			ResponseClass<StudentListForCertificates> objResponse = new ResponseClass<StudentListForCertificates>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				// The cast chain needs Application["Setting"] to be a Hashtable holding a string
				// "ConnectionString"; if it is absent the resulting exception is caught below like
				// any database failure.
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet dataSetEduOne = new DataSet();
				// Names are applied to the returned tables in order, so the rows read below are
				// the first table, named "Columns List" here.
				string[] tablenames = { "Columns List" };
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
				spEduOne.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
				spEduOne.Add("@SectionId", DbType.Int32, obj.SectionId, ParameterDirection.Input);
				spEduOne.Add("@StudentId", DbType.Int32, obj.StudentId, ParameterDirection.Input);
				// @Rcode and @Rmessage are outputs written by the procedure; the initial 0 and
				// empty string only give the parameters a type and a starting value.
				spEduOne.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				ctlEduOne.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentListForCertificates]", dataSetEduOne, tablenames, spEduOne);
				// Convert.ToString maps a null output value to an empty string, so rCode and
				// rMessage are never null.
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				objResponse.responseMessage = rMessage;
				objResponse.responseCode = rCode;
				List<StudentListForCertificates> objStudentListList = new List<StudentListForCertificates>();
				// Indexing Tables[0] requires the procedure to return at least one table; if it
				// returns none the index throws and the catch path reports code "0".
				if (dataSetEduOne != null && dataSetEduOne.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in dataSetEduOne.Tables[0].Rows)
					{
						objStudentListList.Add(new StudentListForCertificates
						{
							BranchId = Convert.ToInt32(dr["BranchId"]),
							BranchLogo = Convert.ToString(dr["BranchLogo"]),
							BranchName = Convert.ToString(dr["BranchName"]),
							BranchAddress1 = Convert.ToString(dr["BranchAddress1"]),
							BranchAddress2 = Convert.ToString(dr["BranchAddress2"]),
							BranchPhoneNo1 = Convert.ToString(dr["BranchPhoneNo1"]),
							BranchPhoneNo2 = Convert.ToString(dr["BranchPhoneNo2"]),
							BranchEmail = Convert.ToString(dr["BranchEmail"]),
							AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
							SchoolCode = Convert.ToString(dr["SchoolCode"]),
							Session = Convert.ToString(dr["Session"]),
							Date = Convert.ToString(dr["Date"]),
							StudentId = Convert.ToInt32(dr["StudentId"]),
							StudentName = Convert.ToString(dr["StudentName"]),
							DOB = Convert.ToString(dr["DOB"]),
							FatherName = Convert.ToString(dr["FatherName"]),
							MotherName = Convert.ToString(dr["MotherName"]),
							Class = Convert.ToString(dr["Class"]),
							Section = Convert.ToString(dr["Section"]),
							MobileNo1 = Convert.ToString(dr["MobileNo1"]),
							MobileNo2 = Convert.ToString(dr["MobileNo2"]),
							AddressLine1 = Convert.ToString(dr["AddressLine1"]),
							AddressLine2 = Convert.ToString(dr["AddressLine2"]),
							AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
							AadharNumber = Convert.ToString(dr["AadharNumber"]),
							RollNo = Convert.ToString(dr["RollNo"]),
							CBSERollNo = Convert.ToString(dr["CBSERollNo"]),
							CBSERollNoX = Convert.ToString(dr["CBSERollNoX"]),
							CBSERollNoXII = Convert.ToString(dr["CBSERollNoXII"]),
							PermanentEducationNum = Convert.ToString(dr["PermanentEducationNum"]),
							ApaarId = Convert.ToString(dr["ApaarId"]),
							StudentImage = GetString(dr, "StudentImage"),
						});
					}
				}
				// These repeat the values already set above, so code and message reflect the
				// procedure's outputs whether or not rows were found.
				objResponse.responseCode = rCode;
				objResponse.responseMessage = rMessage;
				// recordCount stays 0 whatever the row count; the number of records is the length
				// of responseObject.
				objResponse.recordCount = 0;
				objResponse.responseObject = objStudentListList;
			}
			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				// Only code and message are set on failure; whatever responseObject held before
				// the exception is left as it was.
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
			}
			return objResponse;
		}

		#endregion

		/// <summary>
		/// Builds one admit card per student row of the first table and attaches that student's
		/// exam schedule from the second table. For each student the method scans every schedule
		/// row and keeps those whose StudentId matches, so work grows as students times schedule
		/// rows: 3 students and 15 schedule rows make 45 comparisons, and a student with 5 matching
		/// rows gets a 5-entry subject list.
		/// </summary>
		public ResponseClass<PrintSubjectwiseAdmitBO> GetPrintSubjectwiseAdmitCard(PrintSubjectwiseAdmitBO objPrintAdmitBO)
		{
			ResponseClass<PrintSubjectwiseAdmitBO> objResponse = new ResponseClass<PrintSubjectwiseAdmitBO>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet dataSetEduOne = new DataSet();
				// The procedure is expected to return student details first and the subject date
				// schedule second; the code relies on this order through Tables[0] and Tables[1].
				string[] tablenames = { "StudentDetailsLists", "SubjectDateLists" };
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@BranchId", DbType.Int32, objPrintAdmitBO.BranchId, ParameterDirection.Input);
				spEduOne.Add("@ClassId", DbType.Int32, objPrintAdmitBO.ClassId, ParameterDirection.Input);
				// Several students are passed as one string; how it is split is decided inside the
				// procedure.
				spEduOne.Add("@StudentIds", DbType.String, objPrintAdmitBO.StudentIds, ParameterDirection.Input);
				spEduOne.Add("@SectionId", DbType.Int32, objPrintAdmitBO.SectionId, ParameterDirection.Input);
				spEduOne.Add("@ExamId", DbType.Int32, objPrintAdmitBO.ExamId, ParameterDirection.Input);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				// Unlike the other methods here, @Rcode is declared as Int32 for this procedure.
				spEduOne.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
				ctlEduOne.ExecuteDataSet(CommandType.StoredProcedure, "dbo.PrintStudentSubjectwiseAdmitCard", dataSetEduOne, tablenames, spEduOne);
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				objResponse.responseMessage = rMessage;
				objResponse.responseCode = rCode;
				List<PrintSubjectwiseAdmitBO> objStudentDetailsList = new List<PrintSubjectwiseAdmitBO>();
				List<StudentDetailsLists> objSubjectDetailsList = new List<StudentDetailsLists>();
				// If the procedure returns no tables, neither branch runs and the response keeps
				// the procedure's code and message with responseObject never assigned.
				if (dataSetEduOne.Tables.Count > 0)
				{
					if (dataSetEduOne.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in dataSetEduOne.Tables[0].Rows)
						{
							// A new list per student keeps each admit card's subjects separate;
							// reusing one list would give every card the combined schedule of all
							// students.
							objSubjectDetailsList = new List<StudentDetailsLists>();
							// Tables[1] is read only when there are student rows; if the procedure
							// returned a single table this index throws and the call ends in the
							// catch block.
							if (dataSetEduOne.Tables[1].Rows.Count > 0)
							{
								foreach (DataRow dr2 in dataSetEduOne.Tables[1].Rows)
								{
									// Both sides are converted to int before comparing, so a NULL
									// StudentId in either table throws rather than failing to
									// match.
									if (Convert.ToInt32(dr["StudentId"]) == Convert.ToInt32(dr2["StudentId"]))
									{
										objSubjectDetailsList.Add(new StudentDetailsLists
										{
											StudentId = Convert.ToInt32(dr2["StudentId"]),
											Subject = Convert.ToString(dr2["SubjectName"]),
											SubjectCode = Convert.ToString(dr2["SubjectCode"]),
											ExamDate = Convert.ToString(dr2["ExamDate"]),
											ExamDay = Convert.ToString(dr2["ExamDay"]),
											StartTime = Convert.ToString(dr2["StartTime"]),
											EndTime = Convert.ToString(dr2["EndTime"]),
										});
									}
								}
							}
							// BranchName is filled from the DisplayBranchName column, and RollNo,
							// BranchId and StudentId use Convert.ToInt32, so a NULL in any of them
							// aborts the whole batch, not just that student.
							objStudentDetailsList.Add(new PrintSubjectwiseAdmitBO
							{
								EmailId = Convert.ToString(dr["EmailId"]),
								MobileNo1 = Convert.ToString(dr["MobileNo1"]),
								AddressLine1 = Convert.ToString(dr["AddressLine1"]),
								StudentName = Convert.ToString(dr["StudentName"]),
								FatherName = Convert.ToString(dr["FatherName"]),
								MotherName = Convert.ToString(dr["MotherName"]),
								DOB = Convert.ToString(dr["DOB"]),
								AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
								ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
								SectionName = Convert.ToString(dr["SectionName"]),
								BranchId = Convert.ToInt32(dr["BranchId"]),
								ExaminationName = Convert.ToString(dr["ExaminationName"]),
								ExaminationCenter = Convert.ToString(dr["ExaminationCenter"]),
								ExamTime = Convert.ToString(dr["ExamTime"]),
								ImagePath = Convert.ToString(dr["ImagePath"]),
								RollNo = Convert.ToInt32(dr["RollNo"]),
								BranchLogo = Convert.ToString(dr["BranchLogo"]),
								BranchName = Convert.ToString(dr["DisplayBranchName"]),
								TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
								Session = Convert.ToString(dr["Session"]),
								WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
								AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
								StudentId = Convert.ToInt32(dr["StudentId"]),
								StudentDetailsList = objSubjectDetailsList,
							});
						}
						objResponse.responseCode = rCode;
						// recordCount is the number of student rows, which equals the number of
						// admit cards returned.
						objResponse.recordCount = dataSetEduOne.Tables[0].Rows.Count;
						objResponse.responseObject = objStudentDetailsList;
						objResponse.responseMessage = rMessage;

					}
					else
					{
						// With an empty student table, the procedure's own code and message are
						// replaced by code "0" and a fixed "No Record Found!!!" message, and
						// responseObject is set to null.
						objResponse.responseObject = null;
						objResponse.responseCode = "0";
						objResponse.recordCount = 0;
						objResponse.responseMessage = "No Record Found!!!";
					}
				}
			}
			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
			}

			return objResponse;
		}

		/// <summary>
		/// Composes a registration message containing the class name, sends it by requesting a
		/// gateway URL through SendSMS.sendMessage3, and judges success only from the text the
		/// gateway returns. No database is involved. A null ClassName or MobileNo makes ToString
		/// throw, which is caught and reported as code "0".
		/// </summary>
		public ResponseClass<SentSMSBO> SendStudentRegistrationSMS(SentSMSBO obj)
		{
			ResponseClass<SentSMSBO> response = new ResponseClass<SentSMSBO>();
			try
			{
				string ClassName = obj.ClassName.ToString();
				string Mobileno = obj.MobileNo.ToString();

				string sms = "Dear Student, Congratulations!!! You are registered in (" + ClassName + ") with Northfield College. Your admission will be confirmed after clearing semester fee. Welcome to the Northfield College!!! NFCOLG";
				// The message contains spaces, parentheses and exclamation marks, so it is
				// URL-encoded before going into the query string; the mobile number is appended
				// without encoding.
				string writesms = HttpUtility.UrlEncode(sms);
				string myurl = "http://sms.provider.example/api/v2/SendSMS?SenderId=NFCOLG&DataCoding=0&Message=" + writesms + "&MobileNumbers=" + Mobileno + "&ApiKey=YOUR_API_KEY&ClientId=YOUR_CLIENT_ID";
				
				var respnse = new SendSMS().sendMessage3(myurl);
				// The check lowercases the reply and looks for "success" anywhere in it, so
				// "Success" and "SUCCESS" both count as sent.
				if (respnse.ToLower().Contains("success"))
				{
					response.responseMessage = "Sent SMS Successfully";
					response.responseCode = "1";
				}
				else
				{
					// Any other reply is passed back verbatim as the message so the caller can see
					// what the gateway said.
					response.responseMessage = respnse;
					response.responseCode = "0";
				}
				// There is no payload on either branch; only code and message matter to the
				// caller.
				response.responseObject = null;
			}
			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				response.responseCode = "0";
				response.responseMessage = ex.Message;
			}

			return response;
		}

		#region Online Form
		public ResponseClass<AdminApplicationsDashboard> GetAdminApplicationsDashboard(AdminApplicationsDashboard obj)
		{
			ResponseClass<AdminApplicationsDashboard> objResponse = new ResponseClass<AdminApplicationsDashboard>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet dataSetEduOne = new DataSet();
				string[] tablenames = { "Dashboard", "Detail" };
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@FilterType", DbType.String, obj.Action, ParameterDirection.Input);
				spEduOne.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
				spEduOne.Add("@ClassGroupId", DbType.Int32, obj.ClassGroupId, ParameterDirection.Input);
				spEduOne.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				ctlEduOne.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[sp_AdminDashboardApplicationForm]", dataSetEduOne, tablenames, spEduOne);
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				List<AdminApplicationsDashboard> lst = new List<AdminApplicationsDashboard>();
				List<ApplicationDetails> lstAppDetails = new List<ApplicationDetails>();
				if (dataSetEduOne != null)
				{
					// Tables[1] is touched before Tables[0], so a procedure that returns fewer
					// than two tables throws here and the catch path builds a fresh failure
					// response.
					if (dataSetEduOne.Tables[1].Rows.Count > 0)
					{
						foreach (DataRow dr in dataSetEduOne.Tables[1].Rows)
						{
							// Detail columns are not guarded against NULL: string fields become
							// empty strings, but a NULL UserId or IsRegistrationMsgSent makes
							// Convert.ToInt32 throw and fails the whole request.
							lstAppDetails.Add(new ApplicationDetails
							{
								UserId = Convert.ToInt32(dr["UserId"]),
								ApplicationNo = Convert.ToString(dr["ApplicationNo"]),
								StudentName = Convert.ToString(dr["StudentName"]),
								ContactNo = Convert.ToString(dr["ContactNo"]),
								DOB = Convert.ToString(dr["DOB"]),
								StaffName = Convert.ToString(dr["StaffName"]),
								ApplicationFormSubmitDate = Convert.ToString(dr["ApplicationFormSubmittedDate"]),
								StaffStatus = Convert.ToString(dr["StaffVerificationStatus"]),
								StaffRemarks = Convert.ToString(dr["StaffRemarks"]),
								StaffVerifiedDate = Convert.ToString(dr["StaffVerifiedOn"]),
								AdminStatus = Convert.ToString(dr["AdminApprovalStatus"]),
								AdminRemarks = Convert.ToString(dr["AdminRemarks"]),
								AdminApprovalDate = Convert.ToString(dr["AdminApprovedOn"]),
								RegistrationFormSubmitDate = Convert.ToString(dr["RegistrationFormSubmittedDate"]),
								RegistrationMessageStatus = Convert.ToString(dr["RegistrationMessageStatus"]),
								IsRegistrationMsgSent = Convert.ToInt32(dr["IsRegistrationMsgSent"]),
							});
						}
					}
					// Each counter is checked against DBNull and replaced by 0 first, because
					// Convert.ToInt32 throws on DBNull; a NULL TotalSubmitted thus shows as
					// TotalApplication 0.
					if (dataSetEduOne.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in dataSetEduOne.Tables[0].Rows)
						{
							lst.Add(new AdminApplicationsDashboard
							{
								TotalApplication = Convert.ToInt32(dr["TotalSubmitted"] == DBNull.Value ? 0 : dr["TotalSubmitted"]),
								TodayApplication = Convert.ToInt32(dr["TodaySubmitted"] == DBNull.Value ? 0 : dr["TodaySubmitted"]),
								AssignedToStaff = Convert.ToInt32(dr["AssignedToStaff"] == DBNull.Value ? 0 : dr["AssignedToStaff"]),
								NotAssignedToStaff = Convert.ToInt32(dr["NotAssignedToStaff"] == DBNull.Value ? 0 : dr["NotAssignedToStaff"]),
								TotalStaffApproved = Convert.ToInt32(dr["StaffApproved"] == DBNull.Value ? 0 : dr["StaffApproved"]),
								TotalStaffDisapproved = Convert.ToInt32(dr["StaffRejected"] == DBNull.Value ? 0 : dr["StaffRejected"]),
								TotalStaffOnHold = Convert.ToInt32(dr["StaffOnHold"] == DBNull.Value ? 0 : dr["StaffOnHold"]),
								TotalStaffPending = Convert.ToInt32(dr["StaffPending"] == DBNull.Value ? 0 : dr["StaffPending"]),
								TotalAdminApproved = Convert.ToInt32(dr["AdminApproved"] == DBNull.Value ? 0 : dr["AdminApproved"]),
								TotalRegistered = Convert.ToInt32(dr["TotalRegistered"] == DBNull.Value ? 0 : dr["TotalRegistered"]),
								admindashboarddetail = lstAppDetails
							});
						}
					}
				}
				objResponse.responseCode = rCode;
				objResponse.responseMessage = rMessage;
				// Counts detail rows, so with one counter row and 25 applications recordCount is
				// 25.
				objResponse.recordCount = dataSetEduOne.Tables[1].Rows.Count;
				objResponse.responseObject = lst;
				return objResponse;
			}

			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				// A new response object is created on failure, discarding any code or message
				// already written, so the caller sees only "0", the exception text and a null
				// payload.
				objResponse = new ResponseClass<AdminApplicationsDashboard>();
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
				objResponse.responseObject = null;
				return objResponse;
			}
		}


		public ResponseClass<AdminApplicationsDashboard> GetStaffApplicationsDashboard(AdminApplicationsDashboard obj)
		{
			ResponseClass<AdminApplicationsDashboard> objResponse = new ResponseClass<AdminApplicationsDashboard>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet dataSetEduOne = new DataSet();
				string[] tablenames = { "Dashboard", "Detail" };
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@FilterType", DbType.String, obj.Action, ParameterDirection.Input);
				spEduOne.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
				spEduOne.Add("@ClassGroupId", DbType.Int32, obj.ClassGroupId, ParameterDirection.Input);
				spEduOne.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
				spEduOne.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				ctlEduOne.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[sp_StaffDashboardApplicationForm]", dataSetEduOne, tablenames, spEduOne);
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				List<AdminApplicationsDashboard> lst = new List<AdminApplicationsDashboard>();
				List<ApplicationDetails> lstAppDetails = new List<ApplicationDetails>();
				if (dataSetEduOne != null)
				{
					// As in the admin dashboard, the details are built before the counters so the
					// same list can be attached to each counter row, and a missing second table
					// throws here.
					if (dataSetEduOne.Tables[1].Rows.Count > 0)
					{
						foreach (DataRow dr in dataSetEduOne.Tables[1].Rows)
						{
							// Only UserId goes through Convert.ToInt32, so it is the one detail
							// column whose NULL would fail the call.
							lstAppDetails.Add(new ApplicationDetails
							{
								UserId = Convert.ToInt32(dr["UserId"]),
								ApplicationNo = Convert.ToString(dr["ApplicationNo"]),
								StudentName = Convert.ToString(dr["StudentName"]),
								ContactNo = Convert.ToString(dr["ContactNo"]),
								DOB = Convert.ToString(dr["DOB"]),
								StaffName = Convert.ToString(dr["StaffName"]),
								StaffStatus = Convert.ToString(dr["StaffVerificationStatus"]),
								StaffRemarks = Convert.ToString(dr["StaffRemarks"]),
								StaffVerifiedDate = Convert.ToString(dr["StaffVerifiedOn"]),
							});
						}
					}
					if (dataSetEduOne.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in dataSetEduOne.Tables[0].Rows)
						{
							// Every counter uses the same DBNull-to-0 guard, so a NULL count reads
							// as 0 instead of throwing.
							lst.Add(new AdminApplicationsDashboard
							{
								TotalApplication = Convert.ToInt32(dr["TotalSubmitted"] == DBNull.Value ? 0 : dr["TotalSubmitted"]),
								TodayApplication = Convert.ToInt32(dr["TodaySubmitted"] == DBNull.Value ? 0 : dr["TodaySubmitted"]),
								TotalStaffApproved = Convert.ToInt32(dr["StaffApproved"] == DBNull.Value ? 0 : dr["StaffApproved"]),
								TotalStaffDisapproved = Convert.ToInt32(dr["StaffRejected"] == DBNull.Value ? 0 : dr["StaffRejected"]),
								TotalStaffOnHold = Convert.ToInt32(dr["StaffOnHold"] == DBNull.Value ? 0 : dr["StaffOnHold"]),
								TotalStaffPending = Convert.ToInt32(dr["StaffPending"] == DBNull.Value ? 0 : dr["StaffPending"]),
								admindashboarddetail = lstAppDetails
							});
						}
					}
				}
				objResponse.responseCode = rCode;
				objResponse.responseMessage = rMessage;
				// recordCount again reflects detail rows, matching the admin dashboard's
				// convention.
				objResponse.recordCount = dataSetEduOne.Tables[1].Rows.Count;
				objResponse.responseObject = lst;
				return objResponse;
			}

			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				// The failure response is rebuilt from scratch, so partial values set inside the
				// try block never reach the caller.
				objResponse = new ResponseClass<AdminApplicationsDashboard>();
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
				objResponse.responseObject = null;
				return objResponse;
			}
		}

		/// <summary>
		/// Lists the class groups of one branch for the online-form filters, taking GroupId from
		/// the ClassGroupId column. An empty result gives an empty list with recordCount 0.
		/// </summary>
		public ResponseClass<OnlineFormGroup> GetOnlineApplicationsGroups(OnlineFormGroup obj)
		{
			ResponseClass<OnlineFormGroup> objResponse = new ResponseClass<OnlineFormGroup>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet dataSetEduOne = new DataSet();
				string[] tablenames = { "Detail" };
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
				spEduOne.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				ctlEduOne.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[sp_ClassGroups]", dataSetEduOne, tablenames, spEduOne);
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				List<OnlineFormGroup> lst = new List<OnlineFormGroup>();
				// The null check on the data set cannot skip the Tables[0] access when no table
				// came back; that case throws and ends in the catch block.
				if (dataSetEduOne != null && dataSetEduOne.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in dataSetEduOne.Tables[0].Rows)
					{
						lst.Add(new OnlineFormGroup
						{
							GroupId = Convert.ToInt32(dr["ClassGroupId"]),
							GroupName = Convert.ToString(dr["GroupName"]),
						});
					}
				}
				objResponse.responseCode = rCode;
				objResponse.responseMessage = rMessage;
				// Here recordCount equals the number of entries in the returned list.
				objResponse.recordCount = dataSetEduOne.Tables[0].Rows.Count;
				objResponse.responseObject = lst;
				return objResponse;
			}

			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
				objResponse.responseObject = null;
				return objResponse;
			}
		}

		/// <summary>
		/// Lists the staff of one branch who can be assigned applications for verification, taking
		/// StaffId from the StaffMasterId column. The shape matches the class-group lookup: one
		/// table, an empty list when no rows, recordCount equal to the row count.
		/// </summary>
		public ResponseClass<OnlineFormStaff> GetOnlineApplicationsStaff(OnlineFormStaff obj)
		{
			ResponseClass<OnlineFormStaff> objResponse = new ResponseClass<OnlineFormStaff>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				DataSet dataSetEduOne = new DataSet();
				string[] tablenames = { "Detail" };
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
				spEduOne.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				ctlEduOne.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[sp_StaffForVerification]", dataSetEduOne, tablenames, spEduOne);
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				List<OnlineFormStaff> lst = new List<OnlineFormStaff>();
				if (dataSetEduOne != null && dataSetEduOne.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in dataSetEduOne.Tables[0].Rows)
					{
						lst.Add(new OnlineFormStaff
						{
							StaffId = Convert.ToInt32(dr["StaffMasterId"]),
							StaffName = Convert.ToString(dr["StaffName"]),
						});
					}
				}
				objResponse.responseCode = rCode;
				objResponse.responseMessage = rMessage;
				// recordCount matches the list length, since every row becomes exactly one entry.
				objResponse.recordCount = dataSetEduOne.Tables[0].Rows.Count;
				objResponse.responseObject = lst;
				return objResponse;
			}

			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
				objResponse.responseObject = null;
				return objResponse;
			}
		}

		public ResponseClass<AssignOnlineFormToStaff> SaveAssignedOnlineFormOfStaff(AssignOnlineFormToStaff obj)
		{
			ResponseClass<AssignOnlineFormToStaff> objResponse = new ResponseClass<AssignOnlineFormToStaff>();
			try
			{
				Hashtable htEduOne = new Hashtable();
				CommandExecutor ctlEduOne = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
				SpParameters spEduOne = new SpParameters(RdbmsType.SqlServer);
				spEduOne.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
				spEduOne.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
				// All selected applications travel as one string parameter; its separator and
				// parsing are left to the procedure.
				spEduOne.Add("@UserIds", DbType.String, obj.UserIds, ParameterDirection.Input);
				spEduOne.Add("@CreatedBy", DbType.String, obj.CreatedBy, ParameterDirection.Input);
				// The IP address is taken by CommonMethods.GetIPAddress at the moment of saving,
				// not supplied by the caller.
				spEduOne.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
				spEduOne.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spEduOne.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				// No tables are requested here, unlike the lookup methods, because the procedure
				// only writes data and reports through its output parameters.
				ctlEduOne.ExecuteDBQuery(CommandType.StoredProcedure, "[OnlineForm].[SaveStaffAssignedForm]", spEduOne);
				string rCode = Convert.ToString(spEduOne.GetOutputParamValue("@Rcode"));
				string rMessage = Convert.ToString(spEduOne.GetOutputParamValue("@Rmessage"));
				objResponse.responseMessage = rMessage;
				objResponse.responseCode = rCode;
				objResponse.recordCount = 0;
				// On the normal path the payload is an empty list rather than null, so callers can
				// iterate it without a null check.
				objResponse.responseObject = new List<AssignOnlineFormToStaff>();
			}
			catch (Exception ex)
			{
				StackTrace st = new StackTrace();
				// If the exception occurs before the payload is set, responseObject keeps whatever
				// value the new ResponseClass started with.
				objResponse.responseCode = "0";
				objResponse.responseMessage = ex.Message;
			}
			return objResponse;
		}
		#endregion
	}


}
