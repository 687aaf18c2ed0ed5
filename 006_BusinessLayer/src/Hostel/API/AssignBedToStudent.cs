/*
 * Runs one stored procedure that saves, updates or reads bed-to-student assignments, and the
 * request's Action text decides which parameters carry values. Callers go through _getInstance and
 * pass a filled AssignBedToStudentBO. The method reads the connection string from the web
 * application's Setting table and executes the procedure. It copies the first result table into
 * business objects and wraps them with the procedure's output code and message. Any failure inside
 * the call comes back as a response with code "0" and the exception text, not as a thrown
 * exception.
 */
using dal;
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Hostel.API
{
    public class AssignBedToStudent
    {
        private static AssignBedToStudent assignBedToStudent;
        /// <summary>
        /// Lazy single instance without locking, so two first requests at once can each build one;
        /// each call builds its result list locally, so concurrent calls do not share it.
        /// </summary>
        public static AssignBedToStudent _getInstance
        {
            get
            {
                if (assignBedToStudent == null)
                {
                    assignBedToStudent = new AssignBedToStudent();
                }
                return assignBedToStudent;
            }
        }
        public List<AssignBedToStudentBO> objAssignBedToStudentBOList { get; set; }

        /// <summary>
        /// Action is lowercased and compared with "save" and "update", and every other value takes
        /// the read branch. A null Action throws at ToLower inside the try, so it returns code "0"
        /// and the exception message.
        /// </summary>
        public ResponseAssignBedToStudentBO AddUpdateGetAssignBedToStudent(AssignBedToStudentBO objAssignBedToStudentBO)
        {
            ResponseAssignBedToStudentBO responseAssignBedToStudentBO = new ResponseAssignBedToStudentBO();
            try
            {
                Hashtable mDictSetting = new Hashtable();
                // Needs HttpContext.Current and an application-level Setting Hashtable that holds
                // ConnectionString. Outside a web request this line throws and the catch takes
                // over.
                CommandExecutor mCmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtSet = new DataSet();
                string[] mArTableNames = new string[] { "AssignBedToStudent" };
                SpParameters pm = new SpParameters(RdbmsType.SqlServer);
                pm.Add("@Action", DbType.String, objAssignBedToStudentBO.Action, ParameterDirection.Input);
                pm.Add("@BranchId", DbType.Int32, objAssignBedToStudentBO.BranchId, ParameterDirection.Input);
                if (objAssignBedToStudentBO.Action.ToLower() == "save" || objAssignBedToStudentBO.Action.ToLower() == "update")
                {
                    if (objAssignBedToStudentBO.Action.ToLower() == "save")
                    {
                        // A new assignment sends a null AssignedId so that no existing assignment
                        // is named. An update sends the existing id from the request.
                        pm.Add("@AssignedId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        pm.Add("@AssignedId", DbType.Int32, objAssignBedToStudentBO.AssignedId, ParameterDirection.Input);
                    }
                    pm.Add("@BedId", DbType.Int32, objAssignBedToStudentBO.BedId, ParameterDirection.Input);
                    pm.Add("@StudentId", DbType.Int32, objAssignBedToStudentBO.StudentId, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.Int32, objAssignBedToStudentBO.IsActive, ParameterDirection.Input);
                    pm.Add("@CreatedBy", DbType.Int32, objAssignBedToStudentBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Reads bind AssignedId with DbType.String and send the bed, student and
                    // creator as null. Only Action, BranchId, AssignedId and IsActive reach the
                    // procedure as values.
                    pm.Add("@AssignedId", DbType.String, objAssignBedToStudentBO.AssignedId, ParameterDirection.Input);
                    pm.Add("@BedId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.Int32, objAssignBedToStudentBO.IsActive, ParameterDirection.Input);
                }
                // Both output parameters start as 0 and empty text, and they are read back only
                // after ExecuteDataSet returns.
                pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                mCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveUpdateGetAssignBed", dtSet, mArTableNames, pm);

                // Outputs are turned into strings, so an Rcode of 1 becomes "1" in responseCode. A
                // null or DBNull output becomes an empty string.
                string returencode = Convert.ToString(pm.GetOutputParamValue("@Rcode"));
                string returenmessage = Convert.ToString(pm.GetOutputParamValue("@Rmessage"));

                List<AssignBedToStudentBO> objAssignBedToStudentBOList = new List<AssignBedToStudentBO>();
                if (dtSet != null)
                {
                    // Only the first result table is read. If the procedure returns no table,
                    // Tables[0] throws into the catch.
                    if (dtSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtSet.Tables[0].Rows)
                        {
                            // All five columns must exist and be non-null, because Convert.ToInt32
                            // throws on DBNull. One bad row drops the whole list and returns code
                            // "0".
                            objAssignBedToStudentBOList.Add
                            (
                              new AssignBedToStudentBO
                              {
                                  BedId = Convert.ToInt32(dr["BedId"]),
                                  StudentId = Convert.ToInt32(dr["StudentId"]),
                                  IsActive = Convert.ToInt32(dr["IsActive"]),
                                  AssignedId = Convert.ToInt32(dr["AssignedId"]),
                                  BranchId = Convert.ToInt32(dr["BranchId"])
                              });

                        }

                        responseAssignBedToStudentBO.responseObject = objAssignBedToStudentBOList;
                        responseAssignBedToStudentBO.responseCode = returencode;
                        // RecordCount is the first table's row count, so three assignments
                        // returned give 3 and a three-item list.
                        responseAssignBedToStudentBO.RecordCount = dtSet.Tables[0].Rows.Count;
                        responseAssignBedToStudentBO.responseMessage = returenmessage;
                    }
                    else
                    {
                        // With no rows, Rcode and the message are still passed on.
                        responseAssignBedToStudentBO.responseCode = returencode;
                        responseAssignBedToStudentBO.responseMessage = returenmessage;
                        responseAssignBedToStudentBO.RecordCount = 0;
                    }
                  
                }

            }
            catch (Exception ex)
            {
                // Any failure gives code "0", RecordCount 0, no list, and the exception text as
                // the message.
                responseAssignBedToStudentBO.responseCode = "0";
                responseAssignBedToStudentBO.RecordCount = 0;
                responseAssignBedToStudentBO.responseMessage = ex.Message;

            }
            return responseAssignBedToStudentBO;
        }


    }
}
