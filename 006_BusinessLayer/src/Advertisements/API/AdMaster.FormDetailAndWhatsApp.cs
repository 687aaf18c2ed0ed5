/*
 * Four independent operations of the AdMaster class: loading one applicant's online admission
 * form, sending a WhatsApp one-time code, posting a templated WhatsApp message to an external
 * messaging service, and copying the transport module from an old branch to a new one. The two
 * database operations build a CommandExecutor from the connection string held in the
 * application-wide "Setting" Hashtable, so they only work inside a web request where
 * HttpContext.Current is set. Each of them passes parameters to a stored procedure and reads the
 * @Rcode/@Rmessage (or @RCode/@RMessage) output values back into a ResponseClass. Every method
 * catches its own exceptions and reports failure through the returned object instead of throwing,
 * apart from the message-field setup in SendMessageAsync. No state is shared between the methods,
 * so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Net;
using dal;
using BusinessLayer.Advertisements.BO;
using System.Net.Http;
using BusinessLayer.CommonClass;

using System.Diagnostics;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {

        #region Display Template List
        /// <summary>
        /// Only obj.UserId is read from the argument. The result's responseObject is a list with
        /// one ApplicationDetails per row of the first result set, and responseCode and
        /// responseMessage come straight from the procedure's output parameters.
        /// </summary>
        public ResponseClass<ApplicationDetails> GetOnlineFormDetailById(ApplicationDetails obj)
        {
            ResponseClass<ApplicationDetails> response = new ResponseClass<ApplicationDetails>();
            try
            {
                Hashtable ht = new Hashtable();
                // Reads the connection string from application state on every call. Outside a
                // request, HttpContext.Current is null, the lookup throws, and the catch block
                // returns code "0" with the exception text.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Labels the first result set "Detail". The mapping below still reaches it by
                // index as ds.Tables[0], so the procedure's first SELECT must be the form detail.
                string[] tables = { "Detail" };

                // UserId is the only input and is sent as a string parameter, so the procedure
                // does the matching on its side.
                param.Add("@UserId", DbType.String, obj.UserId, ParameterDirection.Input);

                // Output parameters start at 0 and empty string. They are read back only after
                // ExecuteDataSet has returned.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[sp_GetOnlineFormDetailById]", ds, tables, param);
                // Convert.ToString turns a DBNull output into an empty string, so code and mes are
                // never null. For example, a procedure that never sets @Rmessage yields "".
                string code = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string mes = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<ApplicationDetails> list = new List<ApplicationDetails>();
                if (ds != null)
                {
                    // With zero rows the list stays empty, but the response still carries the
                    // procedure's code and message and a recordCount of 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, so a renamed or missing column throws and
                            // the whole call falls into the catch. UserId, GenderId and ClassId go
                            // through Convert.ToInt32, so a NULL in any of them also throws, while
                            // every other field maps NULL to "". Two column names differ from
                            // their properties: ApplicationFormSubmittedDate fills
                            // ApplicationFormSubmitDate, and StaffVerificationStatus fills
                            // StaffStatus.
                            list.Add(new ApplicationDetails()
                            {
                                UserId = Convert.ToInt32(drow["UserId"]),
                                ApplicationNo = Convert.ToString(drow["ApplicationNo"]),
                                ApplicationFormSubmitDate = Convert.ToString(drow["ApplicationFormSubmittedDate"]),

                                StudentName = Convert.ToString(drow["StudentName"]),
                                DOB = Convert.ToString(drow["DOB"]),
                                AadharNumber = Convert.ToString(drow["AadharNumber"]),
                                GenderId = Convert.ToInt32(drow["GenderId"]),
                                GenderName = Convert.ToString(drow["GenderName"]),
                                BirthPlace = Convert.ToString(drow["BirthPlace"]),
                                PermanentHouseNo = Convert.ToString(drow["PermanentHouseNo"]),
                                PermanentStreetNo = Convert.ToString(drow["PermanentStreetNo"]),
                                PermanentCity = Convert.ToString(drow["PermanentCity"]),
                                PermanentState = Convert.ToString(drow["PermanentState"]),


                                AddressSameAsPermanent = Convert.ToString(drow["AddressSameAsPermanent"]),
                                CorrespondenceHouseNo = Convert.ToString(drow["CorrespondenceHouseNo"]),
                                CorrespondenceStreetNo = Convert.ToString(drow["CorrespondenceStreetNo"]),
                                CorrespondenceCity = Convert.ToString(drow["CorrespondenceCity"]),
                                CorrespondenceState = Convert.ToString(drow["CorrespondenceState"]),
                                WhatsappNo = Convert.ToString(drow["WhatsappNo"]),
                                ContactNo = Convert.ToString(drow["ContactNo"]),
                                Email = Convert.ToString(drow["Email"]),
                                FamilyIncome = Convert.ToString(drow["FamilyIncome"]),
                                FamilyIncomeInWords = Convert.ToString(drow["FamilyIncomeInWords"]),
                                IsSibling = Convert.ToString(drow["IsSibling"]),
                                SiblingSchool = Convert.ToString(drow["SiblingSchool"]),
                                SiblingName = Convert.ToString(drow["SiblingName"]),
                                SiblingAdmission = Convert.ToString(drow["SiblingAdmission"]),
                                SiblingClassId = Convert.ToString(drow["SiblingClassId"]),
                                SiblingClassName = Convert.ToString(drow["SiblingClassName"]),
                                SiblingSectionId = Convert.ToString(drow["SiblingSectionId"]),
                                SiblingSectionName = Convert.ToString(drow["SiblingSectionName"]),
                                SiblingRoll = Convert.ToString(drow["SiblingRoll"]),
                                IsBPLFamily = Convert.ToString(drow["IsBPLFamily"]),
                                BPLCertificateNo = Convert.ToString(drow["BPLCertificateNo"]),
                                BPLIssuingAuthority = Convert.ToString(drow["BPLIssuingAuthority"]),
                                BPLIssuedDate = Convert.ToString(drow["BPLIssuedDate"]),
                                IsDisability = Convert.ToString(drow["IsDisability"]),
                                DisabilityPercentage = Convert.ToString(drow["DisabilityPercentage"]),
                                DisabilityIssuedDate = Convert.ToString(drow["DisabilityIssuedDate"]),
                                DisabilityIssuingAuthority = Convert.ToString(drow["DisabilityIssuingAuthority"]),
                                FormAppliedPersonName = Convert.ToString(drow["FormAppliedPersonName"]),
                                RelationWithChild = Convert.ToString(drow["RelationWithChild"]),
                                BirthCertificate = Convert.ToString(drow["BirthCertificate"]),
                                StudentPhoto = Convert.ToString(drow["StudentPhoto"]),
                                FatherPANPhoto = Convert.ToString(drow["FatherPANPhoto"]),
                                BPLCertificate = Convert.ToString(drow["BPLCertificate"]),
                                DisabilityCertificate = Convert.ToString(drow["DisabilityCertificate"]),
                                AgeonApril = Convert.ToString(drow["AgeonApril"]),
                                ClassId = Convert.ToInt32(drow["ClassId"]),
                                ClassPassed = Convert.ToString(drow["ClassPassed"]),
                                LastSchoolAttend = Convert.ToString(drow["LastSchoolAttend"]),

                                Nationality = Convert.ToString(drow["Nationality"]),
                                FamilyId = Convert.ToString(drow["FamilyId"]),
                                AlternateContact = Convert.ToString(drow["AlternateContact"]),
                                DistanceSchoolHome = Convert.ToString(drow["DistanceSchoolHome"]),
                                MotherName = Convert.ToString(drow["MotherName"]),
                                MotherContactNo = Convert.ToString(drow["MotherContactNo"]),
                                MotherQualification = Convert.ToString(drow["MotherQualification"]),
                                MotherDesignation = Convert.ToString(drow["MotherDesignation"]),
                                MotherOccupation = Convert.ToString(drow["MotherOccupation"]),
                                MotherAadhaar = Convert.ToString(drow["MotherAadhaar"]),
                                MotherAccount = Convert.ToString(drow["MotherAccount"]),
                                MotherIfsc = Convert.ToString(drow["MotherIfsc"]),
                                MotherPan = Convert.ToString(drow["MotherPan"]),
                                MotherIncome = Convert.ToString(drow["MotherIncome"]),
                                MotherTaxPayee = Convert.ToString(drow["MotherTaxPayee"]),
                                MotherAddressOffice = Convert.ToString(drow["MotherAddressOffice"]),

                                FatherName = Convert.ToString(drow["FatherName"]),
                                FatherContactNo = Convert.ToString(drow["FatherContactNo"]),
                                FatherQualification = Convert.ToString(drow["FatherQualification"]),
                                FatherOccupation = Convert.ToString(drow["FatherOccupation"]),
                                FatherDesignation = Convert.ToString(drow["FatherDesignation"]),
                                FatherAadhaar = Convert.ToString(drow["FatherAadhaar"]),
                                FatherAccount = Convert.ToString(drow["FatherAccount"]),
                                FatherIfsc = Convert.ToString(drow["FatherIfsc"]),
                                FatherPan = Convert.ToString(drow["FatherPan"]),
                                FatherIncome = Convert.ToString(drow["FatherIncome"]),
                                FatherTaxPayee = Convert.ToString(drow["FatherTaxPayee"]),
                                FatherAddressOffice = Convert.ToString(drow["FatherAddressOffice"]),

                                GuardianName = Convert.ToString(drow["GuardianName"]),
                                GuardianContactNo = Convert.ToString(drow["GuardianContactNo"]),
                                GuardianQualification = Convert.ToString(drow["GuardianQualification"]),
                                GuardianOccupation = Convert.ToString(drow["GuardianOccupation"]),
                                GuardianDesignation = Convert.ToString(drow["GuardianDesignation"]),
                                GuardianAadhaar = Convert.ToString(drow["GuardianAadhaar"]),
                                GuardianAccount = Convert.ToString(drow["GuardianAccount"]),
                                GuardianIfsc = Convert.ToString(drow["GuardianIfsc"]),
                                GuardianPan = Convert.ToString(drow["GuardianPan"]),
                                GuardianIncome = Convert.ToString(drow["GuardianIncome"]),
                                GuardianTaxPayee = Convert.ToString(drow["GuardianTaxPayee"]),
                                GuardianAddressOffice = Convert.ToString(drow["GuardianAddressOffice"]),

                                HeightStudent = Convert.ToString(drow["HeightStudent"]),
                                WeightStudent = Convert.ToString(drow["WeightStudent"]),
                                BlodGroup = Convert.ToString(drow["BlodGroup"]),
                                OralHygiene = Convert.ToString(drow["OralHygiene"]),
                                Allergy = Convert.ToString(drow["Allergy"]),
                                VisionL = Convert.ToString(drow["VisionL"]),
                                VisionR = Convert.ToString(drow["VisionR"]),
                                Religion = Convert.ToString(drow["Religion"]),
                                Category = Convert.ToString(drow["Category"]),
                                Caste = Convert.ToString(drow["Caste"]),
                                CasteCertNo = Convert.ToString(drow["CasteCertNo"]),
                                CasteCertAuthority = Convert.ToString(drow["CasteCertAuthority"]),
                                CasteCertDate = Convert.ToString(drow["CasteCertDate"]),

                                EmergencyPersonName = Convert.ToString(drow["EmergencyPersonName"]),
                                EmergencyRelation = Convert.ToString(drow["EmergencyRelation"]),
                                EmergencyPhone = Convert.ToString(drow["EmergencyPhone"]),
                                StaffStatus = Convert.ToString(drow["StaffVerificationStatus"]),
                                StaffRemarks = Convert.ToString(drow["StaffRemarks"]),



                            });



                        }
                    }
                }
                // The response is filled only after all rows map successfully. A conversion
                // failure on any row means no partial list is returned.
                response.responseCode = code;
                response.responseMessage = mes;
                // recordCount counts the rows in the first table, which equals list.Count because
                // each row adds exactly one item.
                response.recordCount = ds.Tables[0].Rows.Count;
                response.responseObject = list;


                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                // Replaces the partly filled response with a new one, so the caller sees only code
                // "0", the exception message and a null responseObject, with recordCount left at
                // its default.
                response = new ResponseClass<ApplicationDetails>();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion
        /// <summary>
        /// Sends obj.Otp as body parameter 1 of a fixed WhatsApp template to obj.MobileNo and
        /// returns the same obj instance. IsSuccess is set only when the helper call returns. If it
        /// throws, the exception is swallowed and IsSuccess keeps whatever value the caller passed
        /// in.
        /// </summary>
        public WhatsappOtp SendWhatsappOtpMessage(WhatsappOtp obj)
        {
            try
            {
                // Prepare template parameters
                var bodyParams = new Dictionary<int, string> { { 1, obj.Otp } };

                // Send WhatsApp message
                var templateName = "8b14673c-b18b-473e-9e3c-8bc482d5949d";
                // The first argument 0 and the template identifier are passed through unchanged.
                // How they are interpreted is up to WhatsAppHelper.SendWhatsAppTemplate.
                BusinessLayer.Advertisements.BO.WhatsAppSendResult result = WhatsAppHelper.SendWhatsAppTemplate(0, obj.MobileNo, templateName, bodyParams);

                // Set the IsSuccess flag in the object to return
                obj.IsSuccess = result.IsSuccess;
            }
            catch (Exception)
            {
                StackTrace st = new StackTrace();
            }

            // Returned on both paths, so callers must check IsSuccess rather than rely on an
            // exception.
            return obj;
        }


        /// <summary>
        /// Runs synchronously by blocking on each task's Result, and returns a fully set
        /// ResponseClass. responseObject is always null, and recordCount is 1 on success and 0
        /// otherwise.
        /// </summary>
        public ResponseClass<MessageRequest> SendMessageAsync(MessageRequest obj)
        {
            // Fixed endpoint that receives the form-encoded message creation request.
            string url = $"https://whatsboost.in/api/create-message";
            ResponseClass<MessageRequest> objSendMessageResponse = new ResponseClass<MessageRequest>();

            // Allow TLS 1.2 and TLS 1.3
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;

            // A new HttpClient is created and disposed on each call.
            using (var client = new HttpClient())
            {
                // The body is multipart/form-data. Each field is a separate StringContent part
                // named by its second argument.
                using (var content = new MultipartFormDataContent())
                {
                    // The appkey and authkey fields are fixed literals sent with every request,
                    // whatever the caller supplies.
                    content.Add(new StringContent("YOUR_APP_KEY"), "appkey");
                    content.Add(new StringContent("YOUR_AUTH_KEY"), "authkey");
                    // obj.To is the recipient and obj.WhatsappTemplateId selects the template.
                    // These parts are built before the try, so a null in To, WhatsappTemplateId or
                    // any Variable throws ArgumentNullException from StringContent straight to the
                    // caller.
                    content.Add(new StringContent(obj.To), "to");
                    content.Add(new StringContent(obj.WhatsappTemplateId), "template_id");
                    // Variable1, Variable2 and Variable3 fill the template placeholders named in
                    // the field keys: form number, name and link. The keys must match the
                    // template's placeholder names exactly.
                    content.Add(new StringContent(obj.Variable1), "variables[{form no.}]");
                    content.Add(new StringContent(obj.Variable2), "variables[{name}]");
                    content.Add(new StringContent(obj.Variable3), "variables[{link}]");

                    try
                    {
                        // Success depends only on the HTTP status. Any 2xx reply counts as sent,
                        // whatever the body says. The body is read into result but no decision is
                        // based on it.
                        HttpResponseMessage response = client.PostAsync(url, content).Result;
                        string result = response.Content.ReadAsStringAsync().Result;
                        if (response.IsSuccessStatusCode)
                        {
                            objSendMessageResponse.responseObject = null;
                            objSendMessageResponse.responseCode = "1";
                            objSendMessageResponse.responseMessage = "Sent Successfully";
                            objSendMessageResponse.recordCount = 1;
                        }
                        else
                        {
                            // A non-2xx reply gives code "0" with a fixed message, so the remote
                            // error text is not passed back to the caller.
                            objSendMessageResponse.responseObject = null;
                            objSendMessageResponse.responseCode = "0";
                            objSendMessageResponse.responseMessage = "Message Not Sent";
                            objSendMessageResponse.recordCount = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Network failures, timeouts and task faults all land here. The exception
                        // text is prefixed with "Error: " in responseMessage.
                        objSendMessageResponse.responseObject = null;
                        objSendMessageResponse.responseCode = "0";
                        objSendMessageResponse.responseMessage = "Error: " + ex.Message;
                        objSendMessageResponse.recordCount = 0;
                    }
                }
            }
            return objSendMessageResponse;
        }

        /// <summary>
        /// Runs dbo.TransportModuleCopyToNewSession with the two branch ids and returns only its
        /// output code and message, with no result set. The procedure itself decides what happens
        /// when the ids are equal or already copied.
        /// </summary>
        public ResponseClass<PromoteOldToNewBranch> PromoteTransportModuleInNewBranch(PromoteOldToNewBranch objPromote)
        {
            ResponseClass<PromoteOldToNewBranch> response = new ResponseClass<PromoteOldToNewBranch>();
            try
            {
                Hashtable ht = new Hashtable();
                // Uses the same application-state connection string as the form lookup, so it too
                // needs a live HttpContext.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                param.Add("@OldBranchId", DbType.Int32, objPromote.OldBranchId, ParameterDirection.Input);
                param.Add("@NewBranchId", DbType.Int32, objPromote.NewBranchId, ParameterDirection.Input);


                // @RCode is declared Int32 here, unlike the Int16 @Rcode in the form lookup.
                // Either way it reaches the response as a string.
                param.Add("@RMessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@RCode", DbType.Int32, 0, ParameterDirection.Output);
                // ExecuteDBQuery is used because no rows are expected back. Only the output
                // parameters carry the outcome.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.TransportModuleCopyToNewSession", param);

                string Rcode = Convert.ToString(param.GetOutputParamValue("@RCode"));
                string Rmessage = Convert.ToString(param.GetOutputParamValue("@RMessage"));

                // Codes and messages from the procedure are passed through untouched, so their
                // meaning is set by the database.
                response.responseMessage = Rmessage;
                response.responseCode = Rcode;
                response.responseObject = null;
            }
            catch(Exception ex)
            {
                StackTrace st = new StackTrace();
                // The same response instance is kept, so responseObject stays at its default and
                // the exception message replaces any earlier text.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            // Returned on both the success path and the error path.
            return response;
        }





    }
}
