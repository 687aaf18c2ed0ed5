/*
 * Data carriers for test marks and subject attendance. TestMarksBO gathers the class, section and
 * subject filters, audit values such as PageName, IpAddress and CreatedBy, and lists of students,
 * subjects, marks and attendance. ResponseTestMarksBO wraps several TestMarksBO objects with a
 * code, a message and a record count. The same fact often has a different type from class to
 * class: SubjectId is an int in TestMarksBO and SubjectList but a string in TestMarksStudentList,
 * AttendanceDetails and AttendanceEntryList, so copying between them needs a conversion.
 */
namespace BusinessLayer.RALVINEX.BO
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	/// <summary>
	/// Every list member is null until assigned; StudentIdList2 is declared with the temperature
	/// objects in this namespace.
	/// </summary>
	public class TestMarksBO
	{
		public List<SubResultAnalysis> SubResultAnalysis { get; set; }
		public int SubjectId { get; set; }
		public List<StudentIdList2> StudentIdList2 { get; set; }
		public int BranchId { get; set; }
		public int ClassId { get; set; }
		public int SectionId { get; set; }
		public string PageName { get; set; }
		public string IpAddress { get; set; }
		public string CreatedBy { get; set; }
		public string ComposeSMSOption { get; set; }
		public string SentType { get; set; }
		public string OrderBy { get; set; }
		/// <summary>
		/// IsDisplayOnApp is an int here but a string on TestMarksStudentList and
		/// AttendanceEntryList, so moving it between them needs a conversion.
		/// </summary>
		public int IsDisplayOnApp { get; set; }
		public string Subject { get; set; }
		public string TestType { get; set; }
		/// <summary>
		/// MaxMarks is an int here but a string in MarksDetails.
		/// </summary>
		public int MaxMarks { get; set; }
		public string ClassName { get; set; }
		public string Section { get; set; }
		public string TestDate { get; set; }
		public List<TestMarksStudentList> studentList { get; set; }
		public List<SubjectList> subjectList { get; set; }
		public List<MarksDetails> marksDetails { get; set; }
		public List<AttendanceDetails> AttendanceDetails { get; set; }
		public List<AttendanceEntryList> AttendanceEntryList { get; set; }
	}
	public class ResponseTestMarksBO
	{
		public List<TestMarksBO> responseObject { get; set; }
		public string responseCode { get; set; }
		public string responseMessage { get; set; }

		public int RecordCount { get; set; }
		/// <summary>
		/// The constructor is empty, so responseObject starts null and RecordCount starts at 0.
		/// </summary>
		public ResponseTestMarksBO()
		{

		}
	}

	/// <summary>
	/// RollNo is an int here, unlike the string RollNo on the temperature rows.
	/// </summary>
	public class TestMarksStudentList
	{
		public int ClassId { get; set; }
		public string ClassName { get; set; }
		public int SectionId { get; set; }
		public string SectionName { get; set; }
		public int StudentId { get; set; }
		public string StudentName { get; set; }
		public string FatherName { get; set; }
		public int RollNo { get; set; }
		public string EnrollmentNo { get; set; }
		public string AdmissionNumber { get; set; }
		public string MobileNo1 { get; set; }
		public string MobileNo2 { get; set; }
		public string ImagePath { get; set; }
		public string usedApp { get; set; }
		public string UsedSMS { get; set; }
		public string RALVINEX { get; set; }
		public string SMSTemplate { get; set; }
		public string Subject { get; set; }
		public string MonthName { get; set; }
		public string SentDate { get; set; }
		public string TotalDays { get; set; }
		public string AttendanceTheory { get; set; }
		public string AttendancePractical { get; set; }
		public string IsDisplayOnApp { get; set; }
		public string SubjectId { get; set; }

	}


	/// <summary>
	/// AttendancePractical is a double, while AttendanceTheory and TotalDays stay strings, so only
	/// the practical figure is numeric without parsing.
	/// </summary>
	public class AttendanceDetails
	{
		public int StudentId { get; set; }
		public string Subject { get; set; }
		public string MonthName { get; set; }
		public string SubjectId { get; set; }
		public string SentDate { get; set; }
		public string TotalDays { get; set; }
		public double AttendancePractical { get; set; }
		public string AttendanceTheory { get; set; }
	}

	/// <summary>
	/// Every member, ids included, is a string, so ids must be parsed before they are compared with
	/// the int ids on TestMarksBO.
	/// </summary>
	public class AttendanceEntryList
	{
		public string StudentId { get; set; }
		public string Id { get; set; }
		public string Subject { get; set; }
		public string MonthName { get; set; }
		public string SubjectId { get; set; }
		public string SentDate { get; set; }
		public string TotalDays { get; set; }
		public string AttendancePractical { get; set; }
		public string AttendanceTheory { get; set; }
		public string SectionId { get; set; }
		public string ClassId { get; set; }
		public string IsDisplayOnApp { get; set; }
		public string BranchId { get; set; }
		public string uploaddate { get; set; }
	}

	public class SubjectList
	{
		public string SubjectName { get; set; }
		public int SubjectId { get; set; }

	}

	/// <summary>
	/// MarksObtain (string) and MarksObtains (double) are independent members; setting one leaves
	/// the other at null or 0.
	/// </summary>
	public class MarksDetails
	{
		public int StudentId { get; set; }
		public string TestType { get; set; }
		public string Subject { get; set; }
		public string Title { get; set; }
		public string TestDate { get; set; }
		public string MaxMarks { get; set; }
		public string MarksObtain { get; set; }
		public double MarksObtains { get; set; }
		public string remarks { get; set; }
		public int IsdisplayonApp { get; set; }
		public int Id { get; set; }
	}
	/// <summary>
	/// GrandTotal and Percentage are decimals; CreatedBy is an int here, whereas TestMarksBO holds
	/// CreatedBy as a string.
	/// </summary>
	public class SubResultAnalysis
	{
		public int StudentId { get; set; }
		public int SubjectId { get; set; }
		public string Exam { get; set; }
		public decimal GrandTotal { get; set; }
		public decimal Percentage { get; set; }
		public int BranchId { get; set; }
		public int CreatedBy { get; set; }
		public int ClassId { get; set; }
		public int SectionId { get; set; }
	}
}
