/*
 * Calls the LeaveStudentFromHostel stored procedure for one student and turns the rows it returns
 * into a list of leave records inside a response object. A lazily created shared instance is
 * handed out through _getInstance, and AddUpdateGetLeaveStudent is the one working method. It
 * reads the connection string from application state and sends the request fields plus an IP
 * address. It then reads the @Rcode and @Rmessage outputs and maps each row of the first result
 * table. Any exception is caught and reported through the response with code "0" instead of being
 * thrown to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.Hostel.BO;
using dal;

namespace BusinessLayer.Hostel.API
{
    public class GetLeaveStudent
    {

        #region Declare 
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first access creates the
        /// instance, and later accesses return that same object.
        /// </summary>
        private static GetLeaveStudent getLeaveStudent;
        public static GetLeaveStudent _getInstance
        {
            get
            {
                if (getLeaveStudent == null)
                {
                    getLeaveStudent = new GetLeaveStudent();
                }
                return getLeaveStudent;
            }
        }
        #endregion
        #region Create Object
        /// <summary>
        /// The most recent result list is exposed on the shared instance and replaced on every call;
        /// each call builds and returns its own list.
        /// </summary>
        public List<GetLeaveStudentBO> objGetLeaveStudentBOList { get; set; }
        #endregion        

        #region Add/Update Method


        /// <summary>
        /// AddUpdateGetLeaveStudent
        /// </summary>
        /// <param name="objGetLeaveStudentBO"></param>
        /// <returns></returns>
        public ResponseGetLeaveStudentBO AddUpdateGetLeaveStudent(GetLeaveStudentBO objGetLeaveStudentBO)
        {
            // The response is created before the try so that the catch can fill it; every path
            // returns this one object.
            ResponseGetLeaveStudentBO objResponse = new ResponseGetLeaveStudentBO();
            try
            {
                // The connection string comes from a Hashtable kept in application state under
                // "Setting". If there is no current HTTP context or no Hashtable under that key,
                // the lookup throws a NullReferenceException inside the try, and the call ends in
                // the catch with code "0".
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "GetBedForAssign" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                cprams.Add("@Action", DbType.String, objGetLeaveStudentBO.Action, ParameterDirection.Input);
                cprams.Add("@StudentId", DbType.Int32, objGetLeaveStudentBO.StudentId, ParameterDirection.Input);
                cprams.Add("@BranchId", DbType.Int32, objGetLeaveStudentBO.BranchId, ParameterDirection.Input);
                cprams.Add("@CreatedBy", DbType.Int32, objGetLeaveStudentBO.CreatedBy, ParameterDirection.Input);
                // @ipAddress is not taken from the BO; it is whatever CommonMethods.GetIPAddress()
                // returns at the moment of the call.
                cprams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters seeded with 0 and an empty string;
                // their values are read back only after ExecuteDataSet returns.
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "dbo.[LeaveStudentFromHostel]", ds, tables, cprams);
                // Convert.ToString turns the Int16 output into text, so 1 becomes "1". A null or
                // DBNull output becomes an empty string. An @Rcode of 0 yields "0", which is the
                // same text the catch writes.
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<GetLeaveStudentBO> objGetLeaveStudentBOList = new List<GetLeaveStudentBO>();
                // The list is published on the shared instance before it is filled. If a row
                // conversion throws part way, the property keeps the rows added so far, while the
                // response gets no list.
                this.objGetLeaveStudentBOList = objGetLeaveStudentBOList;
                if (ds != null)
                {
                    // Only the first table is read. If the procedure produced no result set,
                    // Tables[0] throws and the catch handles it.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row becomes one BO, and StudentId is read from the
                            // StudentMasterId column. A DBNull in any Int32 column makes
                            // Convert.ToInt32 throw, and a missing column throws as well; either
                            // one abandons the whole call.
                            objGetLeaveStudentBOList.Add(new GetLeaveStudentBO
                            {
                                BedId = Convert.ToInt32(dr["BedId"]),
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                BlockId = Convert.ToInt32(dr["BlockId"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                FloorId = Convert.ToInt32(dr["FloorId"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                RoomId = Convert.ToInt32(dr["RoomId"]),
                                BedNo = Convert.ToInt32(dr["BedNo"]),
                                LeftDate = Convert.ToString(dr["LeftDate"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])

                            });

                        }
                        objResponse.responseObject = objGetLeaveStudentBOList;
                        objResponse.responseCode = rCode;
                        // RecordCount equals the number of rows mapped; for example, three rows
                        // give a three-item list and a count of 3.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // The catch drops any partial result: it sets code "0", a count of 0 and the
                // exception's message, and leaves responseObject unset.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }
        #endregion  
    }
}
