/*
 * Builds report-card data and saves attribute marks by calling SQL Server stored procedures. The
 * connection string is read from the application's "Setting" hashtable on each call. The
 * report-card reader maps thirteen result sets by position into typed lists, turns the last set
 * into a JSON string, and puts everything into a single scholasticMasterBO inside a response. The
 * saver packs the posted marks into a table-valued parameter and returns the procedure's own code
 * and message. The compile-list reader maps three result sets the same way into a generic
 * response. Nothing is kept between calls, and every caught exception becomes a response with code
 * "0" and the exception message.
 */
using BusinessLayer.CommonClass;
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
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Runs ReportCard.GetReportCard2024ZENRATIA for one branch, school, session, class,
        /// section and student and reads its result sets. Each set becomes a list, and all the
        /// lists go onto one scholasticMasterBO. On success the response has code "1", a
        /// single-element responseObject and a RecordCount taken from the first seven tables. Any
        /// failure, including a missing column, a null in an integer column or too few result sets,
        /// is caught and returned as code "0" with the exception text.
        /// </summary>
        public ResponsescholasticMasterBO GetReportCard2024ZENRATIA(scholasticMasterBO objscholasticMasterBO)
        {
            // Stays null until one of the branches below builds the response, so every exit path
            // must assign it before returning.
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                // Defaults to an empty string, and stays empty when the attribute result set has
                // no rows, so callers get "" rather than null in dtasstring.
                string attRecords = string.Empty;
                Hashtable result = new Hashtable();
                // The connection string comes from the Application state of the current HTTP
                // request. Outside a request HttpContext.Current is null, so this line throws and
                // the catch block turns that into a code "0" response.
                CommandExecutor execE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The rows below are read strictly by table index 0 to 12, so the procedure must
                // return its result sets in exactly this order. These names are passed to the
                // executor alongside the data set, but the mapping code never looks tables up by
                // name.
                string[] dt = { "SchoolMaster", "ScholasticStudentList", "ScholasticHeader", "CoscholasticStudentList", "DisciplineStudentList", "OtherDetailStudentList", "GradeSubjectStudentList", "Top5", "Last5", "AllStudent", "RemarksList", "ResultList", "AttributeList" };
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                // The inputs are bound by parameter name, so their order here does not matter.
                // Session is sent as a string while the ids are 32-bit integers.
                paramList.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);                
                paramList.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                paramList.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                paramList.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                // Both output parameters must be declared before execution so the procedure can
                // write into them. They are read back right after the call.
                paramList.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                paramList.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // Fills ds with one DataTable per result set.
                execE.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetReportCard2024ZENRATIA", ds, dt, paramList);
                string Rcode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                // These lists are locals, so concurrent calls on the shared instance never put one
                // call's lists into another call's response.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticHeaderList> objScholasticHeaderList = new List<ScholasticHeaderList>();
                List<CoscholasticList1> objCoScholasticList = new List<CoscholasticList1>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList1 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList2 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList3 = new List<ScholasticStudentsMarksList>();
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();
                List<RemarksList> objRemarksList = new List<RemarksList>();
                List<ResultList> objResultList = new List<ResultList>();

                if (ds != null)
                {
                    // Each result set is guarded by its own row-count check, so an empty set
                    // leaves its list empty but still non-null in the response. Indexing a table
                    // the procedure did not return throws and ends in the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every school field goes through Convert.ToString, so a database NULL
                            // becomes an empty string rather than failing.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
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
                    // The per-student, per-subject, per-exam-tool marks rows. Note the
                    // column-to-property renames: SubjectMasterID feeds SubjectId and
                    // AssignedMaxMarks feeds AssignedMaximumMarks.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Convert.ToInt32 on a DBNull value throws InvalidCastException. A
                            // NULL in any integer column here, such as Gender or ExamToolId,
                            // therefore fails the whole call with code "0" instead of skipping the
                            // row.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                Gender = Convert.ToInt32(dr["Gender"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                CBSESubjectCode = Convert.ToString(dr["CBSESubjectCode"]),
                                HouseName = Convert.ToString(dr["HouseName"]),                                
                                IsOptional = Convert.ToInt32(dr["IsOptional"]),
                                IsAdditional = Convert.ToInt32(dr["IsAdditional"]),
                                IsCompulsory = Convert.ToInt32(dr["IsCompulsory"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamMonth = Convert.ToString(dr["ExamMonth"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                                SectionRank = Convert.ToString(dr["SectionRank"]),
                                ClassRank = Convert.ToString(dr["ClassRank"]),
                                RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                                RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                SRNNo = Convert.ToString(dr["SRNNo"])
                            });
                        }
                    }
                    // Column headers for the marks grid: one row per exam and exam tool, with the
                    // assigned maximum kept as a string.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objScholasticHeaderList.Add(new ScholasticHeaderList
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                AssignedMaxMarks = Convert.ToString(dr["AssignedMaxMarks"])

                            });
                        }
                    }
                    // Co-scholastic, discipline, other-detail and grade-subject rows (tables 3 to
                    // 6) all carry the same seven columns. They differ only in which list type
                    // receives them, so a column added to one set must be mapped in its own block.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            objCoScholasticList.Add(new CoscholasticList1
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }
                    }

                    // Discipline rows come from table 4 and go to DisciplineMarksList, even though
                    // the table array lists this set fifth.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[4].Rows)
                        {

                            objDisciplineMarksList.Add(new DisciplineMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }
                        
                    }

                    // Table 5 is the other-detail set and is mapped into StudentsMarksList.
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[5].Rows)
                        {
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }
                    }
                    // Table 6 is the grade-subject set, mapped into GradeSubjectMarksList with the
                    // same columns as the three blocks above.
                    if (ds.Tables[6].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[6].Rows)
                        {

                            objGradeSubjectMarksList.Add(new GradeSubjectMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }
                    }
                    // Table 7 becomes Top5. It uses different column names from table 1:
                    // StudentMasterId, ClassMasterId, ClassMasterName and Section map to the usual
                    // id and name properties, and Total goes into MarksObtain as a string.
                    if (ds.Tables[7].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[7].Rows)
                        {
                            objScholasticStudentsMarksList1.Add(new ScholasticStudentsMarksList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToInt32(dr["Section"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MarksObtain = Convert.ToString(dr["Total"]),
                                Percentage = Convert.ToString(dr["Percentage"])
                            });
                        }
                    }   

                    // Table 8 becomes Last5 and uses exactly the same column mapping as Top5. The
                    // two sets differ only in which rows the procedure returns.
                    if (ds.Tables[8].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[8].Rows)
                        {
                            objScholasticStudentsMarksList2.Add(new ScholasticStudentsMarksList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToInt32(dr["Section"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MarksObtain = Convert.ToString(dr["Total"]),
                                Percentage = Convert.ToString(dr["Percentage"])
                            });
                        }
                    }
                    // Table 9 becomes AllStudent. It reuses ScholasticStudentsMarksList only for
                    // four summary fields: girl, boy and total counts, plus a percentageBetween
                    // string. All other properties are left at their defaults.
                    if (ds.Tables[9].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[9].Rows)
                        {
                            objScholasticStudentsMarksList3.Add(new ScholasticStudentsMarksList
                            {
                                Girls = Convert.ToInt32(dr["Girls"]),
                                TotalStudent = Convert.ToInt32(dr["TotalStudent"]),
                                percentageBetween = Convert.ToString(dr["percentageBetween"]),
                                Boys = Convert.ToInt32(dr["Boys"])
                            });
                        }
                    }
                    // Remarks rows keep ClassId and SectionId as strings, unlike the integer ids
                    // in the marks lists, and carry Session and ExamCategory with each row.
                    if (ds.Tables[10].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[10].Rows)
                        {
                            objRemarksList.Add(new RemarksList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                Session = Convert.ToString(dr["Session"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"])
                            });
                        }
                    }   

                    // Result rows are read with the same columns as the remarks rows, only into
                    // ResultList.
                    if (ds.Tables[11].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[11].Rows)
                        {
                            objResultList.Add(new ResultList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                Session = Convert.ToString(dr["Session"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"])
                            });
                        }
                    }
                    // The attribute set is not mapped to a type. Newtonsoft serializes the whole
                    // DataTable as a JSON array with one object per row, keyed by column name, so
                    // new columns reach the client without code changes here.
                    if (ds.Tables[12].Rows.Count > 0)
                    {
                        attRecords = JsonConvert.SerializeObject(ds.Tables[12]);
                    }   
                    

                    // The response always wraps exactly one scholasticMasterBO that holds every
                    // list, so clients read responseObject[0].
                    List<scholasticMasterBO> objList = new List<scholasticMasterBO>();
                    objList.Add(new scholasticMasterBO()
                    {
                        SchoolMasterList = objSchoolMasterList,
                        ScholasticHeaderList = objScholasticHeaderList,
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        CoscholasticList = objCoScholasticList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        GradeSubjectMarksList = objGradeSubjectMarksList,
                        Top5 = objScholasticStudentsMarksList1,
                        Last5 = objScholasticStudentsMarksList2,
                        AllStudent = objScholasticStudentsMarksList3,
                        RemarksList = objRemarksList,
                        ResultList = objResultList,
                        dtasstring = attRecords
                    });
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = objList;
                    // This check runs only after tables 0 to 12 have already been indexed above,
                    // so reaching it means at least thirteen tables exist.
                    if (ds.Tables.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // RecordCount adds the row counts of tables 0 to 6 only. The top, last,
                        // summary, remarks, result and attribute sets are not counted. For
                        // example, 1 school row + 120 marks rows + 6 headers + 10 + 4 + 3 + 8
                        // gives 152.
                        objResponsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count + ds.Tables[5].Rows.Count + ds.Tables[6].Rows.Count;
                    }
                    else
                    {
                        // A response with code "0" that still carries objList, unlike the other
                        // failure paths, which set responseObject to null.
                        objResponsescholasticMasterBO.responseCode = "0";
                        objResponsescholasticMasterBO.responseMessage = "Record not found";
                        objResponsescholasticMasterBO.RecordCount = 0;
                    }
                }
                else
                {
                    // Failure response with a null responseObject, returned immediately.
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = "0";
                    objResponsescholasticMasterBO.responseMessage = "Returning value is null";
                    objResponsescholasticMasterBO.responseObject = null;
                    return objResponsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the settings lookup, database call or column conversion ends
                // here. The exception message is passed to the caller as responseMessage with code
                // "0".
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached only through the success branch, after objResponsescholasticMasterBO has
            // been assigned.
            return objResponsescholasticMasterBO;
        }

        public ResponsescholasticMasterBO SaveAttributeMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                // Columns are added without types, so each is a string column. SQL Server maps
                // table-valued parameter columns by position, so this column order must match the
                // table type the procedure expects.
                DataTable dtt = new DataTable();
                dtt.Columns.Add("RowNo");
                dtt.Columns.Add("StudentId");
                dtt.Columns.Add("BranchId");
                dtt.Columns.Add("ExamId");
                dtt.Columns.Add("ClassId");
                dtt.Columns.Add("SectionId");
                dtt.Columns.Add("SemiAttributeId");
                dtt.Columns.Add("DescriptiveId");
                dtt.Columns.Add("CreatedBy");

                // RowNo is a 1-based sequence in list order: three posted entries get RowNo 1, 2
                // and 3.
                int iii = 1;
                // An empty list sends a table with no rows. A null ScholasticMarksList throws here
                // and is returned as code "0" with the exception message.
                foreach (ScholasticMarksList s in objscholasticMasterBO.ScholasticMarksList)
                {
                    // Values go in positionally, in the same order as the columns declared above.
                    // Reordering either list shifts data into the wrong column.
                    dtt.Rows.Add(new object[] { iii, s.StudentId, s.BranchId, s.ExamId,s.ClassId, s.SectionId, s.SemiAttributeId, s.DescriptiveId, s.CreatedBy });
                    iii++;
                }
                Hashtable result = new Hashtable();
                CommandExecutor execE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                // SqlDbType.Structured marks the DataTable as a table-valued parameter, so all
                // rows reach the procedure in a single round trip.
                paramList.AddSQL("@AttributeMarks", SqlDbType.Structured, dtt, ParameterDirection.Input);
                paramList.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                paramList.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Runs the save without reading result sets. The outcome is reported only through
                // the two output parameters.
                execE.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveAttributeMarksEntry", paramList);
                // The database's own code and message become the response unchanged. Success and
                // failure text are therefore decided by the procedure, and a NULL output becomes
                // an empty string.
                string Rcode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = Rcode;
                    objResponsescholasticMasterBO.responseMessage = RMessage;
                    objResponsescholasticMasterBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // Exceptions from building the table, reading settings or running the procedure
                // come back as code "0" with the exception message.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            return objResponsescholasticMasterBO;
        }
        /// <summary>
        /// Runs [ReportCard].[CompilelistForReportcardToolWise] for a class, section, exam tool and
        /// exam, and maps three result sets. These are the student marks rows, the tool list and
        /// the subject-tool counts. The result is a single scholasticMasterBO inside a
        /// ResponseClass whose message and code come from the procedure.
        /// </summary>
        public ResponseClass<scholasticMasterBO> CompilelistForReportcardTooWise(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable result = new Hashtable();
                CommandExecutor execE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Result sets are read by index 0 to 2, so the procedure must return them in this
                // order.
                string[] dt = { "SchoolMaster", "CompileTool", "CompilesubjectToolcount" };
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);               
                paramList.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                paramList.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // ExamId is sent as a 64-bit integer and ExamtoolId as a 32-bit one. The parameter
                // names must match the procedure's exactly, including their letter case as written
                // here.
                paramList.Add("@ExamtoolId", DbType.Int32, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);

                paramList.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                paramList.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                execE.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[CompilelistForReportcardToolWise]", ds, dt, paramList);
                string Rcode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));

                // These lists are also locals, as in the report card method.
                List<CompileListMarksList> objCompileListMarksList = new List<CompileListMarksList>();
                List<CompileToollist> objCompileToollist = new List<CompileToollist>();
                List<CompilesubjectToolcount> objCompilesubjectToolcount = new List<CompilesubjectToolcount>();
                // Everything below, including reading tables 1 and 2, happens only when the marks
                // set has rows. An empty marks set returns the "Returning value is null" response
                // even if the other sets have data.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every field is read with Convert.ToString, so NULL columns become empty
                        // strings instead of throwing. The ids therefore reach the client as
                        // strings. StudentMasterId feeds StudentId, and AssignedMaxMarks feeds
                        // AssignedMaximumMarks.
                        objCompileListMarksList.Add(new CompileListMarksList
                        {
                            StudentId = Convert.ToString(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            ClassId = Convert.ToString(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToString(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            DOB = Convert.ToString(dr["DOB"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            SubjectId = Convert.ToString(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            ExamId = Convert.ToString(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamToolId = Convert.ToString(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                            AssignExamToolId = Convert.ToString(dr["AssignExamToolId"]),
                            MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"])
                        });
                    }
                    // Tool rows describe, per subject and exam, each assigned exam tool and its
                    // maximum marks.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objCompileToollist.Add(new CompileToollist
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToString(dr["SubjectId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToString(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToString(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToString(dr["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"])
                            });
                        }
                    }

                    // Subject-tool rows carry the same identifying columns as the tool list but
                    // without the assignment id or maximum marks.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objCompilesubjectToolcount.Add(new CompilesubjectToolcount
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToString(dr["SubjectId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToString(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToString(dr["ExamToolId"])
                            });
                        }
                    }


                    // As in the report card, one scholasticMasterBO carries all three lists, so
                    // clients read the first element.
                    List<scholasticMasterBO> objList = new List<scholasticMasterBO>();
                    objList.Add(new scholasticMasterBO()
                    {
                        CompileListMarksList = objCompileListMarksList,
                        CompileToollist = objCompileToollist,
                        CompilesubjectToolcount = objCompilesubjectToolcount
                    });
                    if (ds.Tables.Count > 0)
                    {
                        // Passes the procedure's @Rmessage and @Rcode through as the response
                        // message and code. The count is the number of marks rows only: 40 marks
                        // rows give 40, whatever tables 1 and 2 hold.
                        return new ResponseClass<scholasticMasterBO>(RMessage, Rcode, ds.Tables[0].Rows.Count, objList);
                    }
                    else
                    {
                        // Failure response with code "0", a zero count and no data.
                        return new ResponseClass<scholasticMasterBO>("Record not found", "0", 0, null);
                    }
                }
                else
                {
                    return new ResponseClass<scholasticMasterBO>("Returning value is null", "0", 0, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing column or a missing HTTP context, becomes a
                // response with code "0" carrying its message.
                return new ResponseClass<scholasticMasterBO>(ex.Message, "0", 0, null);
            }
        }
       

    }
}
