/*
 * Fetches admission-form records for one class and branch from a stored procedure and maps each
 * row into a BO.Student, returned inside a BO.ResponseStudent. The date bounds are optional and
 * arrive as day-month-year strings. They are re-ordered into year-month-day text and sent with the
 * ids as inputs. After the call, the procedure's @Rcode and @Message outputs become the response
 * code and message. Date columns come back as day-month-year text, and the password is always left
 * null. Any exception ends the call with code "0", the exception message and no list.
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
    public partial class Student : Common
    {
        /// <summary>
        /// Reads only ClassId, BranchId, FromDate and ToDate from objStudent; every other property
        /// of the argument is ignored. On success the response code and message come straight from
        /// the procedure's output parameters. The list is empty, not null, when no rows or an
        /// unexpected number of tables come back, so a successful call always carries a list
        /// object.
        /// </summary>
        public BO.ResponseStudent GetAdmissionDetailOfStudent(BO.Student objStudent)
        {
            // Declared outside the try but assigned only after the procedure has returned; the
            // catch path builds its own code and message instead of using these.
            string responseCode;
            string responseMessage;

            try
            {
                Hashtable objRes = new Hashtable();
              
                // The connection string comes from a Hashtable stored under "Setting" in ASP.NET
                // application state. The lookup needs HttpContext.Current, so it only works inside
                // a request; outside one the lookup throws and the catch returns code "0".
                CommandExecutor objEx = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                // Filled in place by ExecuteDataSet; the same instance is then inspected below.
                DataSet objDataSet = new DataSet();
                // One table name for the single result set that the mapping below reads by
                // position.
                string[] strTableName = { "StudentMaster" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // ClassId and BranchId are sent as they are, with no range check, so a zero or
                // default value reaches the procedure unchanged.
                objParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // A null or empty FromDate sends DBNull, so the procedure receives SQL NULL
                // instead of a date. Otherwise the text must be two-digit day, two-digit month and
                // four-digit year joined by hyphens, or ParseExact throws FormatException and the
                // whole call returns code "0".
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    // InvariantCulture keeps the parse independent of the server's regional
                    // settings.
                    DateTime fromdate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // The date is sent as a string typed DbType.String, not as a date type, in
                    // year-month-day order, so the procedure receives text and not a typed date.
                    objParam.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }

                // ToDate follows the same rules as FromDate. Nothing checks that ToDate is not
                // before FromDate; both are passed as given.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime todate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }

                // Output parameters must be registered before execution. Their starting values of
                // 0 and an empty string are replaced by the procedure and are read back only after
                // ExecuteDataSet returns.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Message", DbType.String, "", ParameterDirection.Output);
                objEx.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETAdmissiondetailofstudent", objDataSet, strTableName, objParam);

                // Convert.ToString turns the Int16 code into text, and a null or DBNull output
                // becomes an empty string rather than throwing.
                responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Message"));
               
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when exactly one table comes back. Zero or several tables
                // leave the list empty, while the procedure's code and message are still returned
                // as if successful.
                if (objDataSet != null && objDataSet.Tables.Count == 1)
                {

                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                      
                        // Columns are read by name, so a column missing from the result throws
                        // ArgumentException and fails the whole call. Convert.ToString turns
                        // DBNull into an empty string, but the unguarded Convert.ToInt32 columns
                        // such as StudentId, CommunityId or the three verification flags throw on
                        // DBNull. Only DOB, BPLIssuedDate and SectionId are null-checked, giving
                        // null, null and 0. Dates are rendered back as day-month-year, the same
                        // format the caller supplies.
                        objStudentList.Add(new BO.Student
                        {
                            OnlineWebId = Convert.ToInt32(dr["OnlineWebId"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            AcademicYear = Convert.ToString(dr["AcademicYear"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            FirstName = Convert.ToString(dr["FirstName"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            DOB = dr["DOB"] == null || dr["DOB"] == DBNull.Value ? (string)null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            ClassPassed = Convert.ToString(dr["ClassPassed"]),
                            LoginType = Convert.ToString(dr["LoginType"]),
                            LastSchool = Convert.ToString(dr["LastSchool"]),
                            AlumniParents = Convert.ToString(dr["AlumniParents"]),
                            Email = Convert.ToString(dr["Email"]),
                            CommunityId = Convert.ToInt32(dr["CommunityId"]),
                            Community = Convert.ToString(dr["Community"]),
                            EIDNo = Convert.ToString(dr["EIDNo"]),
                            Country = Convert.ToString(dr["Country"]),
                            District = Convert.ToString(dr["District"]),
                            State = Convert.ToString(dr["State"]),
                            Tehsil = Convert.ToString(dr["Tehsil"]),
                            CityVillage = Convert.ToString(dr["CityVillage"]),
                            DomicileOfHaryana = Convert.ToString(dr["DomicileOfHaryana"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            FatherQualification = Convert.ToString(dr["FatherQualification"]),
                            FatherProfession = Convert.ToString(dr["FatherProfession"]),
                            FatherPhone = Convert.ToString(dr["FatherPhone"]),
                            FatherOfficeAddress = Convert.ToString(dr["FatherOfficeAddress"]),
                            FatherIncome = Convert.ToString(dr["FatherIncome"]),
                            FatherPAN = Convert.ToString(dr["FatherPAN"]),
                            FatherAadhar = Convert.ToString(dr["FatherAadhar"]),
                            FatherEmail = Convert.ToString(dr["FatherEmail"]),
                            FatherIncomeTaxPayee = Convert.ToString(dr["FatherIncomeTaxPayee"]),
                            UncleanOccupation = Convert.ToString(dr["UncleanOccupation"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            MotherQualification = Convert.ToString(dr["MotherQualification"]),
                            MotherProfession = Convert.ToString(dr["MotherProfession"]),
                            MotherPhone = Convert.ToString(dr["MotherPhone"]),
                            MotherOfficeAddress = Convert.ToString(dr["MotherOfficeAddress"]),
                            MotherPAN = Convert.ToString(dr["MotherPAN"]),
                            MotherAadhar = Convert.ToString(dr["MotherAadhar"]),
                            MotherEmail = Convert.ToString(dr["MotherEmail"]),
                            MotherIncome = Convert.ToString(dr["MotherIncome"]),
                            MotherIncomeTaxPayee = Convert.ToString(dr["MotherIncomeTaxPayee"]),
                            Category = Convert.ToString(dr["Category"]),
                            ResidentialAddress = Convert.ToString(dr["ResidentialAddress"]),
                            PermanentAddress = Convert.ToString(dr["PermanentAddress"]),
                            FamilyIncome = Convert.ToString(dr["FamilyIncome"]),
                            BPLFamily = Convert.ToString(dr["BPLFamily"]),
                            BPLCertificateNo = Convert.ToString(dr["BPLCertificateNo"]),
                            BPLIssuingAuthority = Convert.ToString(dr["BPLIssuingAuthority"]),
                            BPLIssuedDate = dr["BPLIssuedDate"] == null || dr["BPLIssuedDate"] == DBNull.Value ? (string)null : Convert.ToDateTime(dr["BPLIssuedDate"]).ToString("dd-MM-yyyy"),
                            SLC = Convert.ToString(dr["SLC"]),
                            BirthCertificate = Convert.ToString(dr["BirthCertificate"]),
                            StudentPhoto = Convert.ToString(dr["StudentPhoto"]),
                            CommunityCertificate = Convert.ToString(dr["CommunityCertificate"]),
                            ReportCard = Convert.ToString(dr["ReportCard"]),
                            SiblingOneName = Convert.ToString(dr["SiblingOneName"]),
                            SiblingOneClass = Convert.ToString(dr["SiblingOneClass"]),
                            SiblingOneSRN = Convert.ToString(dr["SiblingOneSRN"]),
                            SiblingOneRelation = Convert.ToString(dr["SiblingOneRelation"]),
                            SiblingOneCityVillage = Convert.ToString(dr["SiblingOneCityVillage"]),
                            SiblingTwoName = Convert.ToString(dr["SiblingTwoName"]),
                            SiblingTwoClass = Convert.ToString(dr["SiblingTwoClass"]),
                            SiblingTwoSRN = Convert.ToString(dr["SiblingTwoSRN"]),
                            SiblingTwoRelation = Convert.ToString(dr["SiblingTwoRelation"]),
                            SiblingTwoCityVillage = Convert.ToString(dr["SiblingTwoCityVillage"]),
                            Religion = Convert.ToString(dr["Religion"]),
                            PhysicallyHandicapped = Convert.ToString(dr["PhysicallyHandicapped"]),
                            Blindness = Convert.ToString(dr["Blindness"]),
                            LowVision = Convert.ToString(dr["LowVision"]),
                            HearingDisability = Convert.ToString(dr["HearingDisability"]),
                            SpeechDisability = Convert.ToString(dr["SpeechDisability"]),
                            LocoMotor = Convert.ToString(dr["LocoMotor"]),
                            MentallyChallenged = Convert.ToString(dr["MentallyChallenged"]),
                            MentalRetardation = Convert.ToString(dr["MentalRetardation"]),
                            LearningDisability = Convert.ToString(dr["LearningDisability"]),
                            CerebralPalsy = Convert.ToString(dr["CerebralPalsy"]),
                            Autism = Convert.ToString(dr["Autism"]),
                            GeneticDisorder = Convert.ToString(dr["GeneticDisorder"]),
                            BankName = Convert.ToString(dr["BankName"]),
                            AccountNo = Convert.ToString(dr["AccountNo"]),
                            BankAddress = Convert.ToString(dr["BankAddress"]),
                            IFSC = Convert.ToString(dr["IFSC"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            AllergicTo = Convert.ToString(dr["AllergicTo"]),
                            Age = Convert.ToString(dr["Age"]),
                            Asthma = Convert.ToString(dr["Asthma"]),
                            Bronchitis = Convert.ToString(dr["Bronchitis"]),
                            Anemia = Convert.ToString(dr["Anemia"]),
                            Epilepsy = Convert.ToString(dr["Epilepsy"]),
                            Tonsillitis = Convert.ToString(dr["Tonsillitis"]),
                            Sinusitis = Convert.ToString(dr["Sinusitis"]),
                            Urticaria = Convert.ToString(dr["Urticaria"]),
                            DiagnosisOther = Convert.ToString(dr["DiagnosisOther"]),
                            Height = Convert.ToString(dr["Height"]),
                            Weight = Convert.ToString(dr["Weight"]),
                            RespiratoryRate = Convert.ToString(dr["RespiratoryRate"]),
                            ChestWithoutExpansion = Convert.ToString(dr["ChestWithoutExpansion"]),
                            ChestWithExpansion = Convert.ToString(dr["ChestWithExpansion"]),
                            Abdomen = Convert.ToString(dr["Abdomen"]),
                            ENT = Convert.ToString(dr["ENT"]),
                            EYE = Convert.ToString(dr["EYE"]),
                            FitForJoin = Convert.ToString(dr["FitForJoin"]),
                            NotFitPT = Convert.ToString(dr["NotFitPT"]),
                            NotFitGames = Convert.ToString(dr["NotFitGames"]),
                            NotFitAthletics = Convert.ToString(dr["NotFitAthletics"]),
                            NotFitRunning = Convert.ToString(dr["NotFitRunning"]),
                            NotFitOther = Convert.ToString(dr["NotFitOther"]),
                            VacChickenPox = Convert.ToString(dr["VacChickenPox"]),
                            VacHepatitisA = Convert.ToString(dr["VacHepatitisA"]),
                            VacHepatitisB = Convert.ToString(dr["VacHepatitisB"]),
                            VacTyphoid = Convert.ToString(dr["VacTyphoid"]),
                            VacTetanus = Convert.ToString(dr["VacTetanus"]),
                            Mumps = Convert.ToString(dr["Mumps"]),
                            Measles = Convert.ToString(dr["Measles"]),
                            ChickenPox = Convert.ToString(dr["ChickenPox"]),
                            GermanMeasles = Convert.ToString(dr["GermanMeasles"]),
                            FamilyHistoryOfAllergic = Convert.ToString(dr["FamilyHistoryOfAllergic"]),
                            UserName = Convert.ToString(dr["UserName"]),
                            Password = null,
                            PrincipalVerification = Convert.ToInt32(dr["PrincipalVerification"]),
                            ClerkVerification = Convert.ToInt32(dr["ClerkVerification"]),
                            ReferToSecretary = Convert.ToInt32(dr["ReferToSecretary"]),
                            WebsiteRegistrationDate = Convert.ToString(dr["WebsiteRegistrationDate"]),
                            SectionId = (dr["SectionId"] == null || dr["SectionId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["SectionId"]),
                            Section = Convert.ToString(dr["SectionName"])
                        });
                    }
                }


                // Success path: the list may be empty but is never null here.
                return new BO.ResponseStudent() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStudentList };

            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();


                // Every failure is flattened into code "0" with the exception text and a null
                // responseObject: a bad date string, a database error, a missing column or a null
                // integer column. Callers must null-check the list before reading it.
                return new BO.ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };

            }

        }

    }
}
