/*
 * Calls one of two stored procedures to fetch gate-pass student rows for a branch and date range,
 * and turns each returned row into a GetGatePassListBO held in a ResponseGetGatePassListBO. Both
 * methods follow the same path: read the connection string from the application's "Setting"
 * hashtable, build SQL Server parameters with @Rcode and @Rmessage as outputs, run the procedure
 * into a DataSet, then copy the outputs and the first table's rows into the response. Callers
 * reach the class through the lazily created static _getInstance, so objGetGatePassListBOList is
 * state shared by every caller and reflects the last call that reached the mapping step.
 * Exceptions are turned into a response instead of being rethrown.
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;

namespace BusinessLayer.Hostel.API
{
   public class GetGatePassList
    {
        private static GetGatePassList getGatePassList;
        /// <summary>
        /// Creates the single instance on the first read and returns that same object on every
        /// later read.
        /// </summary>
        public static GetGatePassList _getInstance
        {
            get
            {
                if (getGatePassList == null)
                {
                    getGatePassList = new GetGatePassList();
                }

                return getGatePassList;
            }
        }

        /// <summary>
        /// Set during each call to the same list object that later becomes responseObject, so after
        /// a call that returns rows it holds those rows; a call that fails before that assignment
        /// leaves the previous call's list in place.
        /// </summary>
        public List<GetGatePassListBO> objGetGatePassListBOList { get; set; }

        /// <summary>
        /// Passes Action, BranchId, IsActive and the two date strings to dbo.[GetOutStudentList]
        /// and maps every row of the first result table; this method itself only reads and maps
        /// what the procedure returns.
        /// </summary>
        public ResponseGetGatePassListBO AddUpdateGetGatePassList(GetGatePassListBO objGetGatePassListBO)
        {

            ResponseGetGatePassListBO objResponseGetGatePassListBO = new ResponseGetGatePassListBO();
            try
            {

                Hashtable htLogParameters = new Hashtable();
                // Needs HttpContext.Current and an Application["Setting"] Hashtable holding a
                // string under "ConnectionString"; when either is missing, the resulting exception
                // is reported through the catch below.
                CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dtGetGatePassList = new DataSet();
                // Rows are later read from Tables[0] by position, not by this name.
                string[] aryTables = new string[] { "Gatepass.tblAppointment" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objGetGatePassListBO.Action, ParameterDirection.Input);

                spParameters.Add("@BranchId", DbType.Int32, objGetGatePassListBO.BranchId, ParameterDirection.Input);


                spParameters.Add("@IsActive", DbType.Int32, objGetGatePassListBO.IsActive, ParameterDirection.Input);

                // Unlike the other method, the dates are forwarded unchanged in whatever text
                // format the caller sent.
                spParameters.Add("@FromDate", DbType.String, objGetGatePassListBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objGetGatePassListBO.ToDate, ParameterDirection.Input);
                // The values given for the outputs are only initial values; the real code and
                // message are read back after ExecuteDataSet returns.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.[GetOutStudentList]", dtGetGatePassList, aryTables, spParameters);

                // Convert.ToString turns a null output into an empty string, so responseCode and
                // responseMessage are never null.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<GetGatePassListBO> lstGetGatePassListBO = new List<GetGatePassListBO>();
                // Assigned before the loop; because it is the same list object, rows added below
                // also appear through the property.
                objGetGatePassListBOList = lstGetGatePassListBO;

                if (dtGetGatePassList != null)
                {
                    // If the DataSet holds no tables, Tables[0] throws and the catch reports that
                    // instead of an empty result.
                    if (dtGetGatePassList.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtGetGatePassList.Tables[0].Rows)
                        {
                            // Int32 columns go through Convert.ToInt32, so a NULL in
                            // StudentMasterId, GenderId, ClassMasterID or SectionId throws and the
                            // whole call ends in the catch; string columns turn NULL into an empty
                            // string.
                            lstGetGatePassListBO.Add(new GetGatePassListBO()
                            {
                                StudentMasterID = Convert.ToInt32(dr["StudentMasterId"]),                                
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                ClassID = Convert.ToInt32(dr["ClassMasterID"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionID = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                                GatePassGenerationDate = Convert.ToString(dr["GatePassGenerationDate"]),
                                InTime = Convert.ToString(dr["InTime"])

                            });

                        }
                        objResponseGetGatePassListBO.responseObject = lstGetGatePassListBO;
                        objResponseGetGatePassListBO.responseCode = responseCode;
                        // RecordCount equals the number of mapped rows; for example, three
                        // returned rows give a three-item responseObject and RecordCount 3.
                        objResponseGetGatePassListBO.RecordCount = dtGetGatePassList.Tables[0].Rows.Count;
                        objResponseGetGatePassListBO.responseMessage = responseMessage;


                    }
                    else
                    {
                        // An empty table still carries the procedure's code and message, but
                        // responseObject stays unset rather than holding an empty list.
                        objResponseGetGatePassListBO.responseCode = responseCode;
                        objResponseGetGatePassListBO.responseMessage = responseMessage;
                        objResponseGetGatePassListBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is reported as responseCode "0" with the exception text, and
                // responseObject stays unset even if some rows were already mapped before the
                // throw.
                objResponseGetGatePassListBO.responseCode = "0";
                objResponseGetGatePassListBO.RecordCount = 0;
                objResponseGetGatePassListBO.responseMessage = ex.Message;
            }
            return objResponseGetGatePassListBO;
        }

        /// <summary>
        /// Same flow as AddUpdateGetGatePassList, but it filters by StaffId and BranchId without
        /// Action or IsActive, calls a different procedure, and reads HostelName instead of the
        /// building, block and room columns.
        /// </summary>
        public ResponseGetGatePassListBO AddUpdateGetGatePassListForGalbelia(GetGatePassListBO objGetGatePassListBO)
        {

            ResponseGetGatePassListBO objResponseGetGatePassListBO = new ResponseGetGatePassListBO();
            try
            {

                Hashtable htLogParameters = new Hashtable();
                CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dtGetGatePassList = new DataSet();
                string[] aryTables = new string[] { "Gatepass.tblAppointment" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StaffId", DbType.Int32, objGetGatePassListBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objGetGatePassListBO.BranchId, ParameterDirection.Input);
                // A non-empty FromDate must be day-month-year separated by dashes; ParseExact with
                // the invariant culture rejects anything else with a FormatException, which the
                // catch turns into responseCode "0". The parsed value is then sent on as
                // year-month-day text.
                if (!string.IsNullOrEmpty(objGetGatePassListBO.FromDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objGetGatePassListBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                   spParameters.Add("@FromDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty date is sent as DBNull, so the procedure receives SQL NULL
                    // rather than an empty string.
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objGetGatePassListBO.ToDate))
                {
                    // Same rule as FromDate; the two bounds are converted independently, so either
                    // one may be NULL while the other is set.
                    DateTime parsedDate = DateTime.ParseExact(objGetGatePassListBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParameters.Add("@ToDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
               
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetOutStudentListForGalbeliaHostel]", dtGetGatePassList, aryTables, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<GetGatePassListBO> lstGetGatePassListBO = new List<GetGatePassListBO>();
                objGetGatePassListBOList = lstGetGatePassListBO;

                if (dtGetGatePassList != null)
                {
                    if (dtGetGatePassList.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtGetGatePassList.Tables[0].Rows)
                        {
                            // Column mapping matches the first method except that HostelName is
                            // read here and BuildingName, BlockName and RoomNo are not, so those
                            // properties keep their defaults.
                            lstGetGatePassListBO.Add(new GetGatePassListBO()
                            {
                                StudentMasterID = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                ClassID = Convert.ToInt32(dr["ClassMasterID"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionID = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                HostelName = Convert.ToString(dr["HostelName"]),
                                AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                                GatePassGenerationDate = Convert.ToString(dr["GatePassGenerationDate"]),
                                InTime = Convert.ToString(dr["InTime"])

                            });

                        }
                        objResponseGetGatePassListBO.responseObject = lstGetGatePassListBO;
                        objResponseGetGatePassListBO.responseCode = responseCode;
                        objResponseGetGatePassListBO.RecordCount = dtGetGatePassList.Tables[0].Rows.Count;
                        objResponseGetGatePassListBO.responseMessage = responseMessage;


                    }
                    else
                    {
                        // As in the first method, callers have to check RecordCount rather than
                        // expect a list in responseObject.
                        objResponseGetGatePassListBO.responseCode = responseCode;
                        objResponseGetGatePassListBO.responseMessage = responseMessage;
                        objResponseGetGatePassListBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Same failure shape as the first method, so callers can handle both methods'
                // responses alike.
                objResponseGetGatePassListBO.responseCode = "0";
                objResponseGetGatePassListBO.RecordCount = 0;
                objResponseGetGatePassListBO.responseMessage = ex.Message;
            }
            return objResponseGetGatePassListBO;
        }

    }
}
