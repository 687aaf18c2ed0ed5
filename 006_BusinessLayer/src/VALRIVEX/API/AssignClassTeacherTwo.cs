/*
 * Saves, updates or lists class-teacher assignments through the SaveUpdateGetAssignClassTeacher
 * stored procedure. The request carries its data in the first element of ObjectAssignClassTwoList,
 * and the Action decides which of that element's fields become procedure inputs. Rows from the
 * single expected result table are mapped to AssignClassTwo objects. They are returned inside one
 * AssignClassTeacherTwoBO, wrapped in a ResponseAssignClassTeacherTwoBO with the procedure's
 * @Rcode and @Rmessage. Exceptions become a code "0" response that carries the exception message.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class AssignClassTeacherTwo
    {
        private static AssignClassTeacherTwo objectAssignClassTeacherTwo;
        /// <summary>
        /// Returns one lazily created instance that every caller of this property shares.
        /// </summary>
        public static AssignClassTeacherTwo _getInstance
        {
            get
            {
                if (objectAssignClassTeacherTwo == null)
                {
                    objectAssignClassTeacherTwo = new AssignClassTeacherTwo();
                }
                return objectAssignClassTeacherTwo;
            }
        }
        public List<AssignClassTwo> objAssignClassTwoList = new List<BO.AssignClassTwo>();


        /// <summary>
        /// Only the first element of ObjectAssignClassTwoList is ever read, whatever the Action. If
        /// the list is empty or null, the method throws before the procedure runs, and the catch
        /// returns code "0" with the exception text.
        /// </summary>
        public ResponseAssignClassTeacherTwoBO SaveUpdateGetAssignClassTeacherTwo(AssignClassTeacherTwoBO objAssignClassTeacherTwoBO)
        {
            ResponseAssignClassTeacherTwoBO objResponse = null;
            try
            {
                Hashtable htblSection = new Hashtable();
                htblSection = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objcommand = new CommandExecutor(htblSection["ConnectionString"].ToString(), true);
                DataSet dsData = new DataSet();

                string[] tables = { "ClassTeacherAssign" };
                SpParameters objsqlParam = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent exactly as given, keeping the caller's casing, while the branch
                // test below compares a lower-cased copy.
                objsqlParam.Add("@Action", DbType.String, objAssignClassTeacherTwoBO.Action, ParameterDirection.Input);
                if (objAssignClassTeacherTwoBO.Action.ToLower() == "save")
                {
                    // Save sends @ClassTeacherAssignId as DBNull, while update sends the element's
                    // own id. The other six values are the same in both branches.
                    objsqlParam.Add("@ClassTeacherAssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@BranchId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].BranchId, ParameterDirection.Input);
                    objsqlParam.Add("@ClassId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].ClassId, ParameterDirection.Input);
                    objsqlParam.Add("@SectionId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].SectionId, ParameterDirection.Input);
                    objsqlParam.Add("@StaffId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].StaffId, ParameterDirection.Input);
                    objsqlParam.Add("@ClassSubjectAssignmentId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].ClassSubjectAssignmentId, ParameterDirection.Input);
                    objsqlParam.Add("@StaffType", DbType.String, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].StaffType, ParameterDirection.Input);
                   
                }
                else if (objAssignClassTeacherTwoBO.Action.ToLower() == "update")
                {
                    objsqlParam.Add("@ClassTeacherAssignId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].ClassTeacherAssignId, ParameterDirection.Input);
                    objsqlParam.Add("@BranchId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].BranchId, ParameterDirection.Input);
                    objsqlParam.Add("@ClassId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].ClassId, ParameterDirection.Input);
                    objsqlParam.Add("@SectionId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].SectionId, ParameterDirection.Input);
                    objsqlParam.Add("@StaffId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].StaffId, ParameterDirection.Input);
                    objsqlParam.Add("@ClassSubjectAssignmentId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].ClassSubjectAssignmentId, ParameterDirection.Input);
                    objsqlParam.Add("@StaffType", DbType.String, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].StaffType, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action sends only BranchId from the first element, so even a read
                    // request must include one element. Every other input is DBNull.
                    objsqlParam.Add("@ClassTeacherAssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@BranchId", DbType.Int32, objAssignClassTeacherTwoBO.ObjectAssignClassTwoList[0].BranchId, ParameterDirection.Input);
                    objsqlParam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@ClassSubjectAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@StaffType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objsqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objcommand.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetAssignClassTeacher", dsData, tables, objsqlParam);

                // The outputs are read by name after the procedure returns and converted to
                // strings, e.g. an Int16 code of 1 becomes "1".
                string rcode = Convert.ToString(objsqlParam.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objsqlParam.GetOutputParamValue("@Rmessage"));
                List<AssignClassTwo> objAssignClassTwoList = new List<AssignClassTwo>();
                if (dsData != null)
                {
                    // Exactly one result table is required. Zero tables, or more than one, skip
                    // the mapping and return the procedure's code and message with RecordCount 0
                    // and a null object. A single empty table still takes this branch and yields
                    // an empty list with RecordCount 0.
                    if (dsData.Tables.Count == 1)
                    {
                       
                            foreach (DataRow dr in dsData.Tables[0].Rows)
                            {
                                // Every integer column must be non-null. Convert.ToInt32 throws on
                                // DBNull, and the whole call then fails with code "0".
                                objAssignClassTwoList.Add(new AssignClassTwo()
                                {
                                    ClassTeacherAssignId = Convert.ToInt32(dr["ClassTeacherAssignId"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    StaffId = Convert.ToInt32(dr["StaffId"]),
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    StaffType = Convert.ToString(dr["StaffType"])
                                }); ;
                            }
                       
                        objResponse = new ResponseAssignClassTeacherTwoBO();
                        List<AssignClassTeacherTwoBO> objAssignClassTeacherTwoBOList = new List<AssignClassTeacherTwoBO>();
                        // The rows are nested inside one wrapper BO instead of being returned
                        // directly, so callers read them from the first element of responseObject,
                        // through its ObjectAssignClassTwoList.
                        objAssignClassTeacherTwoBOList.Add(new AssignClassTeacherTwoBO() { ObjectAssignClassTwoList = objAssignClassTwoList });
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.RecordCount = dsData.Tables[0].Rows.Count;
                        objResponse.responseObject = objAssignClassTeacherTwoBOList;
              
                    }
                    else
                    {
                        objResponse = new ResponseAssignClassTeacherTwoBO();
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseObject = null;
                    }
                }
                return objResponse;
            }
            catch (Exception ex)
            {
                // RecordCount is not set on failure, unlike the wrong-table-count branch, which
                // sets it to 0.
                objResponse = new ResponseAssignClassTeacherTwoBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
    }
}
