/*
 * Turns a staff business object into SQL Server stored-procedure calls and wraps each outcome in a
 * ResponseStaff. Every method reads the connection string from the application-level "Setting"
 * table and builds its parameters, passing lists as table-valued parameters made from DataTables.
 * It runs the procedure, reads the @Rcode and @Rmessage output values, and returns its data inside
 * a one-element list of Staff objects as responseObject. Dates come in as dd-MM-yyyy text and go
 * to the database as yyyy-MM-dd text. Exceptions are caught inside each method and reported as
 * responseCode "0" with the exception message. No state is shared between the methods, and each
 * call stands on its own.
 */
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin.API;
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;


namespace BusinessLayer.VALRIVEX.API
{
   public partial class Staff : Common
    {
        public ResponseStaff SaveUpdateStaffAttendanceByDate(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Starts as an empty response rather than null, so a path that sets nothing still
            // returns an object.
            ResponseStaff objResponse = new ResponseStaff();      
            
            try
            {
                // Rows are filled by position in Rows.Add below, so the order of these columns and
                // the order of the values there must stay in step. Adding or moving a column means
                // changing both places.
                DataTable dtStaffID = new DataTable();
                dtStaffID.Columns.Add("StaffId");
                dtStaffID.Columns.Add("Present");
                dtStaffID.Columns.Add("Absent");
                dtStaffID.Columns.Add("Holiday");
                dtStaffID.Columns.Add("GameLeave");
                dtStaffID.Columns.Add("SummerVacation");
                dtStaffID.Columns.Add("Pending");
                dtStaffID.Columns.Add("Leave");
                dtStaffID.Columns.Add("LeaveResion");

                dtStaffID.Columns.Add("ThreeFourth");
                dtStaffID.Columns.Add("OneFourth");
                dtStaffID.Columns.Add("HalfDay");
                dtStaffID.Columns.Add("OnDuty");
                dtStaffID.Columns.Add("ShortLeave");

                dtStaffID.Columns.Add("CasualLeave");
                dtStaffID.Columns.Add("EarnLeave");
                dtStaffID.Columns.Add("MedicalLeave");
                dtStaffID.Columns.Add("DutyLeave");




                // Each StaffAttendanceRecord becomes one row. An empty list still sends an empty
                // table. A null list throws in the foreach, and the catch then reports code "0".
                foreach (StaffAttendanceRecord student in objStaff.StaffAttendanceList)
                {
                    dtStaffID.Rows.Add(
                        student.StaffId, student.Present, student.Absent,
                        student.Holiday, student.GameLeave, student.SummerVacation, student.Pending,
                        student.Leave,student.LeaveResion,
                        student.ThreeFourth, student.OneFourth, student.HalfDay, student.OnDuty, student.ShortLeave
                    ,                        student.CasualLeave,
                        student.EarnLeave, student.MedicalLeave, student.DutyLeave

                        );
                }

                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state
                // through HttpContext.Current. Outside a web request that property is null, and
                // the resulting exception lands in the catch.
                dal.CommandExecutor ce = new dal.CommandExecutor(((Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // These names are handed to ExecuteDataSet for the result tables, but the results
                // are later read by index.
                string[] TableNames = { "Staff Master"
                };


                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);

                // The == comparison is case-sensitive, so "Save" or "DATE" matches none of the
                // branches.
                if (objStaff.Action == "save")
                {
                    // On save, the creator id is recorded and both range dates are sent as DBNull,
                    // because only the "date" action uses a range.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    parms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parms.AddSQL("@tpStaffMarkAttendanceHistory", System.Data.SqlDbType.Structured, dtStaffID, ParameterDirection.Input);
                }
                else if (objStaff.Action == "get")
                {
                    // On get, CreatedBy and the range are sent as DBNull. The attendance table is
                    // still attached, even though it may be empty.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parms.AddSQL("@tpStaffMarkAttendanceHistory", System.Data.SqlDbType.Structured, dtStaffID, ParameterDirection.Input);
                }
                else if (objStaff.Action == "date")
                {
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    // ParseExact accepts only the two-digit day, two-digit month, four-digit year
                    // form with hyphens. A null, empty or differently shaped FromDate or ToDate
                    // throws, and the whole call fails with code "0".
                    DateTime dtFrom = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime dtTo = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // Swaps day and year order into ISO form while keeping the value a string
                    // parameter.
                    parms.Add("@FromDate", DbType.String, dtFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, dtTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parms.AddSQL("@tpStaffMarkAttendanceHistory", System.Data.SqlDbType.Structured, dtStaffID, ParameterDirection.Input);
                }


                // @Date is added for every action, whatever branch ran above. A null or empty Date
                // goes to the database as DBNull instead of being parsed.
                if (!string.IsNullOrEmpty(objStaff.Date))
                {
                    DateTime dtFormattedDateTime = DateTime.ParseExact(objStaff.Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@Date", DbType.String, dtFormattedDateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

              


                // Both output parameters must be registered before execution so their values can
                // be read back afterwards with GetOutputParamValue.
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendanceForPastAttendance_New]", ds, TableNames, parms);

                // Convert.ToString turns a null or DBNull output into an empty string rather than
                // throwing.
                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage")); 
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                if (ds != null)
                {
                  
                    // If the DataSet holds no table, Tables[0] throws and the catch reports code
                    // "0". With a table but no rows, the else branch builds the "not exist"
                    // response instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each result row maps to one record. Every integer column must be
                            // non-null, because Convert.ToInt32 throws on DBNull and one bad row
                            // sends the whole call into the catch. ImagePath and MobileNo2 are
                            // read as empty text when the database returns DBNull.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord()
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"] is System.DBNull ? "" : dr["ImagePath"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"] is System.DBNull ? "" : dr["MobileNo2"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),

                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                Pending = Convert.ToInt32(dr["Pending"]),                               
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(dr["OneFourth"]),
                                HalfDay = Convert.ToInt32(dr["HalfDay"]),
                                OnDuty = Convert.ToInt32(dr["OnDuty"]),
                                ShortLeave = Convert.ToInt32(dr["ShortLeave"]),
                                CasualLeave=Convert.ToInt32(dr["CasualLeave"]),
                                EarnLeave = Convert.ToInt32(dr["EarnLeave"]),
                                MedicalLeave = Convert.ToInt32(dr["MedicalLeave"]),
                                DutyLeave = Convert.ToInt32(dr["DutyLeave"]),


                            });
                        }
                        // The records go inside a single Staff object, so callers read them as
                        // responseObject[0].StaffAttendanceList.
                        List<BusinessLayer.VALRIVEX.BO.Staff> objStaffLists = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        objStaffLists.Add(new BusinessLayer.VALRIVEX.BO.Staff() { StaffAttendanceList = objStaffAttendanceRecord });
                        objResponse = new ResponseStaff();
                        objResponse.responseCode = Rcode;
                        objResponse.responseMessage = Rmessage;
                        objResponse.responseObject = objStaffLists;


                    }
                    else
                    {
                        // When there are no rows, the procedure's own Rcode and Rmessage are not
                        // used. The response always carries code "0" and RecordCount 0.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception, including a parse failure or a missing column, ends here as code
                // "0" with the exception text as the message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }

        public ResponseStaff  InsertUpdateStaffNew(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Starts as null, but both the try path and the catch path assign a fresh response
            // before returning.
            ResponseStaff objResponse = null;
            try
            {
                      
                Hashtable ht = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor(((Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                _ = new string[] { "StaffMaster" };

                // Each of these tables has a single column of ids and is filled from the matching
                // list on objStaff. All three lists must be non-null, or the foreach throws and
                // the save is reported as code "0".
                DataTable dtBranchIDs = new DataTable();
                DataTable objBranchBlockLevellIdList = new DataTable();
                DataTable BranchCBSEPortalListIdList= new DataTable();

                dtBranchIDs.Columns.Add("BranchId");

                foreach (BranchMaster objBranch in objStaff.BranchMasterList)
                {
                    dtBranchIDs.Rows.Add(objBranch.BranchId);
                }
              


                BranchCBSEPortalListIdList.Columns.Add("BranchCBSEPortalId");
                foreach (BranchCBSEPortalList objBranchPortal in objStaff.BranchCBSEPortalList)
                {
                    BranchCBSEPortalListIdList.Rows.Add(objBranchPortal.BranchCBSEPortalId);
                }
              

                objBranchBlockLevellIdList.Columns.Add("BranchBlockLevelId");
                foreach (BranchBlockLevellList objBranchBorad in objStaff.BranchBlockLevellList)
                {
                    objBranchBlockLevellIdList.Rows.Add(objBranchBorad.BranchBlockLevelId);
                }


                

                // The app-access rows carry four columns, filled by position in the same order as
                // the Rows.Add call below.
                DataTable dtAPPAccessType = new DataTable();

              

                dtAPPAccessType.Columns.Add("BrId");
                dtAPPAccessType.Columns.Add("AppAccessType");
                dtAPPAccessType.Columns.Add("StaffCode");
                dtAPPAccessType.Columns.Add("SchoolCode");
                // The Count check only skips the loop for an empty list, and the empty table is
                // still sent. A null LoginTypeList throws here.
                if(objStaff.LoginTypeList.Count != 0)
                {
                    foreach (LoginType objAppAccess in objStaff.LoginTypeList)
                    {
                        dtAPPAccessType.Rows.Add(objAppAccess.BrId, objAppAccess.AppAccessType, objAppAccess.StaffCode, objAppAccess.SchoolCode);

                        
                    }
                }
              


                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // All four table-valued parameters are attached every time, even when their tables
                // have no rows.
                parms.AddSQL("@BranchBlockLevellList", System.Data.SqlDbType.Structured, objBranchBlockLevellIdList, ParameterDirection.Input);
                parms.AddSQL("@BranchCBSEPortalList", System.Data.SqlDbType.Structured, BranchCBSEPortalListIdList, ParameterDirection.Input);
                parms.AddSQL("@BranchList", System.Data.SqlDbType.Structured, dtBranchIDs, ParameterDirection.Input);

                parms.AddSQL("@AppAccessList", System.Data.SqlDbType.Structured, dtAPPAccessType, ParameterDirection.Input);

                // StaffId is declared InputOutput, so the value the procedure leaves in it is read
                // back after execution and becomes the id in the response.
                parms.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.InputOutput);
                parms.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                parms.Add("@StaffCode", DbType.String, objStaff.StaffCode, ParameterDirection.Input);
                parms.Add("@GenderId", DbType.Int32, objStaff.GenderId, ParameterDirection.Input);
                parms.Add("@CityId", DbType.Int32, objStaff.CityId, ParameterDirection.Input);
                parms.Add("@MobileNo1", DbType.String, objStaff.MobileNo1, ParameterDirection.Input);
                parms.Add("@MobileNo2", DbType.String, objStaff.MobileNo2, ParameterDirection.Input);
                parms.Add("@AddressLine1", DbType.String, objStaff.AddressLine1, ParameterDirection.Input);
                parms.Add("@AddressLine2", DbType.String, objStaff.AddressLine2, ParameterDirection.Input);
                parms.Add("@ProfilePic", DbType.String, objStaff.ProfilePic, ParameterDirection.Input);
                parms.Add("@AadharNo", DbType.String, objStaff.AadharNo, ParameterDirection.Input);
                parms.Add("@PanNo", DbType.String, objStaff.PanNo, ParameterDirection.Input);
                parms.Add("@AadharId", DbType.String, objStaff.AadharNoId, ParameterDirection.Input);
                parms.Add("@PanId", DbType.String, objStaff.PanNoId, ParameterDirection.Input);
                parms.Add("@OtherId", DbType.String, objStaff.OtherDocumentId, ParameterDirection.Input);
                parms.Add("@AadharPath", DbType.String, objStaff.AadharPath, ParameterDirection.Input);
                parms.Add("@PanPath", DbType.String, objStaff.PanPath, ParameterDirection.Input);
                parms.Add("@OtherDocPath", DbType.String, objStaff.OtherDocPath, ParameterDirection.Input);
                parms.Add("@OtherDocumentName", DbType.String, objStaff.OtherDocumentName, ParameterDirection.Input);
                parms.Add("@BankAcNo", DbType.String, objStaff.BankAcNo, ParameterDirection.Input);
                parms.Add("@IFSCCode", DbType.String, objStaff.IFSCCode, ParameterDirection.Input);
                parms.Add("@BankName", DbType.String, objStaff.BankName, ParameterDirection.Input);
                parms.Add("@PFNo", DbType.String, objStaff.PFNo, ParameterDirection.Input);
                parms.Add("@ESINo", DbType.String, objStaff.ESINo, ParameterDirection.Input);
                parms.Add("@TDSNo", DbType.String, objStaff.TDSNo, ParameterDirection.Input);
                parms.Add("@DrivingLic", DbType.String, objStaff.DrivingLic, ParameterDirection.Input);
                parms.Add("@OasisId", DbType.String, objStaff.OasisId, ParameterDirection.Input);

                // Only these three text fields and EmergencyContactRelation go through
                // GetStringOrDbNull. The other string fields are passed exactly as they are on
                // objStaff.
                parms.Add("@StaffMedicalConditions", DbType.String, GetStringOrDbNull(objStaff.StaffMedicalConditions), ParameterDirection.Input);

                parms.Add("@StaffAllergies", DbType.String, GetStringOrDbNull(objStaff.StaffAllergies), ParameterDirection.Input);
                // Each of the four optional dates follows the same rule. Null or empty becomes
                // DBNull, and anything else must match dd-MM-yyyy exactly or ParseExact throws and
                // nothing is saved.
                if (!string.IsNullOrEmpty(objStaff.ConfirmationDate))
                {
                    DateTime dtFormattedDateTime1 = DateTime.ParseExact(objStaff.ConfirmationDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@ConfirmationDate", DbType.String, dtFormattedDateTime1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@ConfirmationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStaff.JoiningDate))
                {
                    DateTime dtFormattedDateTime1 = DateTime.ParseExact(objStaff.JoiningDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@JoiningDate", DbType.String, dtFormattedDateTime1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@JoiningDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                if (!string.IsNullOrEmpty(objStaff.DOB))
                {
                    DateTime dtFormattedDateTime1 = DateTime.ParseExact(objStaff.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@DOB", DbType.String, dtFormattedDateTime1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStaff.RelieveDate))
                {
                    DateTime dtFormattedDateTime1 = DateTime.ParseExact(objStaff.RelieveDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@RelieveDate", DbType.String, dtFormattedDateTime1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@RelieveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                parms.Add("@BankDetail", DbType.String, objStaff.BankDetail, ParameterDirection.Input);
                parms.Add("@EmergencyMobileNo", DbType.String, objStaff.EmergencyMobileNo, ParameterDirection.Input);
                parms.Add("@OTPMobileNo", DbType.String, objStaff.OTPMobileNo, ParameterDirection.Input);
                parms.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                parms.Add("@DesignationId", DbType.Int32, objStaff.DesignationId, ParameterDirection.Input);
                parms.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);
                
                parms.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                parms.Add("@FatherName", DbType.String, objStaff.FatherName, ParameterDirection.Input);
                parms.Add("@MotherName", DbType.String, objStaff.MotherName, ParameterDirection.Input);
                parms.Add("@HusbandName", DbType.String, objStaff.HusbandName, ParameterDirection.Input);
                parms.Add("@FamilyId", DbType.String, objStaff.FamilyId, ParameterDirection.Input);
                 

                parms.Add("@Qualification", DbType.String, objStaff.Qualification, ParameterDirection.Input);
                parms.Add("@EmailId", DbType.String, objStaff.EmailId, ParameterDirection.Input);
                parms.Add("@OtherDetails", DbType.String, objStaff.OtherDetails, ParameterDirection.Input);

                parms.Add("@BloodGroup", DbType.String, objStaff.BloodGroup, ParameterDirection.Input);
                parms.Add("@EmergencyContactRelation", DbType.String, GetStringOrDbNull(objStaff.EmergencyContactRelation), ParameterDirection.Input);

                // The caller's address comes from the shared helper, not from objStaff.
                parms.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet, so any rows it
                // selects are ignored.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[InsertUpdateStaffNew_Updated]", parms);
                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                // Read as text first, so a null or DBNull output becomes an empty string.
                string StaffId = Convert.ToString(parms.GetOutputParamValue("@StaffId"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // Convert.ToInt32 throws on an empty or non-numeric StaffId. In that case the
                // catch reports code "0", and by then the procedure has already run.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff() { StaffId = Convert.ToInt32(StaffId) });
                objResponse = new ResponseStaff();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = objStaffList;
            }
            catch (Exception ex)
            {
                // A fresh response is built here because objResponse may still be null when the
                // failure happens before the success path sets it.
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }

            return objResponse;
        }


        /// <summary>
        /// Sends a staff member's class, subject and section assignments to one procedure. Each
        /// ClassSecSubArray entry becomes one row of a table-valued parameter, alongside the
        /// action, branch, staff and creator ids and the ClassIDListArray text. The first result
        /// table comes back as a JSON string in the ClassIDListArray field of the returned Staff
        /// object. That field therefore carries input on the way in and output on the way out.
        /// </summary>
        public ResponseStaff AssignClassSectionSubjectToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseStaff objResponse = null;
            try
            {
                string jsondata = string.Empty;
                Hashtable ht = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor(((Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] TableNames = { "StaffClassSubjectAssignment"
                };

                // The three columns match the three values passed to Rows.Add in the loop below,
                // in the same order.
                DataTable dtStafClassSubject = new DataTable();

                dtStafClassSubject.Columns.Add("ClassId");
                dtStafClassSubject.Columns.Add("SubjectArray");
                dtStafClassSubject.Columns.Add("SectionIdList");


                // SubjectArray and SectionIdList are copied into the row unchanged, so any
                // encoding of several ids inside them is left to the caller and the procedure. A
                // null ClassSecSubArray throws and the catch reports code "0".
                foreach (ClassSecSubArray objClassSubject in objStaff.ClassSecSubArray)
                {
                    dtStafClassSubject.Rows.Add(
                        objClassSubject.ClassId,
                        objClassSubject.SubjectArray,
                        objClassSubject.SectionIdList
                        );
                }

                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                parms.Add("@ClassIDListArray", DbType.String, objStaff.ClassIDListArray, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                parms.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                parms.AddSQL("@StaffSubjectClassList", System.Data.SqlDbType.Structured, dtStafClassSubject, ParameterDirection.Input);

                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is passed as a literal string, and the DataSet is filled
                // under the single table name above.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "AssignClassSectionSubjectToStaff-5-June-2024", ds, TableNames, parms);

                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffLists = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // Newtonsoft serializes a DataTable as a JSON array with one object per row, keyed
                // by column name. A table with no rows gives "[]". A DataSet with no table makes
                // Tables[0] throw into the catch.
                jsondata = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
                //Class Section Subject List
                objStaffLists.Add(new BusinessLayer.VALRIVEX.BO.Staff() { ClassIDListArray = jsondata });
                objResponse = new ResponseStaff();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = objStaffLists;
                return objResponse;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

         /// <summary>
         /// Reads one staff member's assignments for a branch from two result tables. The first
         /// table becomes dtasstring and the second becomes dtasstring2, each as JSON. Both are
         /// returned in one Staff object along with the procedure's Rcode and Rmessage.
         /// </summary>
         public ResponseStaff GetAssignClassSectionSubjectToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseStaff objResponse = null;
            try
            {
                string jsondata = string.Empty;
                string jsondata2 = string.Empty;
                Hashtable ht = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor(((Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The two names label the result tables in order, and they are read back below by
                // index 0 and 1.
                string[] TableNames = { "StaffCLassSubjectList" ,"StaffCLassSectionList" };

                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
               
                parms.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "getClassSectionSubjectToStaff", ds, TableNames, parms);

                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                if(ds != null)
                {
                    // A table is serialized only when it has rows. An empty table leaves its
                    // string as "" rather than "[]", so callers must treat an empty string as no
                    // data. For example, rows in the first table and none in the second give JSON
                    // in dtasstring and "" in dtasstring2.
                    if(ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // Tables[1] requires a second result set. If only one comes back, the index
                    // throws, and the catch returns code "0" without the first table's data.
                    if(ds.Tables[1].Rows.Count >0)
                    {
                        jsondata2 = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                   
                    List<BusinessLayer.VALRIVEX.BO.Staff> objStaffLists = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                    objStaffLists.Add(new BusinessLayer.VALRIVEX.BO.Staff() { dtasstring = jsondata ,dtasstring2=jsondata2});
                    objResponse = new ResponseStaff();
                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    objResponse.responseObject = objStaffLists;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // All failures, including parameter, execution or serialization errors, are turned
                // into code "0" with the exception message and a null responseObject.
                StackTrace st = new StackTrace();
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }

            return objResponse;
        }
        /// <summary>
        /// Fetches the detailed class, section and subject rows for one staff member, filtered by
        /// branch, class and school. The single result table is returned as JSON in dtasstring.
        /// </summary>
        public ResponseStaff GetAssignDetailClassSectionSubjectToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseStaff objResponse = null;
            try
            {
                string jsondata = string.Empty;
                
                Hashtable ht = new Hashtable();
                dal.CommandExecutor ce = new dal.CommandExecutor(((Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] TableNames = { "StaffCLassSectionSubjectDetailList" };

                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
               
                parms.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // ClassId and SchoolId are sent as Int32, so their values on objStaff decide which
                // class and school the procedure filters on.
                parms.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                parms.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
               
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetAssignDetailClassSectionSubjectToStaff", ds, TableNames, parms);

                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // The same empty rule as above applies. No rows leaves dtasstring as "", while
                    // any rows produce a JSON array of row objects.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<BusinessLayer.VALRIVEX.BO.Staff> objStaffLists = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                    objStaffLists.Add(new BusinessLayer.VALRIVEX.BO.Staff() { dtasstring = jsondata });
                    objResponse = new ResponseStaff();
                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    objResponse.responseObject = objStaffLists;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes code "0" with its message, and responseObject is set to
                // null so callers get no partial list.
                StackTrace st = new StackTrace();
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }

            return objResponse;
        }
    }
}
