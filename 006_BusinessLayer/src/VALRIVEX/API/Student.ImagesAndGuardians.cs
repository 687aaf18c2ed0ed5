/*
 * Sends student and guardian image strings, and in the second method guardian, parent and name
 * details, to two stored procedures, choosing which parameters to fill from a case-insensitive
 * Action string. Each method builds a parameter set for the chosen action, runs the procedure into
 * a DataSet, reads the @Rcode and @Rmessage outputs, then maps every row of the first result table
 * into business objects wrapped in a response. An empty result yields code "0" with "record not
 * exists". Any exception is caught and turned into a code "0" response carrying the exception
 * message, so nothing is thrown to the caller. The connection string comes from a Hashtable kept
 * in web application state under "Setting", so both methods expect to run inside an HTTP request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : BusinessLayer.VALRIVEX.API.Common
    {
        /// <summary>
        /// A public list of profile details on the Student instance.
        /// SaveUpdateStudentNewImagewithGuardianInformation builds its rows in a local variable of
        /// the same name, which hides this property inside that method, so neither method here
        /// assigns it.
        /// </summary>
        public List<BO.studentprofiledetails> objStudentList2 { get;  set; }

        public BusinessLayer.VALRIVEX.BO.ResponseStudent SaveUpdateStudentNewImage(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Stays null until a branch below assigns it. Every path through the try assigns it,
            // because ds always refers to the DataSet created below and the null check on it
            // therefore passes.
            BusinessLayer.VALRIVEX.BO.ResponseStudent ru = null;
            try
            {
                System.Collections.Hashtable miscValues = new System.Collections.Hashtable();
                // The connection string is read from a Hashtable in application state under
                // "Setting". HttpContext.Current is null outside a web request, so this line then
                // throws and the catch returns a code "0" response.
                dal.CommandExecutor CommandExecutor = new dal.CommandExecutor(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                System.Data.DataSet ds = new DataSet();
                // tableNames is passed to ExecuteDataSet together with ds, while the mapping below
                // reads the result by index through ds.Tables[0].
                string[] tableNames = new string[] { "StudentMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // The Action string is passed as given, not lowered, so the procedure sees the
                // caller's casing while the branch choice below ignores it. For example, "GetAll"
                // selects the getall branch and is still sent as "GetAll".
                spParameters.Add("@Action", System.Data.DbType.String, objStudent.Action, ParameterDirection.Input);
                // Each branch sends the same nine parameters after @Action. It fills the ones the
                // action needs and sends DBNull.Value for the rest, so the procedure receives a
                // fixed set whatever the action.
                if (objStudent.Action.ToLower() == "get")
                {
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    // @StudentId is registered as input-output, but this method never reads it
                    // back; only @Rcode and @Rmessage are read after the call.
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                    spParameters.Add("@FatherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    // "get" passes only branch and student, so class and section go as DBNull
                    // along with every image value.
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "update")
                {
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                    // Update takes all five image values from objStudent, while class and section
                    // stay DBNull as in get.
                    spParameters.Add("@FatherImage", System.Data.DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32,DBNull.Value, ParameterDirection.Input);

                }

                else if (objStudent.Action.ToLower() == "getall")
                {
                    // "getall" filters by branch, class and section instead of by a single
                    // student, so @StudentId goes as DBNull and the mapping below handles however
                    // many rows come back.
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.InputOutput);
                    spParameters.Add("@FatherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The output parameters are added after the action-specific ones in every branch
                // and are read back only after ExecuteDataSet returns.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the stored procedure and fills ds with its result. A database error throws
                // here and becomes a code "0" response in the catch.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_AddUpdateStudentNewImage", ds, tableNames, spParameters);
                // Convert.ToString turns a null output value into an empty string, so Rcode and
                // Rmessage are never null. Rcode is the Int16 output rendered as text; for
                // example, 1 becomes "1".
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                List<BO.Student> objStudentList = new List<BO.Student>();
                objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one BO.Student. StudentId and BranchId go through
                        // Convert.ToInt32, which throws on a DBNull value. The string columns use
                        // Convert.ToString, which yields an empty string for DBNull. Every listed
                        // column must exist in the result, or the row indexer throws.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentList.Add(new BO.Student
                            {
                               StudentId = Convert.ToInt32(dr["StudentId"]),
                               BranchId = Convert.ToInt32(dr["BranchId"]),
                              
                               ImagePath = Convert.ToString(dr["ImagePath"]),
                               FatherImage = Convert.ToString(dr["FatherImage"]),
                               MotherImage = Convert.ToString(dr["MotherImage"]),
                               GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                               GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                               StudentName = Convert.ToString(dr["StudentName"]),
                               AdmissionNumber = Convert.ToString(dr["AdmissionNumber"])
                        });
                        }


                        // When rows are found, RecordCount equals the row count and the list is
                        // returned whole, together with the procedure's own Rcode and Rmessage.
                        // For example, three rows give RecordCount 3 and a three-item
                        // responseObject.
                        ru = new BO.ResponseStudent();
                        ru.RecordCount = (ds.Tables[0].Rows.Count);
                        ru.responseCode = Rcode;
                        ru.responseMessage = Rmessage;
                        ru.responseObject =objStudentList;

                    }
                    else
                    {
                        // An empty result discards the procedure's Rcode and Rmessage and reports
                        // code "0" with a fixed message. responseObject is not set here.
                        ru = new BO.ResponseStudent();
                        ru.RecordCount = (0);
                        ru.responseCode = ("0");
                        ru.responseMessage = ("record not exists");
                    }
                }

              
                return ru;
            }
            catch (Exception ex)
            {
                // The catch builds a new response with code "0" and the exception message.
                // RecordCount is not set, so it keeps the ResponseStudent default. Callers get
                // code "0" both for an empty result and for a failure, and can tell them apart
                // only by the message.
                ru = new BO.ResponseStudent();
                ru.responseCode = ("0");
                ru.responseMessage = (ex.Message);
                ru.responseObject = null;
                return ru;
            }
        }



        public BO.ResponseStudent2 SaveUpdateStudentNewImagewithGuardianInformation(BO.Student objStudent)
        {
            BO.ResponseStudent2 ru = null;
            try
            {
                System.Collections.Hashtable miscValues = new System.Collections.Hashtable();
                dal.CommandExecutor CommandExecutor = new dal.CommandExecutor(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                System.Data.DataSet ds = new DataSet();
                string[] tableNames = new string[] { "StudentMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@Action", System.Data.DbType.String, objStudent.Action, ParameterDirection.Input);
                // Every branch sends the same twenty-one parameters after @Action, filling what
                // the action uses and sending DBNull.Value for the rest. "get" passes only the
                // branch and SearchValue, with no class, section or student filter.
                if (objStudent.Action.ToLower() == "get")
                {
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SearchValue", System.Data.DbType.String, objStudent.SearchValue, ParameterDirection.Input);
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.InputOutput);
                    spParameters.Add("@FatherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Name", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Relation", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Mobile", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Name", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Relation", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Mobile", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@StudentName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherMob", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherMob", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // This test is a separate if that starts the else-if chain below. Because the
                // actions are distinct strings, "get" fails this test and every later one, so each
                // action still receives exactly one parameter set. "search" adds ClassId and
                // SectionId from objStudent to the branch and SearchValue.
                if (objStudent.Action.ToLower() == "search")
                {
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SearchValue", System.Data.DbType.String, objStudent.SearchValue, ParameterDirection.Input);
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.InputOutput);
                    spParameters.Add("@FatherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Name", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Relation", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Mobile", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Name", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Relation", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Mobile", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@StudentName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherMob", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherMob", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }
               else if (objStudent.Action.ToLower() == "getdetail")
                {

                    // "getdetail" targets one student by StudentId and BranchId and sends no
                    // search text or class filter.
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SearchValue", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Name", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Relation", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Mobile", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Name", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Relation", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Mobile", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@StudentName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FatherMob", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MotherMob", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objStudent.Action.ToLower() == "update")
                {
                    // Update writes the five image values, both guardians' name, relation and
                    // mobile, and the student, father and mother names from objStudent. Class,
                    // section and SearchValue stay DBNull.
                    spParameters.Add("@SearchValue", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    spParameters.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", System.Data.DbType.Int32,DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                    spParameters.Add("@FatherImage", System.Data.DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                    spParameters.Add("@MotherImage", System.Data.DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage1", System.Data.DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                    spParameters.Add("@GuardianImage2", System.Data.DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", System.Data.DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Name", System.Data.DbType.String, objStudent.Guardian1Name, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Relation", System.Data.DbType.String, objStudent.Guardian1Relation, ParameterDirection.Input);
                    spParameters.Add("@Guardian1Mobile", System.Data.DbType.String, objStudent.Guardian1Mobile, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Name", System.Data.DbType.String, objStudent.Guardian2Name, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Relation", System.Data.DbType.String, objStudent.Guardian2Relation, ParameterDirection.Input);
                    spParameters.Add("@Guardian2Mobile", System.Data.DbType.String, objStudent.Guardian2Mobile, ParameterDirection.Input);
                    spParameters.Add("@StudentName", System.Data.DbType.String, objStudent.StudentName, ParameterDirection.Input);
                    spParameters.Add("@FatherName", System.Data.DbType.String, objStudent.FatherName, ParameterDirection.Input);
                    spParameters.Add("@MotherName", System.Data.DbType.String, objStudent.MotherName, ParameterDirection.Input);
                    // @FatherMob and @MotherMob are filled from MobileNo1 and MobileNo2. These are
                    // the same properties the row mapping below fills from the MobileNo1 and
                    // MobileNo2 columns, so a read followed by an update round-trips them.
                    spParameters.Add("@FatherMob", System.Data.DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                    spParameters.Add("@MotherMob", System.Data.DbType.String, objStudent.MobileNo2, ParameterDirection.Input);

                }

              

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The output values are read only after this call returns. A database error here
                // lands in the catch.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_UpdateStudentNewImagewithGuadianinformation", ds, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                // Collects one profile per result row. Because it is a local, the rows reach the
                // caller only through ru.
                List<BO.studentprofiledetails> objStudentList2 = new List<BO.studentprofiledetails>();
               
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId, BranchId, ClassId and SectionId go through
                            // Convert.ToInt32, so a DBNull in any of them throws and the whole
                            // call returns the catch response. The other columns use
                            // Convert.ToString and become empty strings for DBNull. DOB is read as
                            // text, so a date column arrives formatted by Convert.ToString under
                            // the current culture.
                            objStudentList2.Add(new BO.studentprofiledetails
                            {
                               
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),

                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),

                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),

                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"])

                            });

                        }

                        // All profiles are wrapped in one Student2, so responseObject holds a
                        // single element whenever rows exist. For example, five rows give
                        // RecordCount 5 and one Student2 whose objStudentList2 has five entries.
                        var objStudentList3 = new List<BO.Student2>();


                        {

                            objStudentList3.Add(new BO.Student2
                            {
                                objStudentList2 = objStudentList2,

                            });
                        }
                        // RecordCount counts result rows, not elements of responseObject, and
                        // Rcode and Rmessage come straight from the procedure's outputs.
                        ru = new BO.ResponseStudent2();
                        ru.RecordCount = (ds.Tables[0].Rows.Count);
                        ru.responseCode = Rcode;
                        ru.responseMessage = Rmessage;
                        ru.responseObject = objStudentList3;

                    }
                    else
                    {
                        // As in the first method, an empty result replaces the procedure's outputs
                        // with code "0" and a fixed message, and it leaves responseObject unset.
                        ru = new BO.ResponseStudent2();
                        ru.RecordCount = (0);
                        ru.responseCode = ("0");
                        ru.responseMessage = ("record not exists");
                    }
                }


                return ru;
            }
            catch (Exception ex)
            {
                // Returns code "0" with the exception message and a null responseObject, leaving
                // RecordCount at its default. An empty result also uses code "0", so callers can
                // tell the two cases apart only by the message.
                ru = new BO.ResponseStudent2();
                ru.responseCode = ("0");
                ru.responseMessage = (ex.Message);
                ru.responseObject = null;
                return ru;
            }
        }
    }
}
