/*
 * Plain data carriers for student temperature records. TempratureMasterBO holds filter values
 * (branch, class, section, student, date range, day count, Action) alongside several result lists.
 * ResponseTempratureMasterBO wraps a list of those objects with a code, a message and a record
 * count. The row types hold per-student readings, grouped counts and normal-reading settings and
 * have no behavior, so the code that builds or reads them decides which fields are filled.
 * StudentIdList2 is declared here and is also used by the test-marks objects in the same
 * namespace.
 */
namespace BusinessLayer.RALVINEX.BO
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	/// <summary>
	/// Unset members keep their language defaults: ints are 0, doubles 0.0, and strings and lists
	/// null, so readers must null-check each list before iterating it.
	/// </summary>
	public class TempratureMasterBO
	{
		public int BranchId { get; set; }
		public int ClassId { get; set; }
		public int SectionId { get; set; }
		/// <summary>
		/// Readings here are doubles, while the row classes below carry in-time and out-time
		/// readings as strings, so moving a value between them needs an explicit conversion that
		/// can fail on non-numeric text.
		/// </summary>
		public double InTimeTemprature { get; set; }
		public double OutTimeTemprature { get; set; }
		/// <summary>
		/// The date, the time zone and the FromDate/ToDate range are plain strings; this class does
		/// no parsing or format check on them.
		/// </summary>
		public string TempratureAddDate { get; set; }
		public string TempratureTimeZone { get; set; }
		public List<StudentTempratureList> StudentTempratureList { get; set; }
		public List<TempratureInGroup> TempratureInGroup { get; set; }
		public int StudentId { get; set; }
		
		public string Action { get; set; }
      
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        public List<TempratureInGroupList> TempratureInGroupList { get; set; }
        /// <summary>
        /// Shares its element type with TempratureInGroupList, but the two lists are independent,
        /// and filling one leaves the other null.
        /// </summary>
        public List<TempratureInGroupList> TempratureInGroupListBranchWise { get; set; }
        public List<StudentTempratureList2> StudentTempratureList2 { get; set; }

        /// <summary>
        /// Days is an int here but a string in StudentTempratureList2 and
        /// NormalTemparetureSettingList.
        /// </summary>
        public int Days { get; set; }

		/// <summary>
		/// StudentTemparetureList, spelled differently, is a separate and slimmer row type than the
		/// StudentTempratureList above, so the two lists cannot be assigned to each other.
		/// </summary>
		public List<StudentTemparetureList> StudentTemparetureList { get; set; }
		public List<NormalTemparetureSettingList> NormalTemparetureSettingList { get; set; }
	}
	/// <summary>
	/// RecordCount is set on its own and not computed from responseObject, so it can differ from
	/// the list's Count.
	/// </summary>
	public class ResponseTempratureMasterBO
	{
		public List<TempratureMasterBO> responseObject { get; set; }
		public string responseCode { get; set; }
		public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }
	/// <summary>
	/// Every reading and time is text, including the single Temrature value that sits beside the
	/// separate in-time and out-time readings.
	/// </summary>
	public class StudentTempratureList
	{
		public int StudentId { get; set; }
		public int Id { get; set; }
		public string StudentName { get; set; }
		public string RollNo { get; set; }
		public string AdmissionNumber { get; set; }
		public string FatherName { get; set; }
		public string ClassName { get; set; }
		public string SectionName { get; set; }
		public string Temrature { get; set; }
		public string UploadDate { get; set; }
        public string ImagePath { get; set; }
        public string InTimeTemprature { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string OutTimeTemprature { get; set; }
    }
	public class TempratureInGroup
	{
		public int TotalStudent { get; set; }
		public string Temprature { get; set; }
		public string UploadDate { get; set; }
	}
	/// <summary>
	/// TemratureTaken and TotalStudent are int counts, while the access and normal in-time and
	/// out-time figures are strings; the row carries both ids and display names for class and
	/// section.
	/// </summary>
	public class TempratureInGroupList
	{
		public int TotalStudent { get; set; }
		public int TemratureTaken { get; set; }
        public string AccessIntimeTemprature { get; set; }
        public string NormalIntimeTemprature { get; set; }
        public string NormalOutTimeTemprature { get; set; }
        public string AccessOutTimeTemprature { get; set; }
		public string ClassName { get; set; }
		public int ClassId { get; set; }
		public string UploadDate { get; set; }
		public string SectionName { get; set; }
		public int SectionId { get; set; }
		public string InputTempareture { get; set; }
	}
	/// <summary>
	/// Adds MobileNo1, InputTempareture, TemparetureCount and Days to the student reading row, all
	/// as text.
	/// </summary>
	public class StudentTempratureList2
	{
		public int StudentId { get; set; }
		public int Id { get; set; }
		public string InTimeTemprature { get; set; }
		public string OutTimeTemprature { get; set; }
		public string OutTime { get; set; }
		public string InTime { get; set; }
		public string StudentName { get; set; }
		public string FatherName { get; set; }
		public string RollNo { get; set; }
		public string AdmissionNumber { get; set; }
		public string MobileNo1 { get; set; }
		public string ImagePath { get; set; }
		public string ClassName { get; set; }
		public string SectionName { get; set; }
		public string UploadDate { get; set; }
        public string InputTempareture { get; set; }
        public string TemparetureCount { get; set; }
        public string Days { get; set; }
    }
	public class StudentTemparetureList
	{
		public int Id { get; set; }
		public string InTimeTemprature { get; set; }
		public string OutTimeTemprature { get; set; }
		public string OutTime { get; set; }
		public string InTime { get; set; }
		public string UploadDate { get; set; }
		public string InputTempareture { get; set; }
	}
	public class NormalTemparetureSettingList
	{
		public int Id { get; set; }
		public string NormalTempareture { get; set; }
		public string Days { get; set; }
	}
	/// <summary>
	/// Its only member is the lowercase studentId.
	/// </summary>
	public class StudentIdList2
	{
		public int studentId { get; set; }
	}
}
