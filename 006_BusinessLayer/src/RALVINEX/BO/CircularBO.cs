/*
 * Defines the data shapes for circular messages. CircularBO combines the targeting filters
 * (branch, class, section, route, bus, staff, subject, fee group) with message content and media
 * paths, and it carries recipient rows in NewCircularList and bus choices in BusList.
 * ResponseCircularBO wraps a list of CircularBO, and TransportNotificationReport is a separate
 * four-field summary. Nothing here validates input, so lists start null and ids start at 0.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class CircularBO
    {
        public int StaffId { get; set; }
        /// <summary>
        /// studentidList, MobileNoList and ClassIdList each pack many values into one string.
        /// Splitting them happens elsewhere, and the separator is not fixed by this class.
        /// </summary>
        public string studentidList { get; set; }
        public string AdmissionStatus { get; set; }
        public string BusName { get; set; }
        public string BusNo { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        public int SubjectId { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// FromDate and ToDate are unparsed strings.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Message { get; set; }
        public string ImagePath { get; set; }
        public string AudioPath { get; set; }
        public string VideoPath { get; set; }
        public string Title { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }
        public int BranchId { get; set; }
        public int RouteId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public string ActionResult { get; set; }
        public string MobileNoList { get; set; }
        public string ClassIdList { get; set; }
        public List<CircularList> NewCircularList { get; set; }
        public List<BusList> BusList { get; set; }
        /// <summary>
        /// BusId is an int while BusNo and BusName are strings. The three are independent, so
        /// setting one does not fill the others.
        /// </summary>
        public int BusId { get; set; }
        public int FeeGroupId { get; set; }
    }
    /// <summary>
    /// Keeps StudentCount as an int and Time as a string, so time ordering depends on the string
    /// format used.
    /// </summary>
    public class TransportNotificationReport
    {
        public int StudentCount { get; set; }
        public string Time { get; set; }
        public string Message { get; set; }
        public string StaffName { get; set; }
    }
    /// <summary>
    /// RecordCount must be set explicitly; it is not computed from responseObject.
    /// </summary>
    public class ResponseCircularBO
    {
        public List<CircularBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
    /// <summary>
    /// One recipient row. ImagePath and CircularImagePath are separate fields, and so are the media
    /// paths here and on CircularBO; copying one does not fill the other.
    /// </summary>
    public class CircularList
    {
        public string BusNo { get; set; }
        public string BusName { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        public int CircularId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// RollNo is a long here but an int on the other student rows, so assigning from this type
        /// to those needs an explicit cast.
        /// </summary>
        public long RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        public string CircularImagePath { get; set; }
        public string AudioPath { get; set; }
        public string VideoPath { get; set; }
        /// <summary>
        /// messageId is the only int identifier besides the student, class, section and circular
        /// ids; Status and uploadDate are free strings.
        /// </summary>
        public int messageId { get; set; }
        public string uploadDate { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// A bus number and name pair, both strings.
    /// </summary>
    public class BusList
    {
        public string BusNo { get; set; }
        public string BusName { get; set; }
    }
}
