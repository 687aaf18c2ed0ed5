/*
 * Three operations on the partial Student class each take a BO.Student, pass its data to a SQL
 * Server stored procedure, and return the procedure's @Rcode and @Rmessage output values in a
 * BO.ResponseStudent. Each method follows the same steps: read the connection string from the
 * application-level "Setting" Hashtable, build an SpParameters list, run the procedure through
 * CommandExecutor, then read the two outputs back. UPDATEAdmissiondetailofstudent sends a long
 * list of scalar admission fields and reformats two date strings. AssignSubjectToStudent and
 * SalaryStaffDetails instead turn a list into a DataTable that goes to the procedure as one
 * table-valued parameter. Any exception inside a method's try block becomes a response with code
 * "0" and the exception text, so the exception does not reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using dal;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Settable list of salary rows on the Student instance. SalaryStaffDetails below does not
        /// read this property; it reads the rows from objStudent.StaffSalaryDetail on the argument
        /// it receives.
        /// </summary>
        public List<BO.StaffSalaryDetails> objStaffSalaryDetails { get; set; }

        /// <summary>
        /// Sends one student's full admission record to SP_UPDATEAdmissiondetailofstudent in a
        /// single call. Only the two output values are read back; no rows or other data are
        /// returned to the caller.
        /// </summary>
        public BO.ResponseStudent UPDATEAdmissiondetailofstudent(BO.Student objStudent)
        {
            // Starts as null, but both the success path and the catch block assign a new object
            // before returning, so callers always receive a non-null response.
            BO.ResponseStudent resobj = null;
            try
            {
                // The connection string is looked up again on every call. If the "Setting" entry
                // is absent, the cast yields null and the indexer throws a NullReferenceException;
                // the catch below turns that into a code "0" response.
                Hashtable conStr = ((Hashtable)HttpContext.Current.Application["Setting"]);
                string CONNSTRING = Convert.ToString(conStr["ConnectionString"]);
                CommandExecutor comm = new CommandExecutor(CONNSTRING, true);
                
                // Each name added here must match a parameter of the stored procedure. Only the id
                // fields are sent as Int32; everything else, including flags and measurements, is
                // sent as DbType.String.
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer); 
                // OnlineWebId and StudentId are both passed as Int32 inputs. Which of them the
                // procedure uses to find the record to update is decided inside the procedure.
                parameters.Add("@OnlineWebId",       DbType.Int32,  objStudent.OnlineWebId,    ParameterDirection.Input);
                parameters.Add("@StudentId",       DbType.Int32,  objStudent.StudentId,    ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                parameters.Add("@BranchName", DbType.String, objStudent.BranchName, ParameterDirection.Input);
                parameters.Add("@AcademicYear", DbType.String, objStudent.AcademicYear, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                parameters.Add("@ClassName", DbType.String, objStudent.ClassName, ParameterDirection.Input);
                parameters.Add("@FirstName", DbType.String, objStudent.FirstName, ParameterDirection.Input);
                parameters.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                parameters.Add("@Gender", DbType.String, objStudent.Gender, ParameterDirection.Input);
                parameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                parameters.Add("@ClassPassed", DbType.String, objStudent.ClassPassed, ParameterDirection.Input);
                parameters.Add("@LastSchool", DbType.String, objStudent.LastSchool, ParameterDirection.Input);
                parameters.Add("@AlumniParents", DbType.String, objStudent.AlumniParents, ParameterDirection.Input);
                parameters.Add("@Email", DbType.String, objStudent.Email, ParameterDirection.Input);
                parameters.Add("@CommunityId", DbType.Int32, objStudent.CommunityId, ParameterDirection.Input);
                parameters.Add("@Community", DbType.String, objStudent.Community, ParameterDirection.Input);
                parameters.Add("@EIDNo", DbType.String, objStudent.EIDNo, ParameterDirection.Input);
                parameters.Add("@Country", DbType.String, objStudent.Country, ParameterDirection.Input);
                parameters.Add("@State", DbType.String, objStudent.State, ParameterDirection.Input);
                parameters.Add("@District", DbType.String, objStudent.District, ParameterDirection.Input);
                parameters.Add("@Tehsil", DbType.String, objStudent.Tehsil, ParameterDirection.Input);
                parameters.Add("@CityVillage", DbType.String, objStudent.CityVillage, ParameterDirection.Input);
                parameters.Add("@DomicileOfHaryana", DbType.String, objStudent.DomicileOfHaryana, ParameterDirection.Input);
                parameters.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                parameters.Add("@FatherQualification", DbType.String, objStudent.FatherQualification, ParameterDirection.Input);
                parameters.Add("@FatherProfession", DbType.String, objStudent.FatherProfession, ParameterDirection.Input);
                parameters.Add("@FatherPhone", DbType.String, objStudent.FatherPhone, ParameterDirection.Input);
                parameters.Add("@FatherOfficeAddress", DbType.String, objStudent.FatherOfficeAddress, ParameterDirection.Input);
                parameters.Add("@FatherIncome", DbType.String, objStudent.FatherIncome, ParameterDirection.Input);
                parameters.Add("@FatherPAN", DbType.String, objStudent.FatherPAN, ParameterDirection.Input);
                parameters.Add("@FatherAadhar", DbType.String, objStudent.FatherAadhar, ParameterDirection.Input);
                parameters.Add("@FatherEmail", DbType.String, objStudent.FatherEmail, ParameterDirection.Input);
                parameters.Add("@FatherIncomeTaxPayee", DbType.String, objStudent.FatherIncomeTaxPayee, ParameterDirection.Input);
                parameters.Add("@UncleanOccupation", DbType.String, objStudent.UncleanOccupation, ParameterDirection.Input);
                parameters.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                parameters.Add("@MotherQualification", DbType.String, objStudent.MotherQualification, ParameterDirection.Input);
                parameters.Add("@MotherProfession", DbType.String, objStudent.MotherProfession, ParameterDirection.Input);
                parameters.Add("@MotherPhone", DbType.String, objStudent.MotherPhone, ParameterDirection.Input);
                parameters.Add("@MotherOfficeAddress", DbType.String, objStudent.MotherOfficeAddress, ParameterDirection.Input);
                parameters.Add("@MotherPAN", DbType.String, objStudent.MotherPAN, ParameterDirection.Input);
                parameters.Add("@MotherAadhar", DbType.String, objStudent.MotherAadhar, ParameterDirection.Input);
                parameters.Add("@MotherEmail", DbType.String, objStudent.MotherEmail, ParameterDirection.Input);
                parameters.Add("@MotherIncome", DbType.String, objStudent.MotherIncome, ParameterDirection.Input);
                parameters.Add("@MotherIncomeTaxPayee", DbType.String, objStudent.MotherIncomeTaxPayee, ParameterDirection.Input);
                parameters.Add("@Category", DbType.String, objStudent.Category, ParameterDirection.Input);
                parameters.Add("@ResidentialAddress", DbType.String, objStudent.ResidentialAddress, ParameterDirection.Input);
                parameters.Add("@PermanentAddress", DbType.String, objStudent.PermanentAddress, ParameterDirection.Input);
                parameters.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // From here to the end of this block, the health, disability, bank, vaccination
                // and measurement fields are all passed as plain strings. This method does no
                // validation or type checking on them.
                parameters.Add("@Anemia", DbType.String, objStudent.Anemia, ParameterDirection.Input);
                parameters.Add("@Bronchitis", DbType.String, objStudent.Bronchitis, ParameterDirection.Input);
                parameters.Add("@Asthma", DbType.String, objStudent.Asthma, ParameterDirection.Input);
                parameters.Add("@FamilyIncome", DbType.String, objStudent.FamilyIncome, ParameterDirection.Input);
                parameters.Add("@BPLFamily", DbType.String, objStudent.BPLFamily, ParameterDirection.Input);
                parameters.Add("@BPLCertificateNo", DbType.String, objStudent.BPLCertificateNo, ParameterDirection.Input);
                parameters.Add("@BPLIssuingAuthority", DbType.String, objStudent.BPLIssuingAuthority, ParameterDirection.Input);
                parameters.Add("@SLC", DbType.String, objStudent.SLC, ParameterDirection.Input);
                parameters.Add("@BirthCertificate", DbType.String, objStudent.BirthCertificate, ParameterDirection.Input);
                parameters.Add("@StudentPhoto", DbType.String, objStudent.StudentPhoto, ParameterDirection.Input);
                parameters.Add("@CommunityCertificate", DbType.String, objStudent.CommunityCertificate, ParameterDirection.Input);
                parameters.Add("@ReportCard", DbType.String, objStudent.ReportCard, ParameterDirection.Input);
                parameters.Add("@SiblingOneName", DbType.String, objStudent.SiblingOneName, ParameterDirection.Input);
                parameters.Add("@SiblingOneClass", DbType.String, objStudent.SiblingOneClass, ParameterDirection.Input);
                parameters.Add("@SiblingOneSRN", DbType.String, objStudent.SiblingOneSRN, ParameterDirection.Input);
                parameters.Add("@SiblingOneRelation", DbType.String, objStudent.SiblingOneRelation, ParameterDirection.Input);
                parameters.Add("@SiblingOneCityVillage", DbType.String, objStudent.SiblingOneCityVillage, ParameterDirection.Input);
                parameters.Add("@SiblingTwoName", DbType.String, objStudent.SiblingTwoName, ParameterDirection.Input);
                parameters.Add("@SiblingTwoClass", DbType.String, objStudent.SiblingTwoClass, ParameterDirection.Input);
                parameters.Add("@SiblingTwoSRN", DbType.String, objStudent.SiblingTwoSRN, ParameterDirection.Input);
                parameters.Add("@SiblingTwoRelation", DbType.String, objStudent.SiblingTwoRelation, ParameterDirection.Input);
                parameters.Add("@SiblingTwoCityVillage", DbType.String, objStudent.SiblingTwoCityVillage, ParameterDirection.Input);
                parameters.Add("@Religion", DbType.String, objStudent.Religion, ParameterDirection.Input);
                parameters.Add("@PhysicallyHandicapped", DbType.String, objStudent.PhysicallyHandicapped, ParameterDirection.Input);
                parameters.Add("@Blindness", DbType.String, objStudent.Blindness, ParameterDirection.Input);
                parameters.Add("@LowVision", DbType.String, objStudent.LowVision, ParameterDirection.Input);
                parameters.Add("@HearingDisability", DbType.String, objStudent.HearingDisability, ParameterDirection.Input);
                parameters.Add("@SpeechDisability", DbType.String, objStudent.SpeechDisability, ParameterDirection.Input);
                parameters.Add("@LocoMotor", DbType.String, objStudent.LocoMotor, ParameterDirection.Input);
                parameters.Add("@MentallyChallenged", DbType.String, objStudent.MentallyChallenged, ParameterDirection.Input);
                parameters.Add("@MentalRetardation", DbType.String, objStudent.MentalRetardation, ParameterDirection.Input);
                parameters.Add("@LearningDisability", DbType.String, objStudent.LearningDisability, ParameterDirection.Input);
                parameters.Add("@CerebralPalsy", DbType.String, objStudent.CerebralPalsy, ParameterDirection.Input);
                parameters.Add("@Autism", DbType.String, objStudent.Autism, ParameterDirection.Input);
                parameters.Add("@GeneticDisorder", DbType.String, objStudent.GeneticDisorder, ParameterDirection.Input);
                parameters.Add("@BankName", DbType.String, objStudent.BankName, ParameterDirection.Input);
                parameters.Add("@AccountNo", DbType.String, objStudent.AccountNo, ParameterDirection.Input);
                parameters.Add("@BankAddress", DbType.String, objStudent.BankAddress, ParameterDirection.Input);
                parameters.Add("@IFSC", DbType.String, objStudent.IFSC, ParameterDirection.Input);
                parameters.Add("@BloodGroup", DbType.String, objStudent.BloodGroup, ParameterDirection.Input);
                parameters.Add("@AllergicTo", DbType.String, objStudent.AllergicTo, ParameterDirection.Input);
                // Age, Height, Weight and the chest measurements are sent as strings, so a
                // non-numeric value passes through this method unchanged.
                parameters.Add("@Age", DbType.String, objStudent.Age, ParameterDirection.Input);
                parameters.Add("@Epilepsy", DbType.String, objStudent.Epilepsy, ParameterDirection.Input);
                parameters.Add("@Tonsillitis", DbType.String, objStudent.Tonsillitis, ParameterDirection.Input);
                parameters.Add("@Sinusitis", DbType.String, objStudent.Sinusitis, ParameterDirection.Input);
                parameters.Add("@Urticaria", DbType.String, objStudent.Urticaria, ParameterDirection.Input);
                parameters.Add("@DiagnosisOther", DbType.String, objStudent.DiagnosisOther, ParameterDirection.Input);
                parameters.Add("@RespiratoryRate", DbType.String, objStudent.RespiratoryRate, ParameterDirection.Input);
                parameters.Add("@Height", DbType.String, objStudent.Height, ParameterDirection.Input);
                parameters.Add("@Weight", DbType.String, objStudent.Weight, ParameterDirection.Input);
                parameters.Add("@ChestWithoutExpansion", DbType.String, objStudent.ChestWithoutExpansion, ParameterDirection.Input);
                parameters.Add("@ChestWithExpansion", DbType.String, objStudent.ChestWithExpansion, ParameterDirection.Input);
                parameters.Add("@Abdomen", DbType.String, objStudent.Abdomen, ParameterDirection.Input);
                parameters.Add("@ENT", DbType.String, objStudent.ENT, ParameterDirection.Input);
                parameters.Add("@EYE", DbType.String, objStudent.EYE, ParameterDirection.Input);
                parameters.Add("@FitForJoin", DbType.String, objStudent.FitForJoin, ParameterDirection.Input);
                parameters.Add("@NotFitPT", DbType.String, objStudent.NotFitPT, ParameterDirection.Input);
                parameters.Add("@NotFitGames", DbType.String, objStudent.NotFitGames, ParameterDirection.Input);
                parameters.Add("@NotFitAthletics", DbType.String, objStudent.NotFitAthletics, ParameterDirection.Input);
                parameters.Add("@NotFitRunning", DbType.String, objStudent.NotFitRunning, ParameterDirection.Input);
                parameters.Add("@NotFitOther", DbType.String, objStudent.NotFitOther, ParameterDirection.Input);
                parameters.Add("@VacChickenPox", DbType.String, objStudent.VacChickenPox, ParameterDirection.Input);
                parameters.Add("@VacHepatitisA", DbType.String, objStudent.VacHepatitisA, ParameterDirection.Input);
                parameters.Add("@VacHepatitisB", DbType.String, objStudent.VacHepatitisB, ParameterDirection.Input);
                parameters.Add("@VacTyphoid", DbType.String, objStudent.VacTyphoid, ParameterDirection.Input);
                parameters.Add("@VacTetanus", DbType.String, objStudent.VacTetanus, ParameterDirection.Input);
                parameters.Add("@Mumps", DbType.String, objStudent.Mumps, ParameterDirection.Input);
                parameters.Add("@Measles", DbType.String, objStudent.Measles, ParameterDirection.Input);
                parameters.Add("@ChickenPox", DbType.String, objStudent.ChickenPox, ParameterDirection.Input);
                parameters.Add("@GermanMeasles", DbType.String, objStudent.GermanMeasles, ParameterDirection.Input);
                parameters.Add("@FamilyHistoryOfAllergic", DbType.String, objStudent.FamilyHistoryOfAllergic, ParameterDirection.Input);

                // Convert DOB from string "dd-MM-yyyy" to date in "yyyy-MM-dd"
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    // ParseExact accepts only the two-digit day, two-digit month, four-digit year
                    // pattern. For example, "05-03-2010" becomes "2010-03-05". Values such as
                    // "5-3-2010" or "2010-03-05" throw a FormatException. That exception is raised
                    // before the procedure runs, so the whole update is skipped and the caller
                    // gets code "0".
                    DateTime dob = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Only a null or empty DOB is sent as a database null. A string of spaces is
                    // not empty, so it goes to ParseExact instead and fails there.
                    parameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Convert BPLIssuedDate from string "dd-MM-yyyy" to date in "yyyy-MM-dd"
                if (!string.IsNullOrEmpty(objStudent.BPLIssuedDate))
                {
                    // Same conversion rule as DOB. For example, "12-11-2019" is sent as
                    // "2019-11-12". A malformed issue date also stops the update before any
                    // database call is made.
                    DateTime bplDate = DateTime.ParseExact(objStudent.BPLIssuedDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@BPLIssuedDate", DbType.String, bplDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An empty or null BPL issue date is sent as a database null rather than as an
                    // empty string.
                    parameters.Add("@BPLIssuedDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The two output parameters start at 0 and an empty string. The procedure is
                // expected to overwrite them, and both are read back after the call.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // All input and output parameters must be added before this call. Output values
                // read before execution would only give back the initial values set above.
                comm.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UPDATEAdmissiondetailofstudent", parameters);

                // Convert.ToString turns the Int16 return code into text; for example, 1 becomes
                // "1". The response carries codes as strings, so success and error codes share the
                // same representation.
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                resobj = new BO.ResponseStudent();
                resobj.responseCode = responseCode;
                resobj.responseMessage = responseMessage;
                
                // This update returns no data, so the response object is set to null explicitly.
                resobj.responseObject = null; 
               
            }
            catch (Exception ex)
            {
                // Any failure in the try block lands here: a missing setting, a bad date, a
                // database error, or an unreadable output. The caller gets code "0" with the
                // exception's message in place of the procedure's message.
                resobj = new BO.ResponseStudent();
                resobj.responseCode = "0";
                resobj.responseMessage = ex.Message;
                resobj.responseObject = null;
                return resobj;
            }
            return resobj;
        }


        /// <summary>
        /// Saves a student's subject assignments in one call by packing every list entry into a
        /// table-valued parameter for sp_StudentSubjectAssignment. The insert is attributed to
        /// InsertedUserID and the caller's IP address.
        /// </summary>
        public BO.ResponseStudent AssignSubjectToStudent(BO.Student objStudent)
        {
            BO.ResponseStudent resobj = null;
            try
            {
                Hashtable conStr = ((Hashtable)HttpContext.Current.Application["Setting"]);
                string CONNSTRING = Convert.ToString(conStr["ConnectionString"]);
                CommandExecutor comm = new CommandExecutor(CONNSTRING, true);

                // The columns are added by name only, so each has type string and every value is
                // stored as text. SQL Server matches table-valued parameter columns by position,
                // so this column order must match the table type the procedure expects.
                DataTable table = new DataTable();
                table.Columns.Add("IndexNo");
                table.Columns.Add("StudentId");
                table.Columns.Add("SubjectId");
                table.Columns.Add("IsCompulsory");
                table.Columns.Add("IsOptional");
                table.Columns.Add("IsAdditional");


                // IndexNo is generated here rather than taken from the input. It numbers rows in
                // list order starting at 1, so three subjects get 1, 2 and 3.
                var index = 1;
                // An empty list produces an empty table, and that table is still sent to the
                // procedure. A null list throws on enumeration and is reported through the catch
                // block as code "0".
                foreach (BO.StudentSubjectList dr in objStudent.StudentAssignedSubjectList)
                {
                  
                    // The values are positional and must follow the column order declared above. A
                    // value placed in the wrong slot is stored under the wrong column without any
                    // error.
                    table.Rows.Add(index, dr.StudentId, dr.SubjectId, dr.IsCompulsory, dr.IsOptional, dr.IsAdditional);
                  
                     index = index + 1;
                }

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // The whole DataTable goes through AddSQL as a single Structured parameter instead
                // of one procedure call per subject.
                parameters.AddSQL("@lstStudentSubjectList", SqlDbType.Structured, table, ParameterDirection.Input);
                // InsertedUserID is sent as a String here, while SalaryStaffDetails sends the same
                // property as Int32.
                parameters.Add("@InsertedUserID",    DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                // The IP address is fetched at the time of the call from the shared helper and
                // stored alongside the assignment.
                parameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input );

                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs once for the whole batch; the outputs describe the result for the batch as
                // a whole.
                comm.ExecuteDBQuery(CommandType.StoredProcedure, "sp_StudentSubjectAssignment", parameters);

                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                resobj = new BO.ResponseStudent();
                resobj.responseCode = responseCode;
                resobj.responseMessage = responseMessage;
               

            }
            catch (Exception ex)
            {
                // Same error shape as the other methods. Exceptions from a null list, the settings
                // lookup or the database all come back as code "0" with the exception message.
                resobj = new BO.ResponseStudent();
                resobj.responseCode = "0";
                resobj.responseMessage = ex.Message;
                resobj.responseObject = null;
                return resobj;
            }
            return resobj;
        }


        /// <summary>
        /// Saves a batch of staff salary rows for one branch, month and year by sending them as a
        /// table-valued parameter to Fee.SalaryStaffDetails. The BO.Student argument serves only as
        /// the carrier for these values.
        /// </summary>
        public BO.ResponseStudent SalaryStaffDetails(BO.Student objStudent)
        {
            BO.ResponseStudent resobj = null;
            try
            {
                Hashtable conStr = ((Hashtable)HttpContext.Current.Application["Setting"]);
                string CONNSTRING = Convert.ToString(conStr["ConnectionString"]);
                CommandExecutor comm = new CommandExecutor(CONNSTRING, true);

                // Declares 34 untyped string columns. There are 20 base columns, from SrNo to
                // NetSalary, followed by 14 columns that repeat Rate through NetSalary with an
                // "_A" suffix. Because table-valued parameter columns are matched by position,
                // this order must match the procedure's table type exactly.
                DataTable table = new DataTable();
                table.Columns.Add("SrNo");
                table.Columns.Add("PFNo");
                table.Columns.Add("UAN");
                table.Columns.Add("PAN");
                table.Columns.Add("NameOfEmpDesgination");
                table.Columns.Add("EmpId");
                table.Columns.Add("Rate");
                table.Columns.Add("Period");
                table.Columns.Add("BasicConsolePay");
                table.Columns.Add("GradePay");
                table.Columns.Add("DA");
                table.Columns.Add("HRA");
                table.Columns.Add("MedicalAll");
                table.Columns.Add("GrossSalary");
                table.Columns.Add("ProvidentFund");
                table.Columns.Add("ESI");
                table.Columns.Add("Adv");
                table.Columns.Add("IncomeTax");
                table.Columns.Add("TotalDeduction");
                table.Columns.Add("NetSalary");
                table.Columns.Add("Rate_A");
                table.Columns.Add("Period_A");
                table.Columns.Add("BasicConsolePay_A");
                table.Columns.Add("GradePay_A");
                table.Columns.Add("DA_A");
                table.Columns.Add("HRA_A");
                table.Columns.Add("MedicalAll_A");
                table.Columns.Add("GrossSalary_A");
                table.Columns.Add("ProvidentFund_A");
                table.Columns.Add("ESI_A");
                table.Columns.Add("Adv_A");
                table.Columns.Add("IncomeTax_A");
                table.Columns.Add("TotalDeduction_A");
                table.Columns.Add("NetSalary_A");


                // Unlike the subject assignment, no row number is generated here; SrNo comes from
                // each input row. A null StaffSalaryDetail list throws and is returned as code
                // "0".
                foreach (BO.StaffSalaryDetails dr in objStudent.StaffSalaryDetail)
                {

                    // Exactly 34 positional values in column order. Adding a column requires
                    // inserting its value at the same position. Passing more values than there are
                    // columns makes Rows.Add throw an ArgumentException, while passing fewer
                    // leaves the trailing columns without values.
                    table.Rows.Add(dr.SrNo, dr.PFNo, dr.UAN, dr.PAN, dr.NameOfEmpDesgination, dr.EmpId, dr.Rate, dr.Period,
                        dr.BasicConsolePay, dr.GradePay, dr.DA, dr.HRA, dr.MedicalAll, dr.GrossSalary,
                        dr.ProvidentFund, dr.ESI, dr.Adv, dr.IncomeTax, dr.TotalDeduction, dr.NetSalary,
                        dr.Rate_A, dr.Period_A, dr.BasicConsolePay_A, dr.GradePay_A, dr.DA_A, dr.HRA_A, dr.MedicalAll_A,
                        dr.GrossSalary_A, dr.ProvidentFund_A, dr.ESI_A, dr.Adv_A, dr.IncomeTax_A,dr.TotalDeduction_A,dr.NetSalary_A);
                }

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // All salary rows travel in this one Structured parameter, so the procedure
                // receives the whole month's batch at once.
                parameters.AddSQL("@SalaryDetails", SqlDbType.Structured, table, ParameterDirection.Input);
                 // Branch and month are sent as Int32, but YearId is sent as a String. Both
                 // identify the period these rows belong to in the procedure call.
                 parameters.Add("@BranchId",   DbType.Int32, objStudent.BranchId,    ParameterDirection.Input);
                parameters.Add("@MonthId",    DbType.Int32, objStudent.MonthId,    ParameterDirection.Input);
                // Sent as Int32, so InsertedUserID must hold a numeric value here. A non-numeric
                // value fails inside the try block and is reported as code "0".
                parameters.Add("@CreatedBy",  DbType.Int32, objStudent.InsertedUserID,  ParameterDirection.Input);
                parameters.Add("@YearId",     DbType.String, objStudent.YearId,     ParameterDirection.Input);


                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is schema-qualified with "Fee", so it resolves in that schema
                // and not the caller's default one.
                comm.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SalaryStaffDetails", parameters);

                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                resobj = new BO.ResponseStudent();
                resobj.responseCode = responseCode;
                resobj.responseMessage = responseMessage;
                // As in the admission update, no data comes back beyond the code and message.
                resobj.responseObject = null;


            }
            catch (Exception ex)
            {
                // Any exception in the salary save, including a row-count mismatch in Rows.Add,
                // comes back to the caller as code "0" with the exception message.
                resobj = new BO.ResponseStudent();
                resobj.responseCode = "0";
                resobj.responseMessage = ex.Message;
                resobj.responseObject = null;
                return resobj;
            }
            return resobj;
        }


    }
}
