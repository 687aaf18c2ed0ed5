/*
 * Loads report card and award list data for one class section from SQL Server stored procedures
 * and returns it inside a single response object. Each public method builds its own
 * CommandExecutor from the connection string held in application state. It passes the branch,
 * class, section, a student or subject id and a term name, and gets several result sets back in
 * one DataSet. The sets are read by position and mapped row by row into typed lists, or serialized
 * to JSON in one case, then wrapped in one scholasticMasterBO. No fields are shared between calls,
 * so the methods can run in any order, but each needs a live web request.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Builds the data for one final report card. It fills five lists from the result sets of
        /// ReportCard.GetFinalReportCardReportDynamic and returns them inside a single
        /// scholasticMasterBO. Any exception, including a missing column or a non-numeric id,
        /// becomes responseCode "0" with the exception message and a null responseObject.
        /// </summary>
        public ResponsescholasticMasterBO GetFinalReportCardReportDynamic(scholasticMasterBO objscholasticMasterBO)
        {
            // This stays null until exactly one exit path fills it: the success path, the
            // null-data branch or the catch. Each path creates a new response object, so nothing
            // from an earlier call is reused.
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;

            // Everything from reading application state to building the response runs inside this
            // try. A database error, a missing result set, a missing column or a failed number
            // conversion all reach the catch below instead of reaching the caller as an exception.
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" hashtable in application state,
                // so this needs a live HttpContext. Called outside a web request,
                // HttpContext.Current is null, the call throws, and the catch below turns that
                // into a code "0" response.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                // ExecuteDataSet below gets this DataSet together with the table names. The
                // mapping code after it expects at least five tables, indexed from 0 to 4.
                DataSet ds = new DataSet();
                // Result sets are read back by position (Tables[0] to Tables[4]), not by these
                // names. The stored procedure must return school, scholastic, co-scholastic,
                // grade-subject and discipline rows in exactly this order. If it returns fewer
                // than five sets, an index lookup below throws and the caller gets a code "0"
                // response.
                string[] tableNames = { "SchoolMaster", "ScholasticStudentList", "CoscholasticStudentList", "GradeSubjectMarksList", "DisciplineStudentList" };
                SpParameters objspparam = new SpParameters(RdbmsType.SqlServer);
                objspparam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objspparam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objspparam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objspparam.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objspparam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);

                objspparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objspparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The output parameters are read only after the call returns. @Rcode and @Rmessage
                // are collected but do not affect the response built below, which depends only on
                // the rows returned.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetFinalReportCardReportDynamic", ds, tableNames, objspparam);
                // Convert.ToString(object) turns a null or DBNull output value into an empty
                // string rather than throwing, so these reads cannot fail even when the procedure
                // leaves the outputs unset.
                string strRcode = Convert.ToString(objspparam.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(objspparam.GetOutputParamValue("@Rmessage"));


                // These lists are locals. Each call builds new ones before filling them, so rows
                // from another call on the same instance are not carried into this result.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds != null)
                {

                    //--------------------------------------------SchoolMasterList-------------------------
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // One SchoolMasterList entry is added for each school row, in the order
                        // the procedure returns them. Several school rows reach the client as
                        // several entries, and nothing here picks one of them.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every school column goes through Convert.ToString, so a database
                            // NULL becomes an empty string rather than an error. A column missing
                            // from the result set makes the DataRow indexer throw, which fails the
                            // whole call with code "0". Palace, Releasingdate and
                            // TeacherSignaturePath are read here, so this procedure must return
                            // them.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {

                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AddressLine3 = Convert.ToString(dr["AddressLine3"]),
                                AddressLine4 = Convert.ToString(dr["AddressLine4"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                Palace = Convert.ToString(dr["Palace"]),
                                Releasingdate = Convert.ToString(dr["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"])


                            });
                        }
                    }

                    //--------------------------------------------ScholasticStudentList-------------------------
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Rows are copied one for one in the procedure's order, with no grouping
                        // by student, subject or test type. The ids and the IsOptional,
                        // IsAdditional and IsCompulsory flags go through Convert.ToInt32. A NULL
                        // in any of them throws and fails the whole report, and if the flags are
                        // bit columns, true becomes 1 and false becomes 0. MaxMarks, MarksObtain
                        // and the other text columns go through Convert.ToString, so a NULL
                        // becomes "" and non-numeric mark text passes through unchanged. Date
                        // values such as DOB or UploadDate are formatted with the server's current
                        // culture.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            // Some columns are mapped under other property names: SubjectMasterID
                            // goes to SubjectId and CommonMasterValueName goes to TestType.
                            // Renaming a column in the procedure means changing the matching key
                            // here.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TestType = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                MaxMarks = Convert.ToString(dr["MaxMarks"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                RemarksTerm1 = Convert.ToString(dr["RemarksTerm1"]),
                                CBSESubjectCode = Convert.ToString(dr["CBSESubjectCode"]),

                                Additional = Convert.ToString(dr["Additional"]),
                                IsOptional = Convert.ToInt32(dr["IsOptional"]),
                                IsAdditional = Convert.ToInt32(dr["IsAdditional"]),
                                IsCompulsory = Convert.ToInt32(dr["IsCompulsory"])


                            });
                        }
                    }
                    //--------------------------------------------CoscholasticStudentList-------------------------
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Co-scholastic rows carry one grade per term, read as strings, so a grade
                        // not yet entered arrives as an empty string. StudentId, ClassId,
                        // SectionId and CommonMasterValueCode must be non-NULL numbers, or the
                        // whole report fails with code "0".
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {

                            // Only nine columns are read here. Any other columns the procedure
                            // adds to this set are ignored, but each of these nine must be present
                            // under exactly this name.
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                GradeTerm1 = Convert.ToString(dr["GradeTerm1"]),
                                GradeTerm2 = Convert.ToString(dr["GradeTerm2"])
                            });
                        }
                    }
                    //--------------------------------------------GradeSubjectMarksList-------------------------
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        // Tables[3] is read even when the grade-subject set has no rows. The
                        // procedure must still return that set, even empty, so that the discipline
                        // rows stay at position 4.
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {

                            // This list is built from the same columns as the co-scholastic list
                            // above, with GradeTerm1 and GradeTerm2 kept as strings. Its rows
                            // differ only by which result set they come from.
                            objGradeSubjectMarksList.Add(new GradeSubjectMarksList
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                GradeTerm1 = Convert.ToString(dr["GradeTerm1"]),
                                GradeTerm2 = Convert.ToString(dr["GradeTerm2"])
                            });
                        }
                    }
                    //--------------------------------------------DisciplineStudentList-------------------------
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        // Discipline rows hold a single Marks value each, converted with
                        // Convert.ToString. Whatever text or number the column holds reaches the
                        // client as text, and NULL becomes an empty string.
                        foreach (DataRow dr in ds.Tables[4].Rows)
                        {

                            objDisciplineMarksList.Add(new DisciplineMarksList
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                Marks = Convert.ToString(dr["Marks"])
                            });
                        }
                    }


                    // The response always wraps exactly one scholasticMasterBO in a list, and the
                    // client reads index 0. Lists whose result set had no rows are returned empty,
                    // not null.
                    List<scholasticMasterBO> _scholasticMasterBO = new List<scholasticMasterBO>();
                    // Only the five lists are set on this object. Request fields such as BranchId,
                    // StudentId or TermName are not copied back, so the client sees them only
                    // through the columns inside the rows.
                    _scholasticMasterBO.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        SchoolMasterList = objSchoolMasterList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        GradeSubjectMarksList = objGradeSubjectMarksList


                    });
                    // The response is created only after every result set has been mapped without
                    // error, so a half-filled response is never returned. Any failure above leaves
                    // the variable null, and the catch builds a new response instead.
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = _scholasticMasterBO;
                    if (ds.Tables.Count > 0)
                    {
                        // Code "1" is set whenever the procedure returned tables, even if all five
                        // were empty. In that case RecordCount is 0 and every list is empty, so a
                        // client should check RecordCount or the lists, not the code alone.
                        objResponsescholasticMasterBO.responseCode = "1";
                        // This text is fixed and does not pass on the @Rmessage value read above.
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // Counts the rows of all five result sets together. For example, 1 school
                        // row + 40 scholastic + 12 co-scholastic + 12 grade-subject + 5 discipline
                        // rows gives RecordCount 66. It is a total of rows, not a count of
                        // students.
                        objResponsescholasticMasterBO.RecordCount = (ds.Tables[0].Rows.Count) + (ds.Tables[1].Rows.Count) + (ds.Tables[2].Rows.Count) + (ds.Tables[3].Rows.Count) + (ds.Tables[4].Rows.Count);

                    }
                    else
                    {
                        objResponsescholasticMasterBO.responseCode = "0";
                        objResponsescholasticMasterBO.responseMessage = "Record not found";
                        objResponsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = "0";
                    objResponsescholasticMasterBO.responseMessage = "Returning value is null";

                    objResponsescholasticMasterBO.responseObject = null;
                    return objResponsescholasticMasterBO;

                }
            }
            catch (Exception ex)
            {
                // RecordCount is not set on this path, so it keeps the default of a new
                // ResponsescholasticMasterBO.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                // Every exception type, from a database timeout to an InvalidCastException on a
                // NULL id column, gets the same code "0". Only responseMessage tells the failures
                // apart.
                objResponsescholasticMasterBO.responseCode = "0";

                // Only the exception message reaches the client. The stack trace and the exception
                // type are dropped here.
                objResponsescholasticMasterBO.responseMessage = ex.Message.ToString();
                // Unlike the success path, where responseObject always holds a one-element list,
                // it is null here. The client must check responseCode before indexing into it.
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached after the success branch. The null-data branch and the catch both return
            // before this point.
            return objResponsescholasticMasterBO;
        }


        /// <summary>
        /// Builds an award list for one subject of a class section and term. Unlike the report card
        /// methods, it does not map the student rows to objects. It passes them to the client as a
        /// JSON string, so the columns the procedure returns become the fields the client sees.
        /// </summary>
        public ResponsescholasticMasterBO GetAwardListCommon(scholasticMasterBO objscholasticMasterBO)
        {
            // The response has the same shape as in the report card methods, but the
            // scholasticMasterBO inside it carries a JSON string and the school list instead of
            // typed mark lists.
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;

            // Failures below, including a missing second result set, a missing connection setting
            // or a column missing from the school rows, end in the catch and return code "0" with
            // the exception message.
            try
            {
                // This stays an empty string when the student result set has no rows. The client
                // receives "" rather than "[]" and must handle both.
                string dtaStudentStringOut = string.Empty;

                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Read by position: Tables[0] must hold the school row(s) and Tables[1] the
                // student rows. If the procedure returns a single set, Tables[1] throws and the
                // caller gets a code "0" response.
                string[] tableName = { "SchoolMaster", "ScholasticStudentList" };
                SpParameters objspparam = new SpParameters(RdbmsType.SqlServer);

                objspparam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objspparam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objspparam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // Filters on SubjectId instead of StudentId, so the result covers every student of
                // the section for that subject.
                objspparam.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                objspparam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);

                objspparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objspparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAwardListCommon", ds, tableName, objspparam);
                string strRcode = Convert.ToString(objspparam.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(objspparam.GetOutputParamValue("@Rmessage"));


                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds != null)
                {

                    //--------------------------------------------SchoolMasterList-------------------------
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // One entry for each school row, in procedure order. Text columns that are
                        // NULL become empty strings, and a missing column throws.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This mapping stops at BranchLogo. Palace, Releasingdate and
                            // TeacherSignaturePath stay unset, so the procedure does not need to
                            // return those columns.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {

                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AddressLine3 = Convert.ToString(dr["AddressLine3"]),
                                AddressLine4 = Convert.ToString(dr["AddressLine4"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"])
                            });
                        }
                    }
                    //--------------------------------------------ScholasticStudentList-------------------------

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Newtonsoft.Json writes a DataTable as an array of objects keyed by
                        // column name, for example [{"RollNo":"1","Marks":"45"}]. Adding, removing
                        // or renaming a column in the procedure therefore changes the JSON the
                        // client parses, with no change here.
                        dtaStudentStringOut = JsonConvert.SerializeObject(ds.Tables[1]);
                    }


                    // The wrapped object carries only two values: the JSON text, which may be an
                    // empty string, and the school list, which may be empty. The typed mark lists
                    // are not assigned here.
                    List<scholasticMasterBO> _scholasticMasterBO = new List<scholasticMasterBO>();
                    _scholasticMasterBO.Add(new scholasticMasterBO
                    {
                        dtaScholasticString = dtaStudentStringOut,
                        SchoolMasterList = objSchoolMasterList


                    });
                    // Created only after serialization and mapping have both succeeded. An error
                    // while writing the JSON reaches the catch like any database error.
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = _scholasticMasterBO;
                    if (ds.Tables.Count > 0)
                    {
                        // Code "1" is returned even when both sets are empty. Then
                        // dtaScholasticString is "" and RecordCount is 0.
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // Counts school rows plus student rows. For example, 1 school row and 35
                        // students give 36.
                        objResponsescholasticMasterBO.RecordCount = (ds.Tables[0].Rows.Count) + (ds.Tables[1].Rows.Count);

                    }
                    else
                    {
                        objResponsescholasticMasterBO.responseCode = "0";
                        objResponsescholasticMasterBO.responseMessage = "Record not found";
                        objResponsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = "0";
                    objResponsescholasticMasterBO.responseMessage = "Returning value is null";

                    objResponsescholasticMasterBO.responseObject = null;
                    return objResponsescholasticMasterBO;

                }
            }
            catch (Exception ex)
            {
                // As in the report card methods, only the exception message is kept,
                // responseObject is null, and RecordCount is not set.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";

                objResponsescholasticMasterBO.responseMessage = ex.Message.ToString();
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached after the success branch. Both failure branches return earlier.
            return objResponsescholasticMasterBO;
        }

        /// <summary>
        /// Primary-level report card variant. It calls ReportCard.GetFinalReportCardPrimary, which
        /// returns four result sets with no grade-subject set, so GradeSubjectMarksList is never
        /// filled and reaches the client as an empty list that is not attached to the response.
        /// </summary>
        public ResponsescholasticMasterBO GetFinalReportCardReportPrimaryZENRATIA(scholasticMasterBO objscholasticMasterBO)
        {
            // The flow of results matches GetFinalReportCardReportDynamic: this stays null until
            // the success path, the null-data branch or the catch creates a response.
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;

            // Everything through building the response is inside this try. A procedure that
            // returns fewer than four sets, or a NULL in any column read with Convert.ToInt32,
            // ends in the catch with code "0".
            try
            {
                Hashtable ht = new Hashtable();
                // Uses the same ConnectionString entry as the other two methods, so all three
                // procedures must be reachable through one connection.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                // Four positions here: school, scholastic, co-scholastic, discipline. The
                // discipline rows come from Tables[3], not Tables[4] as in the dynamic variant, so
                // the two methods cannot share an index layout.
                string[] tableNames = { "SchoolMaster", "ScholasticStudentList", "CoscholasticStudentList", "DisciplineStudentList" };
                SpParameters objspparam = new SpParameters(RdbmsType.SqlServer);
                objspparam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objspparam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objspparam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // These are the same five inputs as in the dynamic variant, so a caller can send
                // the same request object to either method. Only the procedure called and the
                // layout of its result sets differ.
                objspparam.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objspparam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);

                objspparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objspparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ReportCard.GetFinalReportCardPrimary must return at least four sets in the
                // listed order. Only Tables[0] to Tables[3] are read, so any further set is
                // ignored.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetFinalReportCardPrimary", ds, tableNames, objspparam);
                string strRcode = Convert.ToString(objspparam.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(objspparam.GetOutputParamValue("@Rmessage"));


                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds != null)
                {

                    //--------------------------------------------SchoolMasterList-------------------------
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Unlike the award list mapping, this one requires Palace,
                            // Releasingdate and TeacherSignaturePath, so the primary procedure
                            // must return those columns in its school set.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {

                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AddressLine3 = Convert.ToString(dr["AddressLine3"]),
                                AddressLine4 = Convert.ToString(dr["AddressLine4"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                Palace = Convert.ToString(dr["Palace"]),
                                Releasingdate = Convert.ToString(dr["Releasingdate"]),

                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"])


                            });
                        }
                    }

                    //--------------------------------------------ScholasticStudentList-------------------------
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Primary scholastic rows use different source columns from the dynamic
                        // variant. SubjectID and Subject give the subject, SubSubjectId and
                        // SubSubject give a second level, and MarksGrade is stored in MarksObtain.
                        // MaxMarks, CommonMasterCode, IsOptional, IsAdditional, IsCompulsory,
                        // CBSESubjectCode, MobileNo1, ImagePath and RemarksTerm1 are not read, so
                        // each entry keeps its default values for them.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            // SubSubjectId goes through Convert.ToInt32, so a subject row with no
                            // sub-subject must still carry a non-NULL number there. Otherwise the
                            // whole call fails with code "0".
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                SubjectId = Convert.ToInt32(dr["SubjectID"]),
                                SubjectName = Convert.ToString(dr["Subject"]),
                                SubSubjectId = Convert.ToInt32(dr["SubSubjectId"]),
                                SubSubject = Convert.ToString(dr["SubSubject"]),
                                TestType = Convert.ToString(dr["CommonMasterValueName"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                MarksObtain = Convert.ToString(dr["MarksGrade"])


                            });
                        }
                    }
                    //--------------------------------------------CoscholasticStudentList-------------------------
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Rows are added one for one. This set carries more student detail per row
                        // than the dynamic co-scholastic set, and CommonMasterCode here must be a
                        // non-NULL number.
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {

                            // Co-scholastic rows here carry Marks and student details instead of
                            // GradeTerm1 and GradeTerm2. The client must read Marks for this
                            // variant.
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                Marks = Convert.ToString(dr["Marks"]),
                               UploadDate = Convert.ToString(dr["UploadDate"])
                         
                            });
                        }
                    }
                    //--------------------------------------------DisciplineStudentList-------------------------
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        // Discipline rows come from position 3 here but use the same eight columns
                        // and conversions as the dynamic variant's discipline mapping, so one
                        // procedure-side layout suits both.
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {

                            objDisciplineMarksList.Add(new DisciplineMarksList
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                Marks = Convert.ToString(dr["Marks"])
                            });
                        }
                    }


                    // GradeSubjectMarksList is not assigned on this object, so it holds whatever a
                    // new scholasticMasterBO gives it. In the dynamic variant the list is always
                    // set, either empty or filled.
                    List<scholasticMasterBO> _scholasticMasterBO = new List<scholasticMasterBO>();
                    _scholasticMasterBO.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        SchoolMasterList = objSchoolMasterList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList


                    });
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    // On this path responseObject always holds exactly one scholasticMasterBO, as
                    // in the dynamic variant, so a client reads index 0 with either method.
                    objResponsescholasticMasterBO.responseObject = _scholasticMasterBO;
                    if (ds.Tables.Count > 0)
                    {
                        // As in the other methods, code "1" only means tables came back. Four
                        // empty sets still give code "1" with RecordCount 0.
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // Counts the rows of the four result sets. For example, 1 + 60 + 10 + 4
                        // gives 71.
                        objResponsescholasticMasterBO.RecordCount = (ds.Tables[0].Rows.Count) + (ds.Tables[1].Rows.Count) + (ds.Tables[2].Rows.Count) + (ds.Tables[3].Rows.Count);

                    }
                    else
                    {
                        objResponsescholasticMasterBO.responseCode = "0";
                        objResponsescholasticMasterBO.responseMessage = "Record not found";
                        objResponsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = "0";
                    objResponsescholasticMasterBO.responseMessage = "Returning value is null";

                    objResponsescholasticMasterBO.responseObject = null;
                    return objResponsescholasticMasterBO;

                }
            }
            catch (Exception ex)
            {
                // RecordCount is left unset, and the message alone tells the client what failed,
                // for example the DataRow indexer naming a column the procedure did not return.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";

                objResponsescholasticMasterBO.responseMessage = ex.Message.ToString();
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached after the success branch. Both failure branches return before this point.
            return objResponsescholasticMasterBO;
        }

    }
}
