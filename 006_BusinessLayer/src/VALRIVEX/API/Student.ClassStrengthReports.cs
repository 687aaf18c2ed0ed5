/*
 * Wraps SQL Server stored procedures that read staff salary rows and student strength, age,
 * category and subject reports, plus one that runs a section assignment without reading rows. Each
 * method reads the connection string from the Hashtable kept under "Setting" in the web
 * application state. It then fills SpParameters with inputs from the passed Student object and
 * adds the @Rcode and @Rmessage output parameters. After running the procedure through
 * CommandExecutor, the reading methods copy result rows column by column into business objects and
 * return them with the output code and message as text. Any exception along the way, such as a
 * missing column or a DBNull fed to Convert.ToInt32, is caught and returned as code "0" with the
 * exception message and a null responseObject. None of these methods reads or writes a field, so
 * each call stands alone and they can run in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System.Diagnostics;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        public ResponseSalary GetSalaryRcordofExecel(VALRIVEX.BO.Student objStudent)
        {
            ResponseSalary objResponse;

            try
            {
                Hashtable htblSetting = new Hashtable();
                // The application-wide "Setting" Hashtable must be stored before this runs. If it
                // or its "ConnectionString" entry is missing, or there is no current HttpContext,
                // the next line throws and the catch block reports the error with code "0".
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);

                DataSet dsResult = new DataSet();
                string[] sa_Tables = new string[] { "Question" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@MonthId", DbType.String, objStudent.MonthId, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sp.Add("@YearId", DbType.String, objStudent.YearId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters the procedure fills; they are read
                // back only after the call, so they must be added before ExecuteDataSet runs.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills dsResult with the procedure's result sets; only the first table is read
                // below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetSalarySliprecordofexecel", dsResult, sa_Tables, sp);
                // The output code is read back as an object and turned into text, so a code of 1
                // becomes "1"; responses carry codes as strings throughout.
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // The list is created before the table checks but is attached to the response only
                // when rows exist.
                List<StaffSalaryDetails> objStaffSalaryDetails = new List<StaffSalaryDetails>();
                // Tables.Count is checked before Tables[0] is indexed, because an empty DataSet
                // would throw on the index.
                if (dsResult.Tables.Count != 0)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {


                            // Every numeric column goes through Convert.ToInt32 without a DBNull
                            // check, so a single NULL amount throws InvalidCastException and the
                            // whole call ends in the catch block with code "0" rather than a
                            // partial list. If a column arrives as a decimal, Convert.ToInt32
                            // rounds to the nearest integer with ties to even: 1234.5 becomes 1234
                            // and 1235.5 becomes 1236. Text columns use Convert.ToString, which
                            // turns NULL into an empty string. Each _A column is copied into the
                            // _A property of the same name.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                #region ADD QUERY COLUMN
                                SrNo = Convert.ToInt32(dr["SrNo"]),
                                PFNo = Convert.ToString(dr["PFNo"]),

                                YearId = Convert.ToString(dr["YearId"]),
                                MonthId = Convert.ToInt32(dr["MonthId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SalaryId = Convert.ToInt32(dr["SalaryId"]),

                                PAN = Convert.ToString(dr["PAN"]),
                                UAN = Convert.ToString(dr["UAN"]),
                                NameOfEmpDesgination = Convert.ToString(dr["NameOfEmpDesgination"]),
                                EmpId = Convert.ToString(dr["EmpId"]),

                                Rate = Convert.ToInt32(dr["Rate"]),                              
                                Period = Convert.ToInt32(dr["Period"]),
                                BasicConsolePay = Convert.ToInt32(dr["BasicConsolePay"]),
                                GradePay = Convert.ToInt32(dr["GradePay"]),
                                DA = Convert.ToInt32(dr["DA"]),
                                HRA = Convert.ToInt32(dr["HRA"]),
                                MedicalAll = Convert.ToInt32(dr["MedicalAll"]),
                                GrossSalary = Convert.ToInt32(dr["GrossSalary"]),
                                ProvidentFund = Convert.ToInt32(dr["ProvidentFund"]),
                                ESI = Convert.ToInt32(dr["ESI"]),
                                Adv = Convert.ToInt32(dr["Adv"]),
                                IncomeTax = Convert.ToInt32(dr["IncomeTax"]),
                                TotalDeduction = Convert.ToInt32(dr["TotalDeduction"]),
                                NetSalary = Convert.ToInt32(dr["NetSalary"]),
                                StaffMasterId = Convert.ToInt32(dr["StaffMasterId"]),
                                Rate_A = Convert.ToInt32(dr["Rate_A"]),
                                Period_A= Convert.ToInt32(dr["Period_A"]),
                                BasicConsolePay_A= Convert.ToInt32(dr["BasicConsolePay_A"]),
                                GradePay_A = Convert.ToInt32(dr["GradePay_A"]),
                                DA_A = Convert.ToInt32(dr["DA_A"]),
                                HRA_A = Convert.ToInt32(dr["HRA_A"]),
                                MedicalAll_A = Convert.ToInt32(dr["MedicalAll_A"]),
                                GrossSalary_A = Convert.ToInt32(dr["GrossSalary_A"]),
                                ProvidentFund_A = Convert.ToInt32(dr["ProvidentFund_A"]),
                                ESI_A = Convert.ToInt32(dr["ESI_A"]),
                                Adv_A = Convert.ToInt32(dr["Adv_A"]),
                                IncomeTax_A = Convert.ToInt32(dr["IncomeTax_A"]),
                                TotalDeduction_A = Convert.ToInt32(dr["TotalDeduction_A"]),
                                NetSalary_A = Convert.ToInt32(dr["NetSalary_A"])
                                #endregion

                            });
                        }

                        objResponse = new ResponseSalary();
                        objResponse.responseCode = RCode;
                        objResponse.responseMessage = Rmessage;
                        // RecordCount equals the number of rows read, so it matches the length of
                        // responseObject; only this branch sets it from data.
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseObject = objStaffSalaryDetails;
                    }
                    else
                    {
                        // An empty result table replaces the procedure's own code and message with
                        // a fixed "0" code and message. The catch block also uses "0", so only the
                        // message tells the two apart.
                        objResponse = new ResponseSalary();
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    // With no result table at all, the procedure's code and message are passed on
                    // as they are, and no list is attached.
                    objResponse = new ResponseSalary();
                    objResponse.responseCode = RCode;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {                  
               // Failures are reported through the response instead of being rethrown, so callers
               // must check responseCode and responseMessage rather than catch exceptions.
               objResponse = new ResponseSalary();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }

            return objResponse;
        }





        /// <summary>
        /// Runs SP_AssignSectionStudent for one student, section and branch and returns only the
        /// procedure's code and message. ExecuteDBQuery is used because no rows are read back. On
        /// the normal path responseObject is an empty list; it is null only when the catch block
        /// runs.
        /// </summary>
        public ResponseStudent AssignSectionToStudent(VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objResponse;
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
           
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // StudentId is sent as DbType.String while SectionId and BranchId go as Int32;
                // InsertedUserID is sent as @UpdatedBy.
                sp.Add("@StudentId", DbType.String, objStudent.StudentId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@UpdatedBy", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                // The value returned by CommonMethods.GetIPAddress at call time is passed as
                // @IPAddess with each assignment.
                sp.Add("@IPAddess", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);               
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignSectionStudent", sp);

                // The result of the update is known only from these output values. The method does
                // not inspect them and hands them to the caller unchanged.
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();

                objResponse = new ResponseStudent();
                objResponse.responseCode = RCode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = objStudentList;
            }

            catch (Exception ex)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }

            return objResponse;
        }


        /// <summary>
        /// Lists the sections of one class in a branch with their strength. Unlike the later report
        /// methods, each column is guarded against DBNull. A NULL SectionId becomes 0 and a NULL
        /// section name or strength becomes "-", so one incomplete row does not make the whole call
        /// fail.
        /// </summary>
        public ResponseStudent GetSectionStrenth(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@ClassId", DbType.String, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // @ClassId is sent as DbType.String here, while the other report methods send it
                // as Int32.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetSectionStrenth", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                // Rows are mapped only when exactly one result table comes back. With none, or
                // with two or more, the response still carries the procedure's code and message
                // but holds an empty list.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();

                        

                        // Example: a row with SectionId NULL, SectionName "A" and Strength 42
                        // becomes SectionId 0, Section "A", Strength "42". Strength is kept as
                        // text so the "-" marker fits in the same property.
                        obj.SectionId = dt["SectionId"] == DBNull.Value || dt["SectionId"] == null ? 0 : Convert.ToInt32(dt["SectionId"]);
                        obj.Section = dt["SectionName"] == DBNull.Value || dt["SectionName"] == null ? "-" : Convert.ToString(dt["SectionName"]);
                        obj.Strength = dt["Strength"] == DBNull.Value || dt["Strength"] == null ? "-" : Convert.ToString(dt["Strength"]);
                        objStudentList.Add(obj);
                    }
                }
                // A response is built even when the list is empty, and it carries the procedure's
                // own code and message; this method does not check the code.
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
               
                // On failure responseObject is null rather than an empty list, so callers that
                // loop over it must test for null first.
                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,                   
                    responseObject = null
                };

            }
        }

        /// <summary>
        /// Returns the AdmissionNo, SRNNo and EnrollmentNo values the procedure gives for a branch,
        /// each as text. A NULL in any of the three becomes the string "0" instead of an empty
        /// value, while a value such as 1045 comes back as "1045".
        /// </summary>
        public ResponseStudent GetNew_ADM_ENR_SRN_BranchWise(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetNew_ADM_ENR_SRN_BranchWise", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                // This uses the same single-table rule as GetSectionStrenth: more or fewer result
                // sets give an empty list with the procedure's code.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();

                        obj.AdmissionNo = dt["AdmissionNo"] == DBNull.Value || dt["AdmissionNo"] == null ? "0" : Convert.ToString(dt["AdmissionNo"]);
                        obj.SRNNo = dt["SRNNo"] == DBNull.Value || dt["SRNNo"] == null ? "0" : Convert.ToString(dt["SRNNo"]);
                        obj.EnrollmentNo = dt["EnrollmentNo"] == DBNull.Value || dt["EnrollmentNo"] == null ? "0" : Convert.ToString(dt["EnrollmentNo"]);

                        objStudentList.Add(obj);
                    }
                }
                // On the non-exception path the response always carries the list, whether or not
                // it is empty.
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }

        /// <summary>
        /// Reports strength per class section for a branch, passing BranchId, ClassId and SectionId
        /// to the procedure, with gender and new/old admission counts per row. No column is checked
        /// for DBNull. Convert.ToString turns a NULL count into an empty string, but a NULL
        /// SectionId makes Convert.ToInt32 throw, and the whole call then returns code "0" with the
        /// exception message.
        /// </summary>
        public ResponseStudent GetStudentClassStrength(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SP_GETStudentStrenth", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();
                        obj.SectionId = Convert.ToInt32(dt["SectionId"]);
                        obj.ClassName = Convert.ToString(dt["Class"]);
                        obj.Section = Convert.ToString(dt["SectionName"]);
                        // The column is looked up as "strength". DataRow lookup ignores case when
                        // only one column matches, so a column named "Strength" is found too. A
                        // column that is missing entirely throws ArgumentException, which ends in
                        // the catch block.
                        obj.Strength = Convert.ToString(dt["strength"]);                      
                        obj.Male = Convert.ToString(dt["Male"]);
                        obj.Female = Convert.ToString(dt["Female"]);
                        // The New and Old columns fill NewAdmission and OldAdmission. All counts
                        // are kept as strings, so no arithmetic is done on them here.
                        obj.NewAdmission = Convert.ToString(dt["New"]);
                        obj.OldAdmission = Convert.ToString(dt["Old"]);
                        objStudentList.Add(obj);
                    }
                }
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }

        /// <summary>
        /// Returns class-by-age rows with male, female and total counts for a branch and class,
        /// sending FromAge and ToAge to the procedure. The age range is applied in the procedure.
        /// This method neither compares nor validates the two bounds, so a FromAge above ToAge is
        /// sent unchanged.
        /// </summary>
        public ResponseStudent GetStudentAgewiseReport(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@FromAge", DbType.Int32, objStudent.FromAge, ParameterDirection.Input);
                sp.Add("@ToAge", DbType.Int32, objStudent.ToAge, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "spGetStudentAgewiseReport", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();
                        
                        obj.ClassName = Convert.ToString(dt["Class"]);
                        // Age is copied as text, so it reaches the caller in whatever form the
                        // procedure gives it.
                        obj.Age = Convert.ToString(dt["Age"]);
                        obj.Male = Convert.ToString(dt["Male"]);
                        obj.Female = Convert.ToString(dt["Female"]);
                        obj.Total = Convert.ToString(dt["Total"]);
                        objStudentList.Add(obj);
                    }
                }
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }
        /// <summary>
        /// This is the class-level form of GetStudentClassStrength. Only BranchId and ClassId are
        /// sent, and each row carries a class with its strength, gender and new/old counts but no
        /// section fields.
        /// </summary>
        public ResponseStudent GetStudentClassStrengthClasswise(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);                
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentStrenthClasswise", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();
                        // These columns go through Convert.ToString only, so a NULL in any of them
                        // becomes an empty string rather than an error.
                        obj.ClassName = Convert.ToString(dt["Class"]);                       
                        obj.Strength = Convert.ToString(dt["strength"]);
                        obj.Male = Convert.ToString(dt["Male"]);
                        obj.Female = Convert.ToString(dt["Female"]);
                        obj.NewAdmission = Convert.ToString(dt["New"]);
                        obj.OldAdmission = Convert.ToString(dt["Old"]);
                        objStudentList.Add(obj);
                    }
                }
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }
        /// <summary>
        /// Returns per-class strength for a whole branch, with counts split by gender and by the
        /// GenMale, GenFemale, BCMale, BCFemale, SCMale and SCFemale columns. Only BranchId is
        /// sent, so every class row the procedure returns for that branch appears in the list.
        /// </summary>
        public ResponseStudent GetStudentClassStrengthCategorywise(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);            
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentStrenthCategorywise", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();
                        obj.ClassName = Convert.ToString(dt["Class"]);
                        obj.Strength = Convert.ToString(dt["strength"]);
                        obj.Male = Convert.ToString(dt["Male"]);
                        obj.Female = Convert.ToString(dt["Female"]);
                        // Each category column fills the property of the same name. Renaming a
                        // column in the procedure means changing the matching string here, or the
                        // lookup throws and the call returns code "0".
                        obj.GenMale = Convert.ToString(dt["GenMale"]);
                        obj.GenFemale = Convert.ToString(dt["GenFemale"]);
                        obj.BCMale = Convert.ToString(dt["BCMale"]);
                        obj.BCFemale = Convert.ToString(dt["BCFemale"]);
                        obj.SCMale = Convert.ToString(dt["SCMale"]);
                        obj.SCFemale = Convert.ToString(dt["SCFemale"]);
                        objStudentList.Add(obj);
                    }
                }
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }

        /// <summary>
        /// Lists each student of a branch, class and section with roll number, admission number and
        /// the compulsory, optional and additional subject values, all of which the procedure
        /// returns as text.
        /// </summary>
        public ResponseStudent GetStudentSubjectList(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] sa_Tables = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentSubjectList", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        VALRIVEX.BO.Student obj = new VALRIVEX.BO.Student();
                        // StudentId is the only column converted to a number, so a NULL in it
                        // throws InvalidCastException and fails the whole call. The text columns
                        // turn NULL into empty strings.
                        obj.StudentId = Convert.ToInt32(dt["StudentId"]);
                        obj.StudentName = Convert.ToString(dt["StudentName"]);
                        // Column and property names differ here: ClassMasterName fills ClassName
                        // and AdmissionNumber fills AdmissionNo.
                        obj.ClassName = Convert.ToString(dt["ClassMasterName"]);
                        obj.Section = Convert.ToString(dt["SectionName"]);
                        obj.RollNo = Convert.ToString(dt["RollNo"]);
                        obj.AdmissionNo = Convert.ToString(dt["AdmissionNumber"]);
                        obj.CompulsorySubject = Convert.ToString(dt["CompulsorySubject"]);
                        obj.OptionalSubject = Convert.ToString(dt["OptionalSubject"]);
                        obj.AdditionalSubject = Convert.ToString(dt["AdditionalSubject"]);
                        objStudentList.Add(obj);
                    }
                }
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }
        /// <summary>
        /// Returns branch header details together with a per-class, per-section gender strength
        /// list. The first result set holds branch rows with name, address, mobile, email and logo.
        /// The second holds the class and section counts.
        /// </summary>
        public ResponseStudent GetStudentGenderClassSectionwise(VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                // Two table names are passed because two result sets are read back from the
                // procedure.
                string[] sa_Tables = { "StudentMaster", "SubjectList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETMaleFemaleStrenth", dsResult, sa_Tables, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<VALRIVEX.BO.Student> objStudentList = new List<VALRIVEX.BO.Student>();
                List<StudentSubjectList> objStudentSubjectList = new List<StudentSubjectList>();

                // The loop below reads Tables[1], so the procedure has to return at least two
                // result sets. With only one, indexing throws and the catch block returns code "0"
                // with the exception message.
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    // The subject list is built first so it is complete before any branch object
                    // is created to hold it.
                    foreach (DataRow dt in dsResult.Tables[1].Rows)
                    {

                        // The gender columns are read as "Female" and "male". The lowercase name
                        // still matches a "Male" column because DataRow lookup ignores case when
                        // the match is unique.
                        objStudentSubjectList.Add(new StudentSubjectList()
                        {
                            Class = Convert.ToString(dt["Class"]),
                            Section = Convert.ToString(dt["SectionName"]),
                            Strength = Convert.ToString(dt["strength"]),
                            Female = Convert.ToString(dt["Female"]),
                            Male = Convert.ToString(dt["male"])
                        });
                    }


                    foreach (DataRow dt in dsResult.Tables[0].Rows)
                    {
                        // Every branch object gets the same List instance, not a copy. With two
                        // branch rows, both point at one list, and a change made through one is
                        // seen through the other.
                        objStudentList.Add(new VALRIVEX.BO.Student()
                        {                         
                            BranchName = Convert.ToString(dt["BranchName"]),
                            BranchAddress = Convert.ToString(dt["Address"]),
                            BranchPhoneNo = Convert.ToString(dt["Mobile"]),
                            BranchEmail = Convert.ToString(dt["EmailId"]),
                            BranchLogo = Convert.ToString(dt["BranchLogo"]),
                            StudentAssignedSubjectList = objStudentSubjectList
                        });
                    }
                }
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = RCode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                return new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

            }
        }
    }
}
