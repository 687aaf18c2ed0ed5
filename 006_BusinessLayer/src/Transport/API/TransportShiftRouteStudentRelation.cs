/*
 * Links students to transport shift-route relations through one stored procedure and lists
 * students per terminal through another. AssignUnAssignTRansportToStudent turns the request's
 * Action into a fixed set of parameters: two table-valued id lists plus scalar filters. It runs
 * Transport.SaveAssignUnAssignTransportShiftRouteStudentRelation, then maps the first result table
 * to assigned-student rows and the second to unassigned-student rows. GetStudentListTerminalWise
 * runs Transport.GetStudentListTerminalWise and maps one table to unassigned-student rows. Both
 * read the connection string from application state, return the procedure's @Rcode and @Rmessage,
 * and turn any exception into code "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using static BusinessLayer.Transport.BO.ResponseGetTerminalListByStudentId;

namespace BusinessLayer.Transport.API
{
    public class TransportShiftRouteStudentRelation
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read,
        /// and from then on that getter returns the same object.
        /// </summary>
        private static TransportShiftRouteStudentRelation objectTransportShiftRouteStudentRelation;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static TransportShiftRouteStudentRelation _getInstance
        {
            get
            {
                if (objectTransportShiftRouteStudentRelation == null)
                {
                    objectTransportShiftRouteStudentRelation = new TransportShiftRouteStudentRelation();
                }
                return objectTransportShiftRouteStudentRelation;
            }
        }
        
        /// <summary>
        /// These lists are instance fields on the shared object; the methods below build their
        /// results in local lists so requests running at once do not share them.
        /// </summary>
        public List<StudentTransportUnAssignList> objStudentTransportUnAssignList { get; set; }
        public List<StudentTransportAssignList> objStudentTransportAssignList { get; set; }


        #region AssignUnAssingTransport
        public ResponseTransportShiftRouteStudentRelationBO AssignUnAssignTRansportToStudent(TransportShiftRouteStudentRelationBO objTransportShiftRouteStudentRelationBO)
        {
            ResponseTransportShiftRouteStudentRelationBO objResponse = new ResponseTransportShiftRouteStudentRelationBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                // Reads the connection string from the Hashtable stored under "Setting" in
                // application state; outside a web request HttpContext.Current is null, so this
                // throws and the call ends in the catch.
                string connectionString = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);
                // Single-column table sent as @StudentList; only the two save branches add rows,
                // and every other matching branch still sends it with no rows.
                DataTable student = new System.Data.DataTable();
                student.Columns.Add("StudentId");

                // Single-column table sent as @IdList; only activedeactive, delete and
                // updaterouteandround add relation ids, and the other branches send it with no
                // rows.
                DataTable listid = new System.Data.DataTable();
                listid.Columns.Add("Id");
                var objDB = new CommandExecutor(connectionString, true);

                var query = new string[] { "StaffMaster", "StudentMaster" };
                var tSQLParameters = new SpParameters(RdbmsType.SqlServer);


                // @Action goes to the procedure in its original case, even though the branches
                // below compare a lowercased copy.
                tSQLParameters.Add("@Action", DbType.String, objTransportShiftRouteStudentRelationBO.Action, ParameterDirection.Input);
                // Save: each StudentId from studentIdList becomes a row of @StudentList while
                // @IdList stays empty; class, section, creator and active flag come from the
                // request and BranchId is sent as null. Example: ids 7, 9 and 11 give a three-row
                // @StudentList and a zero-row @IdList.
                if (objTransportShiftRouteStudentRelationBO.Action.ToLower() == "save")
                {
                    foreach (StudentIdList _studentlist in objTransportShiftRouteStudentRelationBO.studentIdList)
                    {
                        student.Rows.Add(_studentlist.StudentId);
                    }
                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, objTransportShiftRouteStudentRelationBO.ClassId, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, objTransportShiftRouteStudentRelationBO.SectionId, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, objTransportShiftRouteStudentRelationBO.CreatedBy, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, objTransportShiftRouteStudentRelationBO.IsActive, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objTransportShiftRouteStudentRelationBO.Action.ToLower() == "activedeactive")
                {
                    // ActiveDeactive: each Id from studentTransportrelationIdList becomes a row of
                    // @IdList and @StudentList goes empty; class, section, creator and active flag
                    // come from the request, and BranchId is null.
                    foreach (StudentTransportrelationIdList _studentlist in objTransportShiftRouteStudentRelationBO.studentTransportrelationIdList)
                    {
                        listid.Rows.Add(_studentlist.Id);
                    }
                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, objTransportShiftRouteStudentRelationBO.ClassId, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, objTransportShiftRouteStudentRelationBO.SectionId, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, objTransportShiftRouteStudentRelationBO.CreatedBy, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, objTransportShiftRouteStudentRelationBO.IsActive, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTransportShiftRouteStudentRelationBO.Action.ToLower() == "get")
                {
                    // Get: both table parameters are empty and only the relation id, class and
                    // section carry values; creator, active flag, IP address and BranchId are all
                    // sent as null.
                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, objTransportShiftRouteStudentRelationBO.ClassId, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, objTransportShiftRouteStudentRelationBO.SectionId, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportShiftRouteStudentRelationBO.Action.ToLower() == "notassign")
                {
                    // NotAssign sends the same parameter values as Get; only the @Action text
                    // tells the procedure which one to run.
                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, objTransportShiftRouteStudentRelationBO.ClassId, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, objTransportShiftRouteStudentRelationBO.SectionId, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportShiftRouteStudentRelationBO.Action.ToLower() == "delete")
                {
                    // Delete: relation ids fill @IdList as in ActiveDeactive, but the creator and
                    // active flag are sent as null while the caller's IP address is still passed.
                    // Example: Ids 12 and 15 give a two-row @IdList.
                    foreach (StudentTransportrelationIdList _studentlist in objTransportShiftRouteStudentRelationBO.studentTransportrelationIdList)
                    {
                        listid.Rows.Add(_studentlist.Id);
                    }

                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, objTransportShiftRouteStudentRelationBO.ClassId, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, objTransportShiftRouteStudentRelationBO.SectionId, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTransportShiftRouteStudentRelationBO.Action.ToLower() == "updaterouteandround")
                {
                    // UpdateRouteAndRound swaps the filters: BranchId comes from the request while
                    // class, section and active flag are null, and the creator and IP address are
                    // sent.
                    foreach (StudentTransportrelationIdList _studentlist in objTransportShiftRouteStudentRelationBO.studentTransportrelationIdList)
                    {
                        listid.Rows.Add(_studentlist.Id);
                    }

                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStudentRelationBO.BranchId, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, objTransportShiftRouteStudentRelationBO.CreatedBy, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                else if (objTransportShiftRouteStudentRelationBO.Action == "SaveWithoutClass")
                {
                    // SaveWithoutClass fills @StudentList like Save but passes BranchId instead of
                    // class and section. Its test uses the raw Action, so "SaveWithoutClass"
                    // matches and "savewithoutclass" reaches no branch.
                    foreach (StudentIdList _studentlist in objTransportShiftRouteStudentRelationBO.studentIdList)
                    {
                        student.Rows.Add(_studentlist.StudentId);
                    }
                    tSQLParameters.AddSQL("@IdList", SqlDbType.Structured, listid, ParameterDirection.Input);
                    tSQLParameters.AddSQL("@StudentList", SqlDbType.Structured, student, ParameterDirection.Input);
                    tSQLParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStudentRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    tSQLParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStudentRelationBO.BranchId, ParameterDirection.Input);
                    tSQLParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    tSQLParameters.Add("@CreatedBy", DbType.Int32, objTransportShiftRouteStudentRelationBO.CreatedBy, ParameterDirection.Input);
                    tSQLParameters.Add("@IsActive", DbType.Int32, objTransportShiftRouteStudentRelationBO.IsActive, ParameterDirection.Input);
                    tSQLParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                // Output parameters follow the branch-specific inputs and are read back only after
                // ExecuteDataSet returns; @Rcode is declared Int16 and later becomes the string
                // responseCode.
                tSQLParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                tSQLParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills ds with the procedure's result sets; the mapping below needs at least two
                // tables with the column names it reads, and a missing table or column throws into
                // the catch.
                objDB.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveAssignUnAssignTransportShiftRouteStudentRelation", ds, query, tSQLParameters);

                // Fresh lists for this call; these locals hide the instance properties of the same
                // names inside this method.
                List<StudentTransportAssignList> objStudentTransportAssignList = new List<StudentTransportAssignList>();
                List<StudentTransportUnAssignList> objStudentTransportUnAssignList = new List<StudentTransportUnAssignList>();

                // Output values are converted to text, so an Int16 @Rcode of 1 becomes the
                // responseCode "1".
                string RCode = Convert.ToString(tSQLParameters.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(tSQLParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Table 0 holds assigned students; StudentId, Id and RoundNo must be non-null
                    // because Convert.ToInt32 throws on DBNull, while the text columns go through
                    // Convert.ToString.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id and RoundNo come from the relation row and its round; IsActive is
                            // kept as text whatever its column type.
                            objStudentTransportAssignList.Add(new StudentTransportAssignList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                RoundNo = Convert.ToInt32(dr["RoundNo"]),
                            });
                        }
                    }
                    else
                    {
                        // These values last only until the final assignments below, which replace
                        // code, count and message with the procedure's own; the assigned list is
                        // simply left empty.
                        objResponse.responseCode = "0";
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = "Record not exist in database";
                    }

                    // Table 1 holds unassigned students with the same personal and class columns
                    // as table 0, but without relation id, vehicle, shift, route, status or round.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objStudentTransportUnAssignList.Add(new StudentTransportUnAssignList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                            });
                        }
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = "Record not exist in database";
                    }
                    // Both lists go into one new TransportShiftRouteStudentRelationBO, so on
                    // success responseObject has exactly one element even when both lists are
                    // empty.
                    List<TransportShiftRouteStudentRelationBO> objTransportList = new List<TransportShiftRouteStudentRelationBO>();
                    objTransportList.Add(new TransportShiftRouteStudentRelationBO()
                    {
                        studentTransportUnAssignList = objStudentTransportUnAssignList,
                        studentTransportAssignList = objStudentTransportAssignList
                    });
                    objResponse.responseCode = RCode;
                    // RecordCount counts assigned rows only; 4 assigned and 10 unassigned students
                    // give RecordCount 4.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objTransportList;
                    objResponse.responseMessage = RMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from a null Action to a database error, returns code "0", count 0,
                // the exception text and no responseObject.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        #endregion

        #region GetStudentListTerminalWise

        /// <summary>
        /// Lists the students for one terminal, filtered by branch, class and section, and returns
        /// them as studentTransportUnAssignList inside a single wrapper object.
        /// </summary>
        public ResponseTransportShiftRouteStudentRelationBO GetStudentListTerminalWise(TransportShiftRouteStudentRelationBO objTransportShiftRouteStudentRelationBO)
        {
            ResponseTransportShiftRouteStudentRelationBO objResponse = new ResponseTransportShiftRouteStudentRelationBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                string connectionString = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);
                DataTable student = new System.Data.DataTable();
                student.Columns.Add("StudentId");

                DataTable listid = new System.Data.DataTable();
                listid.Columns.Add("Id");
                var objDB = new CommandExecutor(connectionString, true);

                var query = new string[] { "StaffMaster", "StudentMaster" };
                var tSQLParameters = new SpParameters(RdbmsType.SqlServer);


                // The request's TerminalId is passed as @TerminalID; all four filters go in as
                // given, with none replaced by null as in the first method.
                tSQLParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStudentRelationBO.BranchId, ParameterDirection.Input);
                tSQLParameters.Add("@TerminalID", DbType.Int32, objTransportShiftRouteStudentRelationBO.TerminalId, ParameterDirection.Input);
                tSQLParameters.Add("@ClassId", DbType.Int32, objTransportShiftRouteStudentRelationBO.ClassId, ParameterDirection.Input);
                tSQLParameters.Add("@SectionId", DbType.Int32, objTransportShiftRouteStudentRelationBO.SectionId, ParameterDirection.Input);
                tSQLParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                tSQLParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Only the first result table is read, and each of its rows needs a non-null
                // StudentId because Convert.ToInt32 throws on DBNull.
                objDB.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetStudentListTerminalWise", ds, query, tSQLParameters);

                // This builds a local unassigned list for this call only.
                List<StudentTransportUnAssignList> objStudentTransportUnAssignList = new List<StudentTransportUnAssignList>();

                string RCode = Convert.ToString(tSQLParameters.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(tSQLParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentTransportUnAssignList.Add(new StudentTransportUnAssignList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                            });
                        }
                    }
                    else
                    {
                        // As in the first method, these values are replaced by the final
                        // assignments, so an empty result still reports the procedure's @Rcode and
                        // @Rmessage with RecordCount 0.
                        objResponse.responseCode = "0";
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = "Record not exist in database";
                    }

                    List<TransportShiftRouteStudentRelationBO> objTransportList = new List<TransportShiftRouteStudentRelationBO>();
                    objTransportList.Add(new TransportShiftRouteStudentRelationBO()
                    {
                        studentTransportUnAssignList = objStudentTransportUnAssignList
                    });
                    objResponse.responseCode = RCode;
                    // RecordCount equals the number of students in table 0; 25 rows give 25 and an
                    // empty table gives 0.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objTransportList;
                    objResponse.responseMessage = RMessage;
                }
            }
            catch (Exception ex)
            {
                // A failure returns code "0", count 0 and the exception message, leaving
                // responseObject unset.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        #endregion  

    }
}
