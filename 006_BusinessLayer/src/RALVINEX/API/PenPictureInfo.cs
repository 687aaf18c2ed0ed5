/*
 * Saves and reads a student's pen-picture record through SQL Server stored procedures and reshapes
 * the returned result sets into one PenPictureInfoBO wrapped in a ResponsePenPictureInfoBO.
 * SaveUpatePenPictureInfo packs the per-subcategory statuses and the activity entries into two
 * DataTables sent as table-valued parameters, runs the save procedure and maps the record it
 * returns. getPenPictureInfo sends only the action, branch and student keys. Both methods read up
 * to four result tables in the same order (student header, evaluation and activity rows, medical
 * rows, subcategory status rows) with the same mapping code. Both take the connection string from
 * the application's "Setting" hashtable and turn any exception into responseCode "0" with the
 * exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class PenPictureInfo
    {
        private static PenPictureInfo objPenPictureInfo;
        /// <summary>
        /// Creates the instance on the first read and hands back that same object on every later
        /// read; callers reach both methods through this property.
        /// </summary>
        public static PenPictureInfo _getInstance
        {
            get
            {
                if (objPenPictureInfo == null)
                {
                    objPenPictureInfo = new PenPictureInfo();
                }
                return objPenPictureInfo;
            }
        }

        private List<PenPictureInfoBO> objPenPictureInfoList { get; set; }
        private List<AptitudeAchievements> ObjEvaluationAptitudeAchievementsList { get; set; }
        private List<penPictureMedicalDeatils> objpenPictureMedicalDeatilsList { get; set; }
        private List<penPictureSubcategoryStatus> objpenPictureSubcategoryStatusList { get; set; }

        public ResponsePenPictureInfoBO SaveUpatePenPictureInfo(PenPictureInfoBO objPenPictureInfoBO)
        {
            // Created before the try so that the catch block can still fill it, and it is the
            // object returned on every path.
            ResponsePenPictureInfoBO objResponsePenPictureInfoBO = new ResponsePenPictureInfoBO();

            try
            {
                // Create Table-Valued Parameters (TVPs)
                DataTable dtStatusList = new DataTable();
                DataTable dtActivity = new DataTable();
                // A table-valued parameter is matched to its SQL table type by column position, so
                // these three columns must stay in the order the procedure's table type declares
                // them.
                dtStatusList.Columns.Add("SubCategoryId", typeof(int));
                dtStatusList.Columns.Add("Proficient", typeof(int));
                dtStatusList.Columns.Add("developing", typeof(int));

                // All six activity values travel as strings, including Evaluation, which the
                // read-back mapping converts to int. The same positional matching applies to this
                // table.
                dtActivity.Columns.Add("Sports", typeof(string));
                dtActivity.Columns.Add("Evaluation", typeof(string));
                dtActivity.Columns.Add("Dramatics", typeof(string));
                dtActivity.Columns.Add("Swimming", typeof(string));
                dtActivity.Columns.Add("Debate_Recitation", typeof(string));
                dtActivity.Columns.Add("Others", typeof(string));

                // Adds one row per status entry. For example, entries {SubCategoryId 4, Proficient
                // 1, developing 0} and {SubCategoryId 7, Proficient 0, developing 1} give rows
                // (4,1,0) and (7,0,1). An empty list sends an empty table; a null list throws here
                // and the catch reports it.
                foreach (var item in objPenPictureInfoBO.StatusListList)
                {
                    dtStatusList.Rows.Add(item.SubCategoryId, item.Proficient , item.developing);
                }

                // Adds one activity row per entry, in the column order declared above. A null
                // aptitudeAchievementsList throws and ends in the catch.
                foreach (var item in objPenPictureInfoBO.aptitudeAchievementsList)
                {
                    dtActivity.Rows.Add(item.Sports, item.Evaluation, item.Dramatics, item.Swimming, item.Debate_Recitation, item.Others);
                }

                DataSet dsResultValue = new DataSet();

                // Outside a web request HttpContext.Current is null and this line throws, which
                // the catch reports as code "0". The second constructor argument is passed as
                // given.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Names for the returned result sets in order. The mapping below reads them by
                // index 0 to 3, so the procedure's result order is what counts.
                string[] tables = { "StudentMaster", "evaluationDetails", "medicalDetails", "SubcategoryStatus" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Action is fixed to "Save" here, whereas getPenPictureInfo takes it from the
                // caller.
                param.Add("@Action", DbType.String, "Save", ParameterDirection.Input);
                param.Add("@StatusId", DbType.Int32, objPenPictureInfoBO.StatusId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objPenPictureInfoBO.BranchId, ParameterDirection.Input);
                param.Add("@StudentId", DbType.Int32, objPenPictureInfoBO.StudentId, ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objPenPictureInfoBO.CategoryId, ParameterDirection.Input);
                param.Add("@TeacherRemark", DbType.String, objPenPictureInfoBO.TeacherRemark, ParameterDirection.Input);
                param.Add("@Scholastic", DbType.String, objPenPictureInfoBO.Scholastic, ParameterDirection.Input);
                param.Add("@CoScholastic", DbType.String, objPenPictureInfoBO.CoScholastic, ParameterDirection.Input);
                param.Add("@COUNSELLORRECORD", DbType.String, objPenPictureInfoBO.COUNSELLORRECORD, ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.String, objPenPictureInfoBO.CreatedBy, ParameterDirection.Input);
                param.AddSQL("@TVP_SubCategoryStatus", SqlDbType.Structured, dtStatusList, ParameterDirection.Input);
                param.AddSQL("@TVP_Activity", SqlDbType.Structured, dtActivity, ParameterDirection.Input);
                // The caller's IP address is recorded with every save.
                param.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The procedure fills these two output parameters. Rcode is declared as a 16-bit
                // integer and later turned into a string for the response.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Besides writing the record, the procedure returns the saved data as result sets
                // that the code below maps back into objects.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveUpdatePenPictureSubCatgoryStatus_27Oct2025]", dsResultValue, tables, param);// Save

                // Output values are only available after ExecuteDataSet returns. Convert.ToString
                // yields an empty string when a value comes back null or DBNull.
                string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<PenPictureInfoBO> objPenPictureInfoList = new List<PenPictureInfoBO>();
                List<AptitudeAchievements> ObjEvaluationAptitudeAchievementsList = new List<AptitudeAchievements>();
                List<penPictureMedicalDeatils> objpenPictureMedicalDeatilsList = new List<penPictureMedicalDeatils>();
                List<penPictureSubcategoryStatus> objpenPictureSubcategoryStatusList = new List<penPictureSubcategoryStatus>();
               
                if (dsResultValue != null)
                {
                    // If the procedure returned no result set, indexing Tables[0] throws and the
                    // catch reports code "0". Only the first student row is mapped, while
                    // RecordCount below reports the full row count, so three rows give one record
                    // object with RecordCount 3.
                    if (dsResultValue.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = dsResultValue.Tables[0].Rows[0];
                        // Convert.ToInt32 throws on DBNull in StudentId, ClassId, SectionId or
                        // RollNo, which sends the whole call to the catch; Convert.ToString turns
                        // DBNull text columns into empty strings. The three child lists start
                        // empty, so callers get empty lists rather than null when a later table is
                        // absent or has no rows.
                        PenPictureInfoBO objparentReport = new PenPictureInfoBO
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            RollNo = Convert.ToInt32(dr["RollNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            SiblingName = Convert.ToString(dr["SiblingName"]),
                            SiblingClass = Convert.ToString(dr["SiblingClass"]),
                            Session = Convert.ToString(dr["Session"]),                            
                            COUNSELLORRECORD = Convert.ToString(dr["COUNSELLORRECORD"]),
                            TeacherRemark = Convert.ToString(dr["TeacherRemark"]),
                            Scholastic = Convert.ToString(dr["Scholastic"]),
                            CoScholastic = Convert.ToString(dr["CoScholastic"]),
                            aptitudeAchievementsList = new List<AptitudeAchievements>(),
                            penPictureMedicalDeatilsList = new List<penPictureMedicalDeatils>(),
                            penPictureSubcategoryStatusList = new List<penPictureSubcategoryStatus>()
                        };

                        //Evaluation/Aptitudes/Achievements
                        if (dsResultValue.Tables.Count > 1 && dsResultValue.Tables[1].Rows.Count > 0)
                        {
                            // Each evaluation row becomes one entry. Student, class and section
                            // fields come from the first student row dr, not from dr2. Evaluation
                            // is the only int conversion here, so a null or non-numeric Evaluation
                            // fails the whole call.
                            foreach (DataRow dr2 in dsResultValue.Tables[1].Rows)
                            {
                                objparentReport.aptitudeAchievementsList.Add(new AptitudeAchievements
                                {
                                    StudentId   = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ClassId     = Convert.ToInt32(dr["ClassId"]),
                                    ClassName   = Convert.ToString(dr["ClassName"]),
                                    SectionId   = Convert.ToInt32(dr["SectionId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    Evaluation = Convert.ToInt32(dr2["Evaluation"]),
                                    Evaluation_Parm = Convert.ToString(dr2["Evaluation_Parm"]),
                                    Sports = Convert.ToString(dr2["Sports"]),
                                    Dramatics = Convert.ToString(dr2["Dramatics"]),
                                    Swimming = Convert.ToString(dr2["Swimming"]),
                                    Debate_Recitation = Convert.ToString(dr2["Debate_Recitation"]),
                                    Others = Convert.ToString(dr2["Others"])
                                });
                            }
                        }
                        //MEDICIAN 
                        if (dsResultValue.Tables.Count > 2 && dsResultValue.Tables[2].Rows.Count > 0)
                        {
                            // Medical rows map one to one. Id must be a non-null integer; the
                            // three text columns accept DBNull as empty strings.
                            foreach (DataRow dr2 in dsResultValue.Tables[2].Rows)
                            {
                                objparentReport.penPictureMedicalDeatilsList.Add(new penPictureMedicalDeatils
                                {
                                    Id = Convert.ToInt32(dr2["Id"]),
                                    TodayDisease = Convert.ToString(dr2["TodayDisease"]),
                                    Medician = Convert.ToString(dr2["Medician"]),
                                    BloodGroup = Convert.ToString(dr2["BloodGroup"])
                                });
                            }
                        }
                        //report
                        if (dsResultValue.Tables.Count > 3 && dsResultValue.Tables[3].Rows.Count > 0)
                        {
                            // Each status row becomes one entry. StatusId, CategoryId,
                            // SubCategoryId, Proficient and Developing must all be non-null
                            // integers, or the conversion throws into the catch.
                            foreach (DataRow dr2 in dsResultValue.Tables[3].Rows)
                            {
                                objparentReport.penPictureSubcategoryStatusList.Add(new penPictureSubcategoryStatus
                                {
                                    StatusId = Convert.ToInt32(dr2["StatusId"]),
                                    CategoryId = Convert.ToInt32(dr2["CategoryId"]),
                                    CategoryName = Convert.ToString(dr2["CategoryName"]),
                                    SubCategoryId = Convert.ToInt32(dr2["SubCategoryId"]),
                                    SubCategoryName = Convert.ToString(dr2["SubCategoryName"]),
                                    Proficient = Convert.ToInt32(dr2["Proficient"]),
                                    Developing = Convert.ToInt32(dr2["Developing"])
                                });
                            }
                        }
                        

                        // The response list holds at most this one record.
                        objPenPictureInfoList.Add(objparentReport);
                        objResponsePenPictureInfoBO.responseObject = objPenPictureInfoList;
                        // On success the procedure's own code and message pass through unchanged.
                        objResponsePenPictureInfoBO.responseCode = rCode;
                        objResponsePenPictureInfoBO.RecordCount = dsResultValue.Tables[0].Rows.Count;
                        objResponsePenPictureInfoBO.responseMessage = rMessage;

                    }
                    else
                    {
                        // With no student row the code is forced to "0" whatever Rcode held, but
                        // the procedure's message is kept, so the caller still sees its reason.
                        // responseObject is left unassigned.
                        objResponsePenPictureInfoBO.responseCode = "0";
                        objResponsePenPictureInfoBO.responseMessage = rMessage;
                        objResponsePenPictureInfoBO.RecordCount = 0;
                    }
                }

             

            }
            catch (Exception ex)
            {
                // Any failure above, whether a database error, a missing table or a failed
                // conversion, ends here with code "0", RecordCount 0 and the exception text.
                // responseObject is not assigned on this path.
                objResponsePenPictureInfoBO.responseCode = "0";
                objResponsePenPictureInfoBO.RecordCount = 0;
                objResponsePenPictureInfoBO.responseMessage = ex.Message;
            }
            return objResponsePenPictureInfoBO;
        }
        /// <summary>
        /// Reads the stored pen picture for one student from the caller's Action, BranchId and
        /// StudentId. The result sets are mapped the same way as in SaveUpatePenPictureInfo, so a
        /// change to the procedure's columns must be made in both methods.
        /// </summary>
        public ResponsePenPictureInfoBO getPenPictureInfo(PenPictureInfoBO objPenPictureInfoBO)
        {
            ResponsePenPictureInfoBO objResponsePenPictureInfoBO = new ResponsePenPictureInfoBO();
            try
            {
                DataSet dsResultValue = new DataSet();
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Same result-set names and order as the save path; the mapping below reads them
                // by index.
                string[] tables = { "StudentMaster", "evaluationDetails", "medicalDetails", "SubcategoryStatus" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Unlike the save path, no status or activity tables are sent, and the procedure's
                // behaviour is selected by the caller-supplied Action.
                param.Add("@Action", DbType.String, objPenPictureInfoBO.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objPenPictureInfoBO.BranchId, ParameterDirection.Input);
                param.Add("@StudentId", DbType.Int32, objPenPictureInfoBO.StudentId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetPenPencilSubCatgoryStatus]", dsResultValue, tables, param);

                string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Set right after execution and set again on both branches below. On the empty
                // branch the code is overwritten with "0", and an exception replaces both values.
                objResponsePenPictureInfoBO.responseCode = rCode;
                objResponsePenPictureInfoBO.responseMessage = rMessage;

                List<PenPictureInfoBO> objPenPictureInfoList = new List<PenPictureInfoBO>();
                List<AptitudeAchievements> ObjEvaluationAptitudeAchievementsList = new List<AptitudeAchievements>();
                List<penPictureMedicalDeatils> objpenPictureMedicalDeatilsList = new List<penPictureMedicalDeatils>();
                List<penPictureSubcategoryStatus> objpenPictureSubcategoryStatusList = new List<penPictureSubcategoryStatus>();
                 

                if (dsResultValue != null)
                {
                    // As in the save path, a missing first table throws into the catch. Only the
                    // first student row is mapped, and RecordCount reports that table's total row
                    // count.
                    if (dsResultValue.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = dsResultValue.Tables[0].Rows[0];

                        PenPictureInfoBO objparentReport = new PenPictureInfoBO
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            RollNo = Convert.ToInt32(dr["RollNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            SiblingName = Convert.ToString(dr["SiblingName"]),
                            SiblingClass = Convert.ToString(dr["SiblingClass"]),
                            Session = Convert.ToString(dr["Session"]),
                            COUNSELLORRECORD = Convert.ToString(dr["COUNSELLORRECORD"]),
                            TeacherRemark = Convert.ToString(dr["TeacherRemark"]),
                            Scholastic = Convert.ToString(dr["Scholastic"]),
                            CoScholastic = Convert.ToString(dr["CoScholastic"]),
                            aptitudeAchievementsList = new List<AptitudeAchievements>(),
                            penPictureMedicalDeatilsList = new List<penPictureMedicalDeatils>(),
                            penPictureSubcategoryStatusList = new List<penPictureSubcategoryStatus>()
                        };
                        //Evaluation/Aptitudes/Achievements
                        if (dsResultValue.Tables.Count > 1 && dsResultValue.Tables[1].Rows.Count > 0)
                        {
                            // Student, class and section fields are copied from the first student
                            // row for every evaluation row; only Evaluation is converted to int.
                            foreach (DataRow dr2 in dsResultValue.Tables[1].Rows)
                            {
                                objparentReport.aptitudeAchievementsList.Add(new AptitudeAchievements
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    Evaluation = Convert.ToInt32(dr2["Evaluation"]),
                                    Evaluation_Parm = Convert.ToString(dr2["Evaluation_Parm"]),
                                    Sports = Convert.ToString(dr2["Sports"]),
                                    Dramatics = Convert.ToString(dr2["Dramatics"]),
                                    Swimming = Convert.ToString(dr2["Swimming"]),
                                    Debate_Recitation = Convert.ToString(dr2["Debate_Recitation"]),
                                    Others = Convert.ToString(dr2["Others"])
                                });
                            }
                        }
                        //MEDICIAN 
                        if (dsResultValue.Tables.Count > 2 && dsResultValue.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr2 in dsResultValue.Tables[2].Rows)
                            {
                                // Medical rows map one to one; a DBNull Id throws into the catch.
                                objparentReport.penPictureMedicalDeatilsList.Add(new penPictureMedicalDeatils
                                {
                                    Id = Convert.ToInt32(dr2["Id"]),
                                    TodayDisease = Convert.ToString(dr2["TodayDisease"]),
                                    Medician = Convert.ToString(dr2["Medician"]),
                                    BloodGroup = Convert.ToString(dr2["BloodGroup"])
                                });
                            }
                        }
                        
                        //report
                        if (dsResultValue.Tables.Count > 3 && dsResultValue.Tables[3].Rows.Count > 0)
                        {
                            foreach (DataRow dr2 in dsResultValue.Tables[3].Rows)
                            {
                                // Every integer column must be non-null, or the conversion throws
                                // and the whole response becomes code "0".
                                objparentReport.penPictureSubcategoryStatusList.Add(new penPictureSubcategoryStatus
                                {
                                    StatusId = Convert.ToInt32(dr2["StatusId"]),
                                    CategoryId = Convert.ToInt32(dr2["CategoryId"]),
                                    CategoryName = Convert.ToString(dr2["CategoryName"]),
                                    SubCategoryId = Convert.ToInt32(dr2["SubCategoryId"]),
                                    SubCategoryName = Convert.ToString(dr2["SubCategoryName"]),
                                    Proficient = Convert.ToInt32(dr2["Proficient"]),
                                    Developing = Convert.ToInt32(dr2["Developing"])
                                });
                            }
                        }
                        
                        
                        // The response carries a one-element list holding the mapped record.
                        objPenPictureInfoList.Add(objparentReport);
                        objResponsePenPictureInfoBO.responseObject = objPenPictureInfoList;
                        objResponsePenPictureInfoBO.responseCode = rCode;
                        objResponsePenPictureInfoBO.RecordCount = dsResultValue.Tables[0].Rows.Count;
                        objResponsePenPictureInfoBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // Overrides the rCode stored above, so an empty student table always
                        // reports "0" while keeping the procedure's message.
                        objResponsePenPictureInfoBO.responseCode = "0";
                        objResponsePenPictureInfoBO.responseMessage = rMessage;
                        objResponsePenPictureInfoBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Replaces any code and message set earlier; responseObject is not assigned on
                // this path.
                objResponsePenPictureInfoBO.responseCode = "0";
                objResponsePenPictureInfoBO.RecordCount = 0;
                objResponsePenPictureInfoBO.responseMessage = ex.Message;
            }
            return objResponsePenPictureInfoBO;
        }
    }
}
