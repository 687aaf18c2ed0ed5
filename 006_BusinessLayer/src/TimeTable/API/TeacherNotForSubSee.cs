/*
 * Runs one stored procedure that gets, saves or deletes a branch's teachers marked as not for
 * substitution, and packs the result into a response object. A lazily created shared instance
 * exposes one method. That method reads the connection string from ASP.NET application state,
 * fills the procedure's parameters according to the Action text, executes it, and copies the first
 * result table into TeacherNotForSubSeeList rows. Failures are caught and reported in the response
 * rather than thrown, so callers must check responseCode.
 */
using BusinessLayer.TimeTable.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.TimeTable.API
{
    public class TeacherNotForSubSee
    {
        /// <summary>
        /// Backing field for the shared instance; stays null until _getInstance is first read.
        /// </summary>
        private static TeacherNotForSubSee teacherNotForSubSee;

        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards, so state
        /// set on it, such as objTeacherNotForSubSeeList, is shared by all callers.
        /// </summary>
        public static TeacherNotForSubSee _getInstance
        {
            get
            {
                if (teacherNotForSubSee == null)
                {
                    teacherNotForSubSee = new TeacherNotForSubSee();
                }

                return teacherNotForSubSee;
            }
        }

        public List<TeacherNotForSubSeeBO> objTeacherNotForSubSeeBOList { get; set; }
        public List<TeacherNotForSubSeeList> objTeacherNotForSubSeeList { get; set; }

        public ResponseTeacherNotForSubSeeBO AddUpdateGetTeacherNotForSubSee(TeacherNotForSubSeeBO objTeacherNotForSubSeeBO)
        {
            ResponseTeacherNotForSubSeeBO responseTeacherNotForSubSeeBO = new ResponseTeacherNotForSubSeeBO();
            try
            {

                Hashtable Setting = new Hashtable();
                // Needs a current HTTP request and a "Setting" Hashtable in application state
                // holding "ConnectionString". Outside a request HttpContext.Current is null, and
                // the resulting exception lands in the catch.
                Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ex = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet dsUser = new DataSet();
                string[] tableNames = { "timetable Master" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                // Action is matched case-insensitively, and a null Action throws here and is
                // caught. Any other Action adds none of the four id parameters, so only @Action
                // and the two outputs are sent.
                if (objTeacherNotForSubSeeBO.Action.ToLower() == "get")
                {
                    spParams.Add("@BranchId", DbType.Int32, objTeacherNotForSubSeeBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@CategoryId", DbType.Int32, objTeacherNotForSubSeeBO.CategoryId, ParameterDirection.Input);
                    // Each branch adds the same four parameters, sending DBNull for those the
                    // action does not use. Example: get with BranchId 3 and CategoryId 2 sends 3,
                    // 2, null, null.
                    spParams.Add("@TeacherId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTeacherNotForSubSeeBO.Action.ToLower() == "save")
                {
                    spParams.Add("@BranchId", DbType.Int32, objTeacherNotForSubSeeBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@TeacherId", DbType.Int32, objTeacherNotForSubSeeBO.TeacherId, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, objTeacherNotForSubSeeBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTeacherNotForSubSeeBO.Action.ToLower() == "delete")
                {
                    spParams.Add("@BranchId", DbType.Int32, objTeacherNotForSubSeeBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@TeacherId", DbType.Int32, objTeacherNotForSubSeeBO.TeacherId, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // The Action is sent as given, not lower-cased, so "Save" reaches the procedure as
                // "Save".
                spParams.Add("@Action", DbType.String, objTeacherNotForSubSeeBO.Action, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ex.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[sp_TeacherNotForSubSee]", dsUser, tableNames, spParams);
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // The rows go into a list local to this call; the property only keeps a
                // reference to the latest call's list and is not read back here.
                List<TeacherNotForSubSeeList> teacherNotForSubSeeList = new List<TeacherNotForSubSeeList>();
                this.objTeacherNotForSubSeeList = teacherNotForSubSeeList;

                if (dsUser != null)
                {
                    // If the procedure returned no result set, Tables[0] throws, and the catch
                    // reports code "0" instead of the procedure's code.
                    if (dsUser.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsUser.Tables[0].Rows)
                        {
                            teacherNotForSubSeeList.Add(new TeacherNotForSubSeeList()
                            {
                                StaffId = Convert.ToInt32(dr["staffmasterid"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"])
                            });

                        }

                        // All rows go into a single wrapper TeacherNotForSubSeeBO, so
                        // responseObject holds exactly one element. For example, 5 rows give one
                        // wrapper with 5 list entries and RecordCount 5.
                        List<TeacherNotForSubSeeBO> teacherNotForSubSeeBOList = new List<TeacherNotForSubSeeBO>();
                        teacherNotForSubSeeBOList.Add(new TeacherNotForSubSeeBO()
                        {
                            TeacherNotForSubSeeList = teacherNotForSubSeeList
                        });
                        responseTeacherNotForSubSeeBO.responseObject = teacherNotForSubSeeBOList;
                        responseTeacherNotForSubSeeBO.responseCode = responseCode;
                        responseTeacherNotForSubSeeBO.RecordCount = dsUser.Tables[0].Rows.Count;
                        responseTeacherNotForSubSeeBO.responseMessage = responseMessage;

                    }
                    else
                    {
                        // With no rows, responseObject stays null and only the code, the
                        // message and a zero count are set.
                        responseTeacherNotForSubSeeBO.responseCode = responseCode;
                        responseTeacherNotForSubSeeBO.responseMessage = responseMessage;
                        responseTeacherNotForSubSeeBO.RecordCount = 0;
                    }
                }


            }
            catch (Exception ex)
            {
                responseTeacherNotForSubSeeBO.responseCode = "0";
                responseTeacherNotForSubSeeBO.RecordCount = 0;
                responseTeacherNotForSubSeeBO.responseMessage = ex.Message;
            }
            return responseTeacherNotForSubSeeBO;
        }
    }
}
