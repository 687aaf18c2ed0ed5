/*
 * Fetches the students on a transport route or round through two stored procedures and returns
 * them in a ResponseStudentListBO. GetStudentByRouteId filters by route id and branch;
 * GetStudentByRoundId filters by a TransportShiftRouteRelationId and branch. Both read the @Rcode
 * and @Rmessage outputs, map every row of the first result table into a TransportStudentList item
 * with the same thirteen text fields, and wrap that list in one StudentListBO. No rows give code
 * "0" with a fixed message, and any exception gives code "0" with the exception's message.
 */
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    /// <summary>
    /// One shared instance serves every request, and each method builds its own list per call.
    /// </summary>
    public class StudentList
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property.
        /// </summary>
        private static StudentList objectStudentList;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static StudentList _getInstance
        {
            get
            {
                if (objectStudentList == null)
                    objectStudentList = new StudentList();
                return objectStudentList;
            }
        }
        public List<TransportStudentList> objTransportStudentList { get; set; }
        /// <summary>
        /// Sends RouteId and BranchId, both typed as Int32, to Transport.GetStudentByRouteId and
        /// maps the rows it returns.
        /// </summary>
        public ResponseStudentListBO GetStudentByRouteId(StudentListBO objStudentListBO)
        {
            ResponseStudentListBO objResponce = new ResponseStudentListBO();
            try
            {
                DataSet objData = new DataSet();
                Hashtable objHashTable = new Hashtable();
                // The connection string comes from the "Setting" hashtable in ASP.NET application
                // state, so a current HTTP request is required; without one, HttpContext.Current
                // is null and the catch block answers.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableNames = new String[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@RouteId", DbType.Int32, objStudentListBO.RouteId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentListBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetStudentByRouteId",
                objData, TableNames, objSpParameters);

                List<TransportStudentList> objTransportStudentList = new List<TransportStudentList>();
                // Outputs are read right after the call; Convert.ToString turns a null output into
                // an empty string.
                String strResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String strResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (objData != null)
                {
                    // If the data set holds no table, Tables[0] throws into the catch block; an
                    // empty table gives the fixed "Record not exist in database" reply.
                    if (objData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objData.Tables[0].Rows)
                        {
                            // Every column goes through Convert.ToString, so NULLs become empty
                            // strings and no column value makes this mapping throw. A column name
                            // missing from the result does throw, through the DataRow indexer, and
                            // ends in the catch block.
                            objTransportStudentList.Add(new TransportStudentList
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RouteId = Convert.ToString(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),



                            });
                            // This runs once per row and rebuilds the response each time. Each new
                            // StudentListBO refers to the same growing list, so after the last row
                            // responseObject holds every student and RecordCount equals the row
                            // count; for example, 5 rows give 5.
                            List<StudentListBO> objStudentListBOList = new List<StudentListBO>();
                            objStudentListBOList.Add(new StudentListBO()
                            {
                                TransportStudentList = objTransportStudentList,
                            }); ;
                            objResponce.responseCode = strResponseCode;
                            objResponce.RecordCount = objData.Tables[0].Rows.Count;
                            objResponce.responseObject = objStudentListBOList;
                            objResponce.responseMessage = strResponseMessage;
                        }

                    }
                    else
                    {
                        // With zero rows, the code is forced to "0" whatever @Rcode returned.
                        objResponce.responseCode = "0";
                        objResponce.RecordCount = 0;
                        objResponce.responseMessage = "Record not exist in database";

                    }
                }

            }
            catch (Exception ex)
            {
                objResponce.responseCode = "0";
                objResponce.RecordCount = 0;
                objResponce.responseMessage = ex.Message;
            }
            return objResponce;
        }
        public ResponseStudentListBO GetStudentByRoundId(StudentListBO objStudentListBO)
        {
            ResponseStudentListBO objResponce = new ResponseStudentListBO();
            try
            {
                DataSet objData = new DataSet();
                Hashtable objHashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableNames = new String[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@TransportShiftRouteRelationId", DbType.Int32, objStudentListBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentListBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetStudentByRoundId",
                objData, TableNames, objSpParameters);

                List<TransportStudentList> objTransportStudentList = new List<TransportStudentList>();
                String strResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String strResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (objData != null)
                {
                    // A missing table throws into the catch block; zero rows give code "0" and the
                    // fixed message.
                    if (objData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objData.Tables[0].Rows)
                        {
                            objTransportStudentList.Add(new TransportStudentList
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RouteId = Convert.ToString(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),



                            });
                            // The response is rebuilt on each row and finishes with the full list
                            // and the table's row count.
                            List<StudentListBO> objStudentListBOList = new List<StudentListBO>();
                            objStudentListBOList.Add(new StudentListBO()
                            {
                                TransportStudentList = objTransportStudentList,
                            }); ;
                            objResponce.responseCode = strResponseCode;
                            objResponce.RecordCount = objData.Tables[0].Rows.Count;
                            objResponce.responseObject = objStudentListBOList;
                            objResponce.responseMessage = strResponseMessage;
                        }

                    }
                    else
                    {
                        objResponce.responseCode = "0";
                        objResponce.RecordCount = 0;
                        objResponce.responseMessage = "Record not exist in database";

                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing HTTP context or a missing column, ends here with
                // code "0" and the exception's message.
                objResponce.responseCode = "0";
                objResponce.RecordCount = 0;
                objResponce.responseMessage = ex.Message;
            }
            return objResponce;
        }
    }
}
