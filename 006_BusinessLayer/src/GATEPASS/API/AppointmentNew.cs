/*
 * Looks up student records for the gate pass module through one stored procedure and turns each
 * returned row into an AppointmentNewBO. GetAppointmentNewDetail reads the connection string from
 * the application-wide "Setting" hashtable and builds SQL Server parameters that depend on the
 * requested action. It then runs "[GatePass].[sp_GetGatePassDetail]" and copies the procedure's
 * output code and message into a ResponseAppointmentNewBO. The class is used through the lazily
 * created shared instance from _getInstance, and every failure comes back as a response rather
 * than an exception.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public class AppointmentNew
    {
        /// <summary>
        /// Stays null until _getInstance is first read, and after that holds the one shared
        /// AppointmentNew object.
        /// </summary>
        private static AppointmentNew appointmentNew;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later call,
        /// so all callers share it and its objAppointmentNewBOList property.
        /// </summary>
        public static AppointmentNew _getInstance
        {
            get
            {
                if (appointmentNew == null)
                {
                    appointmentNew = new AppointmentNew();
                }

                return appointmentNew;
            }
        }

        public List<AppointmentNewBO> objAppointmentNewBOList { get; set; }

        /// <summary>
        /// The action picks the lookup key. "get" searches by mobile number and "getbystudentid" by
        /// Id, both within BranchId. Matching ignores case because the action is lowercased before
        /// it is compared.
        /// </summary>
        public ResponseAppointmentNewBO GetAppointmentNewDetail(AppointmentNewBO objAppointmentNewBO)
        {
            ResponseAppointmentNewBO objResponseAppointmentNewBO = new ResponseAppointmentNewBO();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // Application state must already hold the Setting hashtable with a
                // ConnectionString entry. Otherwise the cast or lookup fails, and the catch block
                // reports the exception message with code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);


                DataSet Ds = new DataSet();
                string[] TableNames = { "User Data" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objAppointmentNewBO.Action, ParameterDirection.Input);

                // A null Action throws here and is reported through the catch block. Any action
                // other than the two below sends only @Action and the two output parameters.
                if (objAppointmentNewBO.Action.ToLower() == "get")
                {
                    
                    // For "get" the Id is sent as DBNull, so the procedure receives SQL NULL and
                    // only the mobile number and branch identify the records.
                    spParam.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@MobileNo", DbType.String, objAppointmentNewBO.MobileNo, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.String, objAppointmentNewBO.BranchId, ParameterDirection.Input);
                }
                else if (objAppointmentNewBO.Action.ToLower() == "getbystudentid")
                {

                    spParam.Add("@Id", DbType.String, objAppointmentNewBO.Id, ParameterDirection.Input);
                    spParam.Add("@MobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.String, objAppointmentNewBO.BranchId, ParameterDirection.Input);
                }

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[sp_GetGatePassDetail]", Ds, TableNames, spParam);

                // Convert.ToString turns the Int16 output into text, so a procedure code of 1
                // becomes "1" in responseCode.
                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<AppointmentNewBO> objAppointmentNewBOList = new List<AppointmentNewBO>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            // Convert.ToString maps database NULL columns to empty strings, so
                            // every string property is non-null after mapping. A column name
                            // missing from the result throws and ends in the catch block.
                            objAppointmentNewBOList.Add(new AppointmentNewBO
                            {                              
                                Id = Convert.ToString((dr["Id"])),
                                UserName = Convert.ToString((dr["UserName"])),
                                ImagePath = Convert.ToString((dr["ImagePath"])),
                                AadharNo = Convert.ToString((dr["AadharNo"])),
                                FatherName = Convert.ToString((dr["FatherName"])),
                                FatherImage = Convert.ToString((dr["FatherImage"])),
                                FatherAadharNo = Convert.ToString((dr["FatherAadharNo"])),
                                MotherName = Convert.ToString((dr["MotherName"])),
                                MotherImage = Convert.ToString((dr["MotherImage"])),
                                MotherAadharNo = Convert.ToString((dr["MotherAadharNo"])),
                                AdmissionNumber = Convert.ToString((dr["AdmissionNumber"])),
                                Guardian1Mobile = Convert.ToString((dr["Guardian1Mobile"])),
                                Guardian1Name = Convert.ToString((dr["Guardian1Name"])),
                                Guardian1Relation = Convert.ToString((dr["Guardian1Relation"])),
                                Guardian2Mobile = Convert.ToString((dr["Guardian2Mobile"])),
                                Guardian2Name = Convert.ToString((dr["Guardian2Name"])),
                                Guardian2Relation = Convert.ToString((dr["Guardian2Relation"])),
                                GuardianImage1 = Convert.ToString((dr["GuardianImage1"])),
                                GuardianImage2 = Convert.ToString((dr["GuardianImage2"])),
                                MobileNo1 = Convert.ToString((dr["MobileNo1"])),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"])),
                                Flag = Convert.ToString((dr["Flag"])),
                               

                            });

                            // These fields are set again on every pass of the loop with the same
                            // values. With three rows, responseObject ends up holding all three
                            // and RecordCount is 3.
                            objResponseAppointmentNewBO.responseObject = objAppointmentNewBOList;
                            objResponseAppointmentNewBO.responseCode = respCode;
                            objResponseAppointmentNewBO.RecordCount = Ds.Tables[0].Rows.Count;
                            objResponseAppointmentNewBO.responseMessage = respMessage;
                        }
                    }
                    else
                    {
                        // When no rows come back, responseCode is not assigned here and keeps the
                        // default of ResponseAppointmentNewBO, while the procedure's message is
                        // still passed on.
                        objResponseAppointmentNewBO.responseMessage = respMessage;
                        objResponseAppointmentNewBO.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception gives code "0", a zero count and the exception text. The response
                // object is returned instead of the exception being rethrown.
                objResponseAppointmentNewBO.responseCode = "0";
                objResponseAppointmentNewBO.RecordCount = 0;
                objResponseAppointmentNewBO.responseMessage = ex.Message;
            }
            finally
            {
            }
            return objResponseAppointmentNewBO;
        }




    }
}
