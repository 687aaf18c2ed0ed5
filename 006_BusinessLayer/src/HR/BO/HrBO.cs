/*
 * Plain data classes for HR requests and responses, with no logic. JobSeekerBO carries a job
 * seeker's profile and a list of job and branch pairs that the save call turns into table rows.
 * ResponseJobSeekerBO and ResponseNewJobBO have the same shape: a list payload, a string code, a
 * message and a record count. NewJobBO groups a job's details with lists of posted jobs,
 * applicants and shortlist mail requests. Dates and several counts are kept as strings, so their
 * format is whatever the caller or database supplies.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.HR.BO
{
    public class JobSeekerBO
    {
        public int JobSeekerId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string MobileNo2 { get; set; }
        public string Gender { get; set; }
        public int ExperienceInYear { get; set; }
        public int ExperienceInMonth { get; set; }
        public string CurrentCity { get; set; }
        public string Password { get; set; }
        public List<JobListId> JobListId { get; set; }
    }

    public class JobListId
    {
        public int JobId { get; set; }
        public int BranchId { get; set; }
    }

    /// <summary>
    /// When filled by the job seeker save, only the code and message are set: responseObject is
    /// null and RecordCount stays 0.
    /// </summary>
    public class ResponseJobSeekerBO
    {
        /// <summary>
        /// Holds the payload list; the job seeker save sets it to null, so callers must check for
        /// null before using it.
        /// </summary>
        public List<JobSeekerBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class NewJobBO
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string JobTitle { get; set; }
        public string Description { get; set; }
        public int NoOfvacancies { get; set; }
        public string Experience { get; set; }
        /// <summary>
        /// Salary is a double here but a string in NewJobList, so moving a value between the two
        /// needs an explicit conversion and format.
        /// </summary>
        public double Salary { get; set; }
        public string InterViewTiming { get; set; }
        public string Qualification { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// This date is held as a string and is not parsed here, so its format depends on the
        /// caller.
        /// </summary>
        public string JobValidDate { get; set; }
        public string Action { get; set; }

        public string IsActive { get; set; }
        public string FromDate { get; set; }
        public string Todate { get; set; }
        public List<NewJobList> NewJobList { get; set; }
        public List<ShortedUnShortedJobSeekerList> ShortedUnShortedJobSeekerList { get; set; }
        public int JobId { get; set; }
        public List<ShortListUser> ShortListUser { get; set; }
    }

    public class ResponseNewJobBO
    {
        public List<NewJobBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Pairs one job with one job seeker and adds the title and body of a mail message.
    /// </summary>
    public class ShortListUser
    {
        public int JobId { get; set; }
        public int JobSeekerId { get; set; }
        public string Title { get; set; }
        public string MailMessage { get; set; }
    }

    public class NewJobList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int BranchJobId { get; set; }
        public string JobTitle { get; set; }
        public string Description { get; set; }
        public int NoOfvacancies { get; set; }
        public string Experience { get; set; }
        public string Salary { get; set; }
        public string InterViewTiming { get; set; }
        public string Qualification { get; set; }
        public string Location { get; set; }
        public string JobValidDate { get; set; }
        public string JobValidDateForUpdate { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        /// <summary>
        /// Applicant and shortlist totals are strings rather than ints, so callers must parse them
        /// before doing arithmetic.
        /// </summary>
        public string TotalAppler { get; set; }
        public string TotalShortList { get; set; }
    }

    public class ShortedUnShortedJobSeekerList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int JobId { get; set; }
        public int JobSeekerId { get; set; }
        public string JobTitle { get; set; }
        public string Name { get; set; }
        public string CurrentCity { get; set; }
        public string Email { get; set; }
        public string Gender { get; set; }
        public string MobileNo { get; set; }
        public string MobileNo2 { get; set; }
        /// <summary>
        /// Holds a path string only; this class does not read the file or check that it exists.
        /// </summary>
        public string ResumeFilePath { get; set; }
        public string Experience { get; set; }
    }
}
