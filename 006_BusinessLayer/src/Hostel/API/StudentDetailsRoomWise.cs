/*
 * Fetches per-bed student details through dbo.GetStudentDetailsRoomWise and returns them as a
 * response holding a StudentDetailsRoomWiseBO list. GetStudentDetailsRoomWise runs on the shared
 * instance from _getInstance. It sends the action, branch, block and room ids, reads the @Rcode
 * and @Rmessage outputs, and maps each row of the first result table into a BO. The list is stored
 * in objStudentDetailsRoomWiseBOList only after the mapping finishes, and any exception becomes a
 * response with code "0".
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
    public class StudentDetailsRoomWise
    {

        #region Declare 
        /// <summary>
        /// Null until _getInstance first runs; the instance created then is returned by every later
        /// access.
        /// </summary>
        private static StudentDetailsRoomWise studentDetailsRoomWise;
        public static StudentDetailsRoomWise _getInstance
        {
            get
            {
                if (studentDetailsRoomWise == null)
                {
                    studentDetailsRoomWise = new StudentDetailsRoomWise();
                }
                return studentDetailsRoomWise;
            }
        }
        #endregion
        #region Create Object
        /// <summary>
        /// Set only when GetStudentDetailsRoomWise gets past the mapping without an exception. A
        /// failed call leaves the previous call's list in place, and a call that returns no rows
        /// sets an empty list.
        /// </summary>
        public List<StudentDetailsRoomWiseBO> objStudentDetailsRoomWiseBOList { get; set; }
        #endregion        

        #region Get Method


        /// <summary>
        /// GetStudentDetailsRoomWise
        /// </summary>
        /// <param name="objStudentDetailsRoomWiseBO"></param>
        /// <returns></returns>
        public ResponseStudentDetailsRoomWiseBO GetStudentDetailsRoomWise(StudentDetailsRoomWiseBO objStudentDetailsRoomWiseBO)
        {
            // Created outside the try so that the catch writes into the same object that is
            // returned.
            ResponseStudentDetailsRoomWiseBO objResponse = new ResponseStudentDetailsRoomWiseBO();
            try
            {
                // Reads the connection string from the "Setting" Hashtable in application state. A
                // missing HTTP context or Hashtable throws inside the try.
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "GetStudentDetailsRoomWise" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                cprams.Add("@Action", DbType.String, objStudentDetailsRoomWiseBO.Action, ParameterDirection.Input);
                cprams.Add("@BranchId", DbType.Int32, objStudentDetailsRoomWiseBO.BranchId, ParameterDirection.Input);
                // No building or floor id is sent; the request is narrowed by branch, block and
                // room ids only.
                cprams.Add("@BlockId", DbType.Int32, objStudentDetailsRoomWiseBO.BlockId, ParameterDirection.Input);
                cprams.Add("@RoomId", DbType.Int32, objStudentDetailsRoomWiseBO.RoomId, ParameterDirection.Input);
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDetailsRoomWise", ds, tables, cprams);
                // Convert.ToString gives an empty string for a null or DBNull output, and text
                // such as "1" for an Int16 of 1.
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<StudentDetailsRoomWiseBO> studentList = new List<StudentDetailsRoomWiseBO>();
                if (ds != null)
                {
                    // Only the first result table is read. If the procedure produced no result
                    // set, Tables[0] throws and the call ends in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // MobileNo is filled from the MobileNo2 column, and StudentId comes
                            // from a column named StudentId. A DBNull in any Int32 column, such as
                            // BedNo, throws and drops the whole result.
                            studentList.Add(new StudentDetailsRoomWiseBO
                            {
                                BedId = Convert.ToInt32(dr["BedId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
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
                                MobileNo = Convert.ToString(dr["MobileNo2"]),
                                ImagePath = Convert.ToString(dr["ImagePath"])
                             });
                        }
                        objResponse.responseObject = studentList;
                        objResponse.responseCode = rCode;
                        // RecordCount matches the mapped rows; for example, two occupied beds give
                        // a two-item list and a count of 2.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        // When there are no rows, the code, the message and a zero count are set;
                        // responseObject stays at its default.
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }
                // Assigned after the if block, so it runs for both the filled case and the empty
                // case, but it is skipped when an exception is thrown above.
                objStudentDetailsRoomWiseBOList = studentList;

            }
            catch (Exception ex)
            {
                // The catch sets code "0", a count of 0 and the exception's message, and does not
                // touch the stored list.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }
        #endregion  
    }
}
