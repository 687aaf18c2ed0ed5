/*
 * Defines the plain data objects the dashboard business layer fills: Dashboard, which extends the
 * shared Common base with lead and opportunity totals, period counts, activities and the member id
 * list, and ActivityDetail, a single activity entry. Every property reads and writes its backing
 * field with no checks.
 */
using System.Collections.Generic;

namespace MIS.BO
{
    /// <summary>
    /// Serves both as the request and as each result row; members it uses but does not declare,
    /// such as Key, CompanyID and PageIndex, come from the Common base.
    /// </summary>
    public class Dashboard : CommonClass.BO.Common
    {
        #region variable declaration
        /// <summary>
        /// All eight figures default to 0 when unset; the business layer fills them from the
        /// procedure's Amt... and C... columns through Convert.ToInt32.
        /// </summary>
        int _AmtOpenLead, _AmtWonLead, _AmtLostLead, _AmtCloseLead, _ThisWeekCount, _LastWeekCount, _ThisMonthCount, _LastMonthCount;

        List<BO.ActivityDetail> _ActivityDetailList;
        string[] _ArrayMemberIDList;
        /// <summary>
        /// Comma-separated text that the business layer splits on ',' before passing the pieces to
        /// DecodeArray.
        /// </summary>
        string _MemberIDList;

        #endregion

        #region Properties

        public int AmtOpenLead
        {
            get { return _AmtOpenLead; }
            set { _AmtOpenLead = value; }
        }
        public int AmtWonLead
        {
            get { return _AmtWonLead; }
            set { _AmtWonLead = value; }
        }
        public int AmtLostLead
        {
            get { return _AmtLostLead; }
            set { _AmtLostLead = value; }
        }
        public int AmtCloseLead
        {
            get { return _AmtCloseLead; }
            set { _AmtCloseLead = value; }
        }
        public int ThisWeekCount
        {
            get { return _ThisWeekCount; }
            set { _ThisWeekCount = value; }
        }
        public int LastWeekCount
        {
            get { return _LastWeekCount; }
            set { _LastWeekCount = value; }
        }
        public int ThisMonthCount
        {
            get { return _ThisMonthCount; }
            set { _ThisMonthCount = value; }
        }
        public int LastMonthCount
        {
            get { return _LastMonthCount; }
            set { _LastMonthCount = value; }
        }
        /// <summary>
        /// In dashboard results, every row is given the same list instance.
        /// </summary>
        public List<BO.ActivityDetail> ActivityDetailList
        {
            get { return _ActivityDetailList; }
            set { _ActivityDetailList = value; }
        }
        public string[] ArrayMemberIDList
        {
            get { return _ArrayMemberIDList; }
            set { _ArrayMemberIDList = value; }
        }
        public string MemberIDList
        {
            get { return _MemberIDList; }
            set { _MemberIDList = value; }
        }



        #endregion



    }
    /// <summary>
    /// One activity entry, filled from the activity columns of the dashboard procedures.
    /// </summary>
    public class ActivityDetail
    {

        #region variable declaration

        string _ActivityID, _ActivityName, _CreatedByName, _ActivityDescription, _ActivityOpration;
        int _UpdatedTimeHour;



        #endregion

        #region Properties

        /// <summary>
        /// Holds the encoded id produced by the business layer, not the raw database value.
        /// </summary>
        public string ActivityID
        {
            get { return _ActivityID; }
            set { _ActivityID = value; }
        }
        public string ActivityName
        {
            get { return _ActivityName; }
            set { _ActivityName = value; }
        }
        public string CreatedByName
        {
            get { return _CreatedByName; }
            set { _CreatedByName = value; }
        }
        public string ActivityDescription
        {
            get { return _ActivityDescription; }
            set { _ActivityDescription = value; }
        }
        public string ActivityOpration
        {
            get { return _ActivityOpration; }
            set { _ActivityOpration = value; }
        }
        /// <summary>
        /// Whole number read through Convert.ToInt32; it defaults to 0 when not set.
        /// </summary>
        public int UpdatedTimeHour
        {
            get { return _UpdatedTimeHour; }
            set { _UpdatedTimeHour = value; }
        }

        #endregion
    }
}
