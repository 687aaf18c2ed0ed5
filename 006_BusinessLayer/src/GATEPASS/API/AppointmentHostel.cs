/*
 * Hostel gate-pass data access: saves a hostel visitor appointment, looks up visitors by mobile
 * number, and searches hostel students either by class, section, building and block or by staff
 * member. Each method reads the connection string from the "Setting" Hashtable in web application
 * state and runs one GatePass stored procedure through CommandExecutor. It copies the @Rcode and
 * @Rmessage outputs into a response and maps result rows onto BO objects. On any exception, each
 * method returns code "0" with the exception message and a null responseObject.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    /// <summary>
    /// Callers reach it through _getInstance. The instance keeps no connection, command or result
    /// between calls, since every method creates these itself.
    /// </summary>
    public class AppointmentHostel
    {
        private List<BusinessLayer.GATEPASS.BO.AppointmentHostel> objAppointmentHostelList
        {
            set;
            get;
        }

        /// <summary>
        /// A lazily created shared instance with no locking. Concurrent first calls can each create
        /// their own instance; each call builds its own lists, so requests share none.
        /// </summary>
        private static AppointmentHostel appointmentHostel;

        public static AppointmentHostel _getInstance
        {
            get
            {
                if (appointmentHostel == null)
                {
                    appointmentHostel = new AppointmentHostel();
                }
                return appointmentHostel;
            }
        }

        private List<BusinessLayer.GATEPASS.BO.HostelStudentGuardian> objHostelStudentGuardianList
        {
            set;
            get;
        }

        /// <summary>
        /// Saves a hostel appointment through GatePass.SP_AddUpdateHostelAppointment using
        /// ExecuteDBQuery, so only the output parameters are read back. On success, the response
        /// carries a one-item list whose appointment has AppointmentID 1, not the saved record's
        /// id.
        /// </summary>
        public BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel CreateUpdateAppointmentHostel(BusinessLayer.GATEPASS.BO.AppointmentHostel objAppointmentHostel, BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel objResposeAppointmentHostel = null;
            try
            {
                // The cast expects a Hashtable under "Setting". A missing entry throws when
                // ConnectionString is read, and the catch reports that as code "0".
                Hashtable ht = new Hashtable();
                ht = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string ConStr = (string)ht["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(ConStr, true);

                DataSet ds = new DataSet();
                string[] TableName = { "Appointment" };

                SpParameters SpParam = new SpParameters(RdbmsType.SqlServer);
                // The parameters follow the main appointment save but leave out in-time, relation,
                // bus number and the notification flags. AppointmentID is passed through
                // unchanged.
                SpParam.Add("@AppointmentID", DbType.Int32, objAppointmentHostel.AppointmentID, ParameterDirection.Input);
                SpParam.Add("@AppointmentFor", DbType.String, objAppointmentHostel.AppointmentFor, ParameterDirection.Input);
                SpParam.Add("@ContactPerson", DbType.String, objAppointmentHostel.ContactPerson, ParameterDirection.Input);
                // A null or empty date goes as DBNull. Other text is passed unparsed as the
                // DateTime value.
                if (objAppointmentHostel.AppointmentDate == "" || string.IsNullOrEmpty(objAppointmentHostel.AppointmentDate))
                    SpParam.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                else
                    SpParam.Add("@AppointmentDate", DbType.DateTime, objAppointmentHostel.AppointmentDate, ParameterDirection.Input);

                SpParam.Add("@AppointmentBy", DbType.String, objAppointmentHostel.AppointmentBy, ParameterDirection.Input);
                SpParam.Add("@ContactNumber", DbType.String, objAppointmentHostel.ContactNo, ParameterDirection.Input);
                SpParam.Add("@EmailID", DbType.String, objAppointmentHostel.EmailID, ParameterDirection.Input);
                SpParam.Add("@Profession", DbType.String, objAppointmentHostel.Profession, ParameterDirection.Input);
                SpParam.Add("@Address", DbType.String, objAppointmentHostel.Address, ParameterDirection.Input);
                SpParam.Add("@Country", DbType.String, objAppointmentHostel.Country, ParameterDirection.Input);
                SpParam.Add("@State", DbType.String, objAppointmentHostel.State, ParameterDirection.Input);
                SpParam.Add("@City", DbType.String, objAppointmentHostel.City, ParameterDirection.Input);
                SpParam.Add("@PinCode", DbType.String, objAppointmentHostel.PinCode, ParameterDirection.Input);
                SpParam.Add("@Companion", DbType.String, objAppointmentHostel.Companion, ParameterDirection.Input);
                SpParam.Add("@Remarks", DbType.String, objAppointmentHostel.Remarks, ParameterDirection.Input);
                SpParam.Add("@Image", DbType.String, objAppointmentHostel.Image, ParameterDirection.Input);
                SpParam.Add("@StudentID", DbType.String, objAppointmentHostel.StudentID, ParameterDirection.Input);
                SpParam.Add("@IsGatePassGenerated", DbType.Boolean, objAppointmentHostel.IsGatePassGenerated, ParameterDirection.Input);
                SpParam.Add("@ID1Image", DbType.String, objAppointmentHostel.ID1Image, ParameterDirection.Input);
                SpParam.Add("@ID2Image", DbType.String, objAppointmentHostel.ID2Image, ParameterDirection.Input);
                SpParam.Add("@ID1Text", DbType.String, objAppointmentHostel.ID1Text, ParameterDirection.Input);
                SpParam.Add("@ID2Text", DbType.String, objAppointmentHostel.ID2Text, ParameterDirection.Input);
                SpParam.Add("@ID1Type", DbType.String, objAppointmentHostel.ID1Type, ParameterDirection.Input);
                SpParam.Add("@ID2Type", DbType.String, objAppointmentHostel.ID2Type, ParameterDirection.Input);
                SpParam.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // Branch is sent here as a string under @BranchID, while the lookups below send
                // BranchId as Int32.
                SpParam.Add("@BranchID", DbType.String, objAppointmentHostel.Branch, ParameterDirection.Input);

                SpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.SP_AddUpdateHostelAppointment", SpParam);
                // A null or DBNull output becomes an empty string, so callers test responseCode as
                // text.
                string rCode = Convert.ToString(SpParam.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(SpParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.GATEPASS.BO.AppointmentHostel> objAppointmentHostelList = new List<BusinessLayer.GATEPASS.BO.AppointmentHostel>();
                objAppointmentHostelList.Add(new BusinessLayer.GATEPASS.BO.AppointmentHostel { AppointmentID = 1 });


                // The response is built only after the procedure returns, so a failure never hands
                // back a half-filled response object.
                objResposeAppointmentHostel = new BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel();
                objResposeAppointmentHostel.responseCode = rCode;
                objResposeAppointmentHostel.responseMessage = rMsg;
                objResposeAppointmentHostel.responseObject = objAppointmentHostelList;

                return objResposeAppointmentHostel;

            }
            catch (Exception ex)
            {
                objResposeAppointmentHostel = new BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel();
                objResposeAppointmentHostel.responseCode = "0";
                objResposeAppointmentHostel.responseMessage = ex.Message;
                objResposeAppointmentHostel.responseObject = null;

                return objResposeAppointmentHostel;
            }
        }

        /// <summary>
        /// Looks up visitor details for a mobile number within a branch via
        /// GatePass.sp_ValidateMobileNo_Hostel. Each result row becomes an AppointmentHostel
        /// carrying visitor name, contact number and email, returned with the procedure's code and
        /// message.
        /// </summary>
        public BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel ValidateMobileHostel(BusinessLayer.GATEPASS.BO.AppointmentHostel objAppointmentHostel, BusinessLayer.GATEPASS.BO.Common objCommon)
        {

            BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel objResposeAppointmentHostel = null;
            try
            {
                Hashtable ht = new Hashtable();
                ht = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string ConStr = (string)ht["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(ConStr, true);

                DataSet ds = new DataSet();
                string[] TableName = { "Appointment" };

                SpParameters SpParam = new SpParameters(RdbmsType.SqlServer);
                // The mobile number comes from ContactNo on the appointment object, while the
                // branch comes from objCommon rather than from the appointment.
                SpParam.Add("@MobileNo", DbType.String, objAppointmentHostel.ContactNo, ParameterDirection.Input);
                SpParam.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                SpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.sp_ValidateMobileNo_Hostel", ds, TableName, SpParam);
                string rCode = Convert.ToString(SpParam.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(SpParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.AppointmentHostel> objAppointmentHostelList = new List<BusinessLayer.GATEPASS.BO.AppointmentHostel>();

                // Rows are mapped only when exactly one table comes back. Zero tables, or two or
                // more, leave the list empty, while the code and message still pass through.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // VisitorName maps to AppointmentBy and Email to EmailID. Convert.ToString
                        // turns DBNull into an empty string, but a missing column throws and ends
                        // in the catch.
                        objAppointmentHostelList.Add(new BusinessLayer.GATEPASS.BO.AppointmentHostel
                        {
                            AppointmentBy = Convert.ToString(dr["VisitorName"]),
                            ContactNo = Convert.ToString(dr["ContactNo"]),
                            EmailID = Convert.ToString(dr["Email"])
                        });
                    }
                }

                // An empty list is still returned as responseObject, so callers get an empty list
                // rather than null when nothing matched.
                objResposeAppointmentHostel = new BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel();
                objResposeAppointmentHostel.responseCode = rCode;
                objResposeAppointmentHostel.responseMessage = rMsg;
                objResposeAppointmentHostel.responseObject = objAppointmentHostelList;

                return objResposeAppointmentHostel;
            }
            catch (Exception ex)
            {
                objResposeAppointmentHostel = new BusinessLayer.GATEPASS.BO.ResponseAppointmentHostel();
                objResposeAppointmentHostel.responseCode = "0";
                objResposeAppointmentHostel.responseMessage = ex.Message;
                objResposeAppointmentHostel.responseObject = null;

                return objResposeAppointmentHostel;
            }
        }

        /// <summary>
        /// Searches hostel students and their guardians by class, section, building and block
        /// within objCommon's branch, through GatePass.sp_SearchHostelStudentGuardian. Each row
        /// becomes a HostelStudentGuardian with up to five guardian names and images, plus room,
        /// hostel and address details.
        /// </summary>
        public ResponseHostelStudentGuardian SearchHostelStudentGuardian(BusinessLayer.GATEPASS.BO.HostelStudentGuardian objHostelStudentGuardian, BusinessLayer.GATEPASS.BO.Common objCommon)
        {

            ResponseHostelStudentGuardian objResponseHostelStudentGuardian = null;
            try
            {
                Hashtable ht = new Hashtable();
                ht = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string ConStr = (string)ht["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(ConStr, true);

                DataSet ds = new DataSet();
                string[] TableName = { "Appointment" };

                SpParameters SpParam = new SpParameters(RdbmsType.SqlServer);

                // The four filters are sent as Int32 exactly as they arrive, with no default
                // applied here. The procedure decides how a zero filter is treated.
                SpParam.Add("@ClassID", DbType.Int32, objHostelStudentGuardian.ClassID, ParameterDirection.Input);
                SpParam.Add("@SectionID", DbType.Int32, objHostelStudentGuardian.SectionID, ParameterDirection.Input);
                SpParam.Add("@BuildingId", DbType.Int32, objHostelStudentGuardian.BuildingId, ParameterDirection.Input);
                SpParam.Add("@BlockId", DbType.Int32, objHostelStudentGuardian.BlockId, ParameterDirection.Input);
                SpParam.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);

                SpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.sp_SearchHostelStudentGuardian", ds, TableName, SpParam);
                string rCode = Convert.ToString(SpParam.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(SpParam.GetOutputParamValue("@Rmessage"));
                // The list is local to this call.
                List<BusinessLayer.GATEPASS.BO.HostelStudentGuardian> objHostelStudentGuardianList = new List<BusinessLayer.GATEPASS.BO.HostelStudentGuardian>();

                // Same exactly-one-table rule as the mobile lookup: any other table count yields
                // an empty list.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // StudentGuardianID, StudentMasterId, GenderId and RoomId go through
                        // Convert.ToInt32, which throws on DBNull, so a single null in those
                        // columns sends the whole search to the catch. String columns turn DBNull
                        // into an empty string. BuildingId and BlockId come back as strings even
                        // though they were sent as Int32 filters. ClassMasterName maps to
                        // ClassName and AddressLine1 to Address1.
                        objHostelStudentGuardianList.Add(new BusinessLayer.GATEPASS.BO.HostelStudentGuardian
                        {
                            StudentGuardianID = Convert.ToInt32(dr["StudentGuardianID"]),
                            StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            MobileNo = Convert.ToString(dr["MobileNo"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            BuildingName = Convert.ToString(dr["BuildingName"]),
                            BlockName = Convert.ToString(dr["BlockName"]),
                            BuildingId = Convert.ToString(dr["BuildingId"]),
                            BlockId = Convert.ToString(dr["BlockId"]),
                            RoomId = Convert.ToInt32(dr["RoomId"]),
                            RoomNo = Convert.ToString(dr["RoomNo"]),
                            Address1 = Convert.ToString(dr["AddressLine1"]),
                            HostelNo = Convert.ToString(dr["HostelNo"]),
                            Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                            Guardian1Image = Convert.ToString(dr["Guardian1Image"]),
                            Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                            Guardian2Image = Convert.ToString(dr["Guardian2Image"]),
                            Guardian3Name = Convert.ToString(dr["Guardian3Name"]),
                            Guardian3Image = Convert.ToString(dr["Guardian3Image"]),
                            Guardian4Name = Convert.ToString(dr["Guardian4Name"]),
                            Guardian4Image = Convert.ToString(dr["Guardian4Image"]),
                            Guardian5Name = Convert.ToString(dr["Guardian5Name"]),
                            Guardian5Image = Convert.ToString(dr["Guardian5Image"]),
                            Address = Convert.ToString(dr["Address"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                            AdmissionNumber = Convert.ToString(dr["AdmissionNumber"])
                        });
                    }
                }


                // The response is created only after every row has been mapped, so a mapping
                // failure never returns a partial list.
                objResponseHostelStudentGuardian = new ResponseHostelStudentGuardian();
                objResponseHostelStudentGuardian.responseCode = rCode;
                objResponseHostelStudentGuardian.responseMessage = rMsg;
                objResponseHostelStudentGuardian.responseObject = objHostelStudentGuardianList;

                return objResponseHostelStudentGuardian;
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();

                // A new response object replaces any earlier one, and only the exception message
                // is passed back to the caller.
                objResponseHostelStudentGuardian = new ResponseHostelStudentGuardian();
                objResponseHostelStudentGuardian.responseCode = "0";
                objResponseHostelStudentGuardian.responseMessage = ex.Message;
                objResponseHostelStudentGuardian.responseObject = null;

                return objResponseHostelStudentGuardian;
            }
        }


        /// <summary>
        /// Lists hostel students for a staff member within a branch and returns them in the generic
        /// ResponseClass. Unlike SearchHostelStudentGuardian, it takes the branch from the search
        /// object instead of objCommon. It maps no guardian, building, block or room id fields and
        /// adds HostelName.
        /// </summary>
        public ResponseClass<BusinessLayer.GATEPASS.BO.HostelStudentGuardian> SearchHostelStudentForGatePass(BusinessLayer.GATEPASS.BO.HostelStudentGuardian objHostelStudentGuardian)
        {

            // The response is created before the try, so the catch reuses it and overwrites all
            // three fields instead of building a new one.
            ResponseClass<BusinessLayer.GATEPASS.BO.HostelStudentGuardian> objResponseClass = new ResponseClass<BusinessLayer.GATEPASS.BO.HostelStudentGuardian>();
            try
            {
                Hashtable ht = new Hashtable();
                ht = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string ConStr = (string)ht["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(ConStr, true);

                DataSet ds = new DataSet();
                string[] TableName = { "Appointment" };

                SpParameters SpParam = new SpParameters(RdbmsType.SqlServer);

                // Both StaffID and BranchID are read from the search object; this method has no
                // objCommon argument.
                SpParam.Add("@StaffId", DbType.Int32, objHostelStudentGuardian.StaffID, ParameterDirection.Input);
                SpParam.Add("@BranchId", DbType.Int32, objHostelStudentGuardian.BranchID, ParameterDirection.Input);
                SpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[sp_SearchHostelStudentForGatePassForDalhousie]", ds, TableName, SpParam);
                string rCode = Convert.ToString(SpParam.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(SpParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.HostelStudentGuardian> objHostelStudentGuardianList = new List<BusinessLayer.GATEPASS.BO.HostelStudentGuardian>();

                // Exactly one result table is required, as in the other searches; otherwise the
                // list comes back empty.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // StudentMasterId is the only integer column, and it throws on DBNull
                        // through Convert.ToInt32. The other columns turn DBNull into an empty
                        // string, with ClassMasterName going to ClassName and AddressLine1 to
                        // Address1.
                        objHostelStudentGuardianList.Add(new BusinessLayer.GATEPASS.BO.HostelStudentGuardian
                        {
                            RoomNo = Convert.ToString(dr["RoomNo"]),
                            HostelName = Convert.ToString(dr["HostelName"]),
                            AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            Address1 = Convert.ToString(dr["AddressLine1"]),
                            DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            MobileNo = Convert.ToString(dr["MobileNo"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            Address = Convert.ToString(dr["Address"])
                        });
                    }
                }

                objResponseClass.responseCode = rCode;
                objResponseClass.responseMessage = rMsg;
                objResponseClass.responseObject = objHostelStudentGuardianList;

                return objResponseClass;
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();

                // responseObject becomes null here, so the caller receives no rows when the
                // procedure call or any row conversion throws.
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                objResponseClass.responseObject = null;

                return objResponseClass;
            }
        }
    }
}
