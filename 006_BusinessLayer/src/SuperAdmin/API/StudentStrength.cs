/*
 * Fetches student strength figures from SuperAdmin.GetSMSAndAPPUsedStudentStrength, either for a
 * whole branch or for one class within it, chosen by the Action text. Each result row becomes a
 * StudentStrengthList of string counts, and the full list is wrapped in one StudentStrengthBO
 * placed in the response. The connection string comes from the application's "Setting" hashtable,
 * and the procedure's @Rcode and @Rmessage are returned when rows exist. An empty result or any
 * exception yields code "0".
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace BusinessLayer.SuperAdmin.API
{

    /// <summary>
    /// One instance, created on first use by _getInstance, is shared by every caller.
    /// </summary>
    public class StudentStrength
    {
        /// <summary>
        /// Stays null until _getInstance is first read.
        /// </summary>
        private static StudentStrength studentStrength = null;

        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards.
        /// </summary>
        public static StudentStrength _getInstance
        {
            get
            {
                if (studentStrength == null)
                {
                    studentStrength = new StudentStrength();

                }
                return studentStrength;
            }
        }

        /// <summary>
        /// Replaced by each call's new list, so it reflects the most recent call and not a
        /// particular caller.
        /// </summary>
        public List<StudentStrengthList> objStudentStrengthList { get; set; }
        public ResponseStudentStrengthBO GetStudentStrength(StudentStrengthBO objStudentStrengthBO)
        {
            ResponseStudentStrengthBO objResponse = new ResponseStudentStrengthBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                dataSet = new DataSet();
                string[] tables = new string[] { "Student Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objStudentStrengthBO.Action, ParameterDirection.Input);
                // The comparison ignores case, so "Branch" and "BRANCH" both match. A null Action
                // throws here, and the call ends in the catch branch. An action other than branch
                // or class sends neither @BranchId nor @ClassId.
                if (objStudentStrengthBO.Action.ToLower() == "branch")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentStrengthBO.BranchId, ParameterDirection.Input);
                    // At branch level @ClassId is sent as DBNull, and it is typed as a string even
                    // though BranchId is an Int32.
                    objSpParameters.Add("@ClassId", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentStrengthBO.Action.ToLower() == "class")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentStrengthBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.String, objStudentStrengthBO.ClassId, ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetSMSAndAPPUsedStudentStrength", dataSet, tables, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StudentStrengthList> objStudentStrengthList = new List<StudentStrengthList>();
                this.objStudentStrengthList = objStudentStrengthList;
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Every column, counts included, is read as a string, so a DBNull
                            // count becomes "" and no conversion can throw. A missing column still
                            // throws.
                            objStudentStrengthList.Add(new StudentStrengthList()
                            {
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AppUsedStrength = Convert.ToString(dr["AppUsedStrength"]),
                                SMSReceivingStrength = Convert.ToString(dr["SMSReceivingStrength"]),
                                RALVINEXReceivingStrength = Convert.ToString(dr["RALVINEXReceivingStrength"]),
                                FeeSMSReceivingStrength = Convert.ToString(dr["FeeSMSReceivingStrength"]),
                                TransportSMSReceivingStrength = Convert.ToString(dr["TransportSMSReceivingStrength"]),
                                TotalStudent = Convert.ToString(dr["TotalStudent"]),
                            });
                        }

                        // The whole row list goes into a single StudentStrengthBO, so
                        // responseObject holds one element while RecordCount holds the row count.
                        List<StudentStrengthBO> objApplicationStudentList = new List<StudentStrengthBO>();
                        objApplicationStudentList.Add(new StudentStrengthBO()
                        {
                            studentStrengthList = objStudentStrengthList,
                        });

                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseObject = objApplicationStudentList;

                    }
                    else
                    {
                        // With no rows, a fixed message and code "0" are returned in place of the
                        // procedure's own outputs.
                        objResponse.responseMessage = "Recorc not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch path sets only the code and message and leaves RecordCount and
                // responseObject untouched.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
