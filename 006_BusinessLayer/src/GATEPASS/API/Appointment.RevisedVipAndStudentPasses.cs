/*
 * Runs a series of SQL Server stored procedures and turns their results into response objects.
 * Every method reads the connection string from the application-level "Setting" hashtable and
 * fills a dal.SpParameters list with its inputs plus the @Rcode and @Rmessage outputs. It then
 * runs one procedure into a DataSet and copies the two outputs into the response code and message.
 * The methods share no state, so they can be called in any order. Result rows are mapped column by
 * column into business objects, serialized as JSON text, or not read at all, depending on the
 * method; any exception becomes a response with code "0" and the exception's message.
 */
using System;
using System.Data;
using BusinessLayer.GATEPASS.BO;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {

        /// <summary>
        /// Calls [Fee].[NotificationOfDiscountQueueStudent] with the school and branch ids and
        /// turns each returned row into an Appointment carrying branch, student, fee amount, class,
        /// section, status and update time. Rows are mapped only when the procedure yields exactly
        /// one result set. With none, or with two or more, the list comes back empty while
        /// responseCode and responseMessage still carry the procedure's outputs.
        /// </summary>
        public ResponseAppointment NotificationOfDiscountQueueStudent(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            try
            {
                // The settings hashtable lives in application state, and HttpContext.Current is
                // null when this runs outside an ASP.NET request. The resulting
                // NullReferenceException lands in the catch as code "0". The "as string" cast
                // yields null if the entry is not a string.
                System.Collections.Hashtable objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);
                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblAppointment" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters; the values given here only seed
                // them, and the procedure's status is read back after the call through
                // GetOutputParamValue.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Fee].[NotificationOfDiscountQueueStudent]", objDataSet, tableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.Appointment> objAppointmentList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.Appointment>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count == 1)
                    {
                        foreach (DataRow dtRow in objDataSet.Tables[0].Rows)
                        {
                            // Each column is tested for DBNull first, so a database NULL becomes 0
                            // or an empty string instead of making Convert throw; a row with
                            // FeeAmount NULL yields FeeAmount 0. If FeeAmount arrives as a
                            // decimal, Convert.ToInt32 rounds to the nearest integer with halves
                            // to even, so 12.5 becomes 12 and 13.5 becomes 14.
                            objAppointmentList.Add(new BusinessLayer.GATEPASS.BO.Appointment()
                            {
                                BranchId = Convert.ToInt32(dtRow["BranchId"] is System.DBNull ? 0 : dtRow["BranchId"]),
                                Studentid = Convert.ToInt32(dtRow["Studentid"] is System.DBNull ? 0 : dtRow["Studentid"]),
                                FeeAmount = Convert.ToInt32(dtRow["FeeAmount"] is System.DBNull ? 0 : dtRow["FeeAmount"]),
                                StudentName = Convert.ToString(dtRow["StudentName"] is System.DBNull ? string.Empty : dtRow["StudentName"]),
                                Classname = Convert.ToString(dtRow["Classname"] is System.DBNull ? string.Empty : dtRow["Classname"]),
                                SectionName = Convert.ToString(dtRow["SectionName"] is System.DBNull ? string.Empty : dtRow["SectionName"]),
                                Status = Convert.ToString(dtRow["Status"] is System.DBNull ? string.Empty : dtRow["Status"]),
                                updatedOn = Convert.ToString(dtRow["updatedOn"] is System.DBNull ? string.Empty : dtRow["updatedOn"])

                            });
                        }
                    }
                }



                return new BusinessLayer.GATEPASS.BO.ResponseAppointment() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objAppointmentList };
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                // On failure, code "0" marks the error and the exception text becomes the message.
                // responseObject is null here, whereas the success path always returns at least an
                // empty list.
                return new BusinessLayer.GATEPASS.BO.ResponseAppointment() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends the branch, VIPID, name, contact number, email and image of one entry to
        /// GatePass.SP_AddUpdateVIP_V2 and reports back the procedure's code and message. No rows
        /// of the returned data set are read.
        /// </summary>
        public ResponseVIPListing CreateUpdateVIP_V2(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            try
            {
                System.Collections.Hashtable objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);
                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblVIP" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@VIPID", DbType.Int32, objAppointment.VIPID, ParameterDirection.Input);
                objSpParameters.Add("@Name", DbType.String, objAppointment.Name, ParameterDirection.Input);
                objSpParameters.Add("@ContactNo", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                // The business object property is Email, but the procedure parameter is @EmailID.
                objSpParameters.Add("@EmailID", DbType.String, objAppointment.Email, ParameterDirection.Input);
                objSpParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GatePass.SP_AddUpdateVIP_V2", objDataSet, tableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.VIPListing> objVIPList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.VIPListing>();
                // On success the list always holds a single VIPListing with VIPID 1, whatever the
                // procedure did. That value is not read from the data set, so the outcome is
                // carried only by responseCode and responseMessage.
                objVIPList.Add(new BusinessLayer.GATEPASS.BO.VIPListing { VIPID = 1 });

                return new BusinessLayer.GATEPASS.BO.ResponseVIPListing() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objVIPList };
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                return new BusinessLayer.GATEPASS.BO.ResponseVIPListing() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Passes the branch, an Action string and a VIPID to GatePass.SP_GETDelVIP, so one method
        /// serves every action the procedure accepts. On success the returned list is always empty
        /// and any rows in the data set are ignored.
        /// </summary>
        public ResponseVIPListing GetDeleteVIP_V2(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            try
            {
                System.Collections.Hashtable objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);
                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblVIP" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                // Action is passed through as given, so a null, empty or unrecognised value
                // reaches the procedure unchanged.
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@VIPID", DbType.Int32, objAppointment.VIPID, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GatePass.SP_GETDelVIP", objDataSet, tableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.VIPListing> objVIPList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.VIPListing>();

                return new BusinessLayer.GATEPASS.BO.ResponseVIPListing() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objVIPList };
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                return new BusinessLayer.GATEPASS.BO.ResponseVIPListing() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }



        public ResponseBlackListing CreateUpdateBlackList_V2(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            try
            {
                System.Collections.Hashtable objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);
                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblBlackList" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);               
                objSpParameters.Add("@Name", DbType.String, objAppointment.Name, ParameterDirection.Input);
                objSpParameters.Add("@BlackListID", DbType.Int32, objAppointment.BlackListID, ParameterDirection.Input);
                objSpParameters.Add("@ContactNo", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                objSpParameters.Add("@EmailID", DbType.String, objAppointment.Email, ParameterDirection.Input);
                objSpParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[GatePass].[SP_AddUpdateBlackList_V2]", objDataSet, tableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.BlackListing> objBlackList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.BlackListing>();
                // As in the VIP method, the list always contains one BlackListing with BlackListID
                // 1 rather than a value taken from the data set.
                objBlackList.Add(new BusinessLayer.GATEPASS.BO.BlackListing { BlackListID = 1 });

                return new BusinessLayer.GATEPASS.BO.ResponseBlackListing() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objBlackList };
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                return new BusinessLayer.GATEPASS.BO.ResponseBlackListing() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Mirrors GetDeleteVIP_V2, sending branch, Action and BlackListID to
        /// GatePass.SP_GETDelBlackList; the success list is always empty.
        /// </summary>
        public ResponseBlackListing GetDeleteBlackList_V2(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            try
            {
                System.Collections.Hashtable objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);
                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblBlackList" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@BlackListID", DbType.Int32, objAppointment.BlackListID, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GatePass.SP_GETDelBlackList", objDataSet, tableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.BlackListing> objBlackList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.BlackListing>();

                return new BusinessLayer.GATEPASS.BO.ResponseBlackListing() { responseCode = responseCode, responseMessage = responseMessage, responseObject = objBlackList };
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                return new BusinessLayer.GATEPASS.BO.ResponseBlackListing() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Loads student guardian rows for one class and section in a branch, plus branch details,
        /// from [GatePass].[sp_SearchStudentGuardianNew]. The first result set becomes
        /// StudentGuardian objects and the second becomes BranchDetails objects. Both lists are
        /// then wrapped in a single Appointment so that one ResponseClass carries them together.
        /// </summary>
        public BusinessLayer.CommonClass.ResponseClass<BusinessLayer.GATEPASS.BO.Appointment> SearchStudentGuardianNew(BusinessLayer.GATEPASS.BO.StudentGuardian objStudentGuardian, BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                System.Collections.Hashtable objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);
                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "Appointment", "BranchDetails" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@ClassID", DbType.Int32, objStudentGuardian.ClassID, ParameterDirection.Input);
                objSpParameters.Add("@SectionID", DbType.Int32, objStudentGuardian.SectionID, ParameterDirection.Input);
                // The branch comes from the common request object, while class and section come
                // from the search object.
                objSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[GatePass].[sp_SearchStudentGuardianNew]", objDataSet, tableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.StudentGuardian> objStudentGuardianList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.StudentGuardian>();
                System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.BranchDetails> objBranchDetailsList = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.BranchDetails>();

                if (objDataSet != null)
                {
                    // The two result sets are checked separately, so if only one comes back the
                    // students are mapped and the branch list stays empty.
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtRow in objDataSet.Tables[0].Rows)
                        {
                            // These columns have no DBNull test. Convert.ToString turns a database
                            // NULL into an empty string, but Convert.ToInt32 on DBNull throws
                            // InvalidCastException, which ends in the catch with code "0"; a
                            // missing column name also throws. ClassMasterName feeds ClassName.
                            // The ?? on Image only replaces a null reference; a database NULL
                            // arrives as DBNull.Value and becomes an empty string through
                            // Convert.ToString.
                            objStudentGuardianList.Add(new BusinessLayer.GATEPASS.BO.StudentGuardian()
                            {
                                StudentGuardianID = Convert.ToInt32(dtRow["StudentGuardianID"]),
                                StudentMasterId = Convert.ToInt32(dtRow["StudentMasterId"]),
                                StudentName = Convert.ToString(dtRow["StudentName"]),
                                FatherName = Convert.ToString(dtRow["FatherName"]),
                                MobileNo = Convert.ToString(dtRow["MobileNo"]),
                                ClassName = Convert.ToString(dtRow["ClassMasterName"]),
                                BusNo = Convert.ToString(dtRow["BusNo"]),
                                Guardian1Name = Convert.ToString(dtRow["Guardian1Name"]),
                                Guardian1Image = Convert.ToString(dtRow["Guardian1Image"]),
                                Guardian2Name = Convert.ToString(dtRow["Guardian2Name"]),
                                Guardian2Image = Convert.ToString(dtRow["Guardian2Image"]),
                                Guardian3Name = Convert.ToString(dtRow["Guardian3Name"]),
                                Guardian3Image = Convert.ToString(dtRow["Guardian3Image"]),
                                Guardian4Name = Convert.ToString(dtRow["Guardian4Name"]),
                                Guardian4Image = Convert.ToString(dtRow["Guardian4Image"]),
                                Guardian5Name = Convert.ToString(dtRow["Guardian5Name"]),
                                Guardian5Image = Convert.ToString(dtRow["Guardian5Image"]),
                                Address = Convert.ToString(dtRow["Address"]),
                                ImagePath = Convert.ToString(dtRow["ImagePath"]),
                                SectionName = Convert.ToString(dtRow["SectionName"]),
                                AdmissionNumber = Convert.ToString(dtRow["AdmissionNumber"]),
                                Image = Convert.ToString(dtRow["Image"] ?? ""),
                            });
                        }
                    }
                    if (objDataSet.Tables.Count > 1)
                    {
                        foreach (DataRow dtRow in objDataSet.Tables[1].Rows)
                        {
                            // BranchId is the only column here converted with Convert.ToInt32, so
                            // a NULL BranchId is the value that makes this mapping throw; NULL
                            // text columns become empty strings.
                            objBranchDetailsList.Add(new BusinessLayer.GATEPASS.BO.BranchDetails
                            {
                                BranchName = Convert.ToString(dtRow["BranchName"]),
                                BranchCode = Convert.ToString(dtRow["BranchCode"]),
                                MobileNo1 = Convert.ToString(dtRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dtRow["MobileNo2"]),
                                Pincode = Convert.ToString(dtRow["Pincode"]),
                                AddressLine1 = Convert.ToString(dtRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dtRow["AddressLine2"]),
                                SocityName = Convert.ToString(dtRow["SocityName"]),
                                AffilatedBy = Convert.ToString(dtRow["AffilatedBy"]),
                                EmailId = Convert.ToString(dtRow["EmailId"]),
                                WebsiteUrl = Convert.ToString(dtRow["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(dtRow["RegistrationNumber"]),
                                WebURL = Convert.ToString(dtRow["WebURL"]),
                                BranchLogo = Convert.ToString(dtRow["BranchLogo"]),
                                LandlineNo = Convert.ToString(dtRow["LandlineNo"]),
                                TeacherSignaturePath = Convert.ToString(dtRow["TeacherSignaturePath"]),
                                AffiliationNo = Convert.ToString(dtRow["AffiliationNo"]),
                                Session = Convert.ToString(dtRow["Session"]),
                                BranchId = Convert.ToInt32(dtRow["BranchId"]),
                            });
                        }
                    }
                }

                // The result is always a list of exactly one Appointment holding both mapped
                // lists. When no rows are found it still holds one Appointment with two empty
                // lists.
                var resultObject = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.Appointment> {
                new BusinessLayer.GATEPASS.BO.Appointment()
                {
                    StudentGuardianList = objStudentGuardianList,
                    BranchDetailsList = objBranchDetailsList
                }
                };

                // The message goes first and the code second here. The count is the number of
                // student rows, so 25 student rows and 1 branch row give 25.
                return new BusinessLayer.CommonClass.ResponseClass<BusinessLayer.GATEPASS.BO.Appointment>
                (responseMessage, responseCode, objStudentGuardianList.Count, resultObject);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                // On failure: the exception message, code "0", count 0 and a null list.
                return new BusinessLayer.CommonClass.ResponseClass<BusinessLayer.GATEPASS.BO.Appointment>(ex.Message, "0", 0, null);
            }
        }

        /// <summary>
        /// Runs GatePass.usp_BindStudentoutPass with branch, date range, appointment id, Action and
        /// creator, and returns the first result set as JSON text instead of typed objects. Columns
        /// added to the procedure therefore reach the caller without changes here. The response is
        /// created before the try, so the success path and the failure path fill and return the
        /// same instance.
        /// </summary>
        public BusinessLayer.GATEPASS.BO.ResponseAppointment BindStudentOutPass(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            var response = new BusinessLayer.GATEPASS.BO.ResponseAppointment();

            try
            {
                var objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                var objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);

                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblAppointment" };

                var objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                // Each date is handed to GetSqlDateOrDbNull together with the dd-MM-yyyy pattern,
                // and AppointmentID and CreatedBy go to GetIntOrDefault with 0 as the fallback.
                // @FromDate and @ToDate are declared as strings, not dates.
                objSpParameters.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objAppointment.FromDate, "dd-MM-yyyy"), ParameterDirection.Input);
                objSpParameters.Add("@AppointmentID", DbType.Int32, GetIntOrDefault(objAppointment.AppointmentID, 0), ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objAppointment.ToDate, "dd-MM-yyyy"), ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objAppointment.CreatedBy, 0), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GatePass.usp_BindStudentoutPass", objDataSet, tableNames, objSpParameters);

                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Json.NET writes a DataTable as an array with one object per row, keyed by column
                // name; two rows with columns Name and Status give [{"Name":…,"Status":…},{…}].
                // When there is no result set or it has zero rows, the text is an empty string
                // rather than "[]", so callers must treat an empty string as no data.
                var jsonData = objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0
                    ? Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0])
                    : string.Empty;

                response.responseCode = resCode;
                response.responseMessage = resMessage;
                // RecordCount mirrors the first table's row count, or 0 when no table came back,
                // so it matches the number of objects in the JSON.
                response.RecordCount = objDataSet.Tables.Count > 0 ? objDataSet.Tables[0].Rows.Count : 0;
                // The JSON travels in the dtasstring field of a single Appointment, and the list
                // has exactly one element on success even when jsonData is empty.
                response.responseObject = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.Appointment>
                {
                    new BusinessLayer.GATEPASS.BO.Appointment
                    {
                        dtasstring = jsonData
                    }
                };
            }
            catch (System.Exception ex)
            {
                // RecordCount is not reset here, so it keeps whatever value the response held when
                // the exception was thrown.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }

            return response;
        }



        /// <summary>
        /// Same shape as BindStudentOutPass, with identical parameters, helpers and JSON packaging,
        /// but it runs GatePass.usp_BindStudentGeneratedGatePassList. The two bodies are separate
        /// copies, so a change to the parameter handling in one is not picked up by the other.
        /// </summary>
        public BusinessLayer.GATEPASS.BO.ResponseAppointment BindGeneratedGatePassOfStudents(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            var response = new BusinessLayer.GATEPASS.BO.ResponseAppointment();

            try
            {
                var objHashtable = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                var objCommandExecutor = new dal.CommandExecutor(objHashtable["ConnectionString"] as string, true);

                DataSet objDataSet = new DataSet();
                string[] tableNames = new string[] { "tblAppointment" };

                var objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objAppointment.FromDate, "dd-MM-yyyy"), ParameterDirection.Input);
                objSpParameters.Add("@AppointmentID", DbType.Int32, GetIntOrDefault(objAppointment.AppointmentID, 0), ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objAppointment.ToDate, "dd-MM-yyyy"), ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objAppointment.CreatedBy, 0), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GatePass.usp_BindStudentGeneratedGatePassList", objDataSet, tableNames,objSpParameters);

                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // For example, three returned rows give a three-element JSON array and RecordCount
                // 3, while no rows give an empty string and RecordCount 0.
                var jsonData = objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0
                    ? Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0])
                    : string.Empty;

                response.responseCode = resCode;
                response.responseMessage = resMessage;
                response.RecordCount = objDataSet.Tables.Count > 0 ? objDataSet.Tables[0].Rows.Count : 0;
                response.responseObject = new System.Collections.Generic.List<BusinessLayer.GATEPASS.BO.Appointment>
                {
                    new BusinessLayer.GATEPASS.BO.Appointment
                    {
                        dtasstring = jsonData
                    }
                };
            }
            catch (System.Exception ex)
            {
                // As in BindStudentOutPass, RecordCount is left untouched on failure, and only
                // code, message and a null list are set.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }

            return response;
        }


    }
}
