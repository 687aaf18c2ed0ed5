/*
 * Reads the vehicles of one branch and company through the stored procedure
 * [Transport].[GetBusStatusByBranchId] and turns each returned row into a TransportListForAdmin.
 * Callers reach the class through a lazily created shared instance, and GetBusRunningStatus does
 * all the work in one call. It builds a command executor from application settings, passes the
 * branch and company ids, runs the procedure and maps the first result table. It then wraps the
 * list in a ResponseBusRunningStatusBO. Errors inside its try block come back as a response with
 * code "0" and the exception message rather than being thrown.
 */
using BusinessLayer.Transport.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class BusRunningStatus
    {
        private static BusRunningStatus objectBusRunningStatus;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object. As a
        /// result, objTransportListForAdmin is shared by every caller that goes through
        /// _getInstance.
        /// </summary>
        public static BusRunningStatus _getInstance
        {
            get
            {
                if (objectBusRunningStatus == null)
                {
                    objectBusRunningStatus = new BusRunningStatus();
                }
                return objectBusRunningStatus;
            }
        }

        /// <summary>
        /// Replaced by a fresh list once the procedure has returned, then filled while rows are
        /// mapped. It therefore reflects only the most recent call, and it keeps a partly filled
        /// list if mapping stops midway.
        /// </summary>
        public List<TransportListForAdmin> objTransportListForAdmin { get; set; }

        public ResponseBusRunningStatusBO GetBusRunningStatus(BusRunningStatusBO objBusRunningStatusBO)
        {
            ResponseBusRunningStatusBO objResponseBusRunningStatusBO = new ResponseBusRunningStatusBO();
            try
            {
                DataSet ds = new DataSet();
                System.Collections.Hashtable objHashtable = new System.Collections.Hashtable();

                // The connection string is read from the "Setting" hashtable in ASP.NET
                // application state, so a current HTTP request is required. Without one,
                // HttpContext.Current is null and the resulting exception is reported through the
                // catch block.
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                string[] TableNames = { "BusRunningStatus" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objBusRunningStatusBO.BranchId, ParameterDirection.Input);
                objParams.Add("@CompanyMasterId", DbType.Int32, objBusRunningStatusBO.CompanyMasterId, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[GetBusStatusByBranchId]", ds, TableNames, objParams);

                // The output values can only be read after ExecuteDataSet has run. They are not
                // checked here, only copied into the response when rows exist.
                string rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                List<TransportListForAdmin> transportList = new List<TransportListForAdmin>();
                this.objTransportListForAdmin = transportList;

                // ds.Tables[0] below throws if the procedure produced no result set, and that case
                // also ends in the catch block.
                if (ds != null)
                {
                    // Only the date, driver, route and status columns are null-guarded; a null
                    // date goes out as "". A DBNull in an integer column makes the conversion
                    // throw, and the whole list is lost to the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows are mapped in the order the procedure returns them, one
                        // TransportListForAdmin per row.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            transportList.Add(new TransportListForAdmin()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CompanyMasterId = Convert.ToInt32(dr["CompanyMasterId"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                TransportNo = Convert.ToString(dr["TransportNo"]),
                                TransportType = Convert.ToString(dr["TransportType"]),
                                TransportCompany = Convert.ToString(dr["TransportCompany"]),
                                Fueltype = Convert.ToString(dr["Fueltype"]),
                                FueltypeId = Convert.ToInt32(dr["FueltypeId"]),
                                ChesyNo = Convert.ToString(dr["ChesyNo"]),
                                EngineNo = Convert.ToString(dr["EngineNo"]),
                                TierNo = Convert.ToString(dr["TierNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ClassOfvehicleId = Convert.ToInt32(dr["ClassOfvehicleId"]),
                                ClassOfvehicle = Convert.ToString(dr["ClassOfvehicle"]),
                                Model = Convert.ToString(dr["Model"]),
                                MeterReading = Convert.ToString(dr["MeterReading"]),
                                LastOwnerName = Convert.ToString(dr["LastOwnerName"]),
                                LastOwnerAddress = Convert.ToString(dr["LastOwnerAddress"]),
                                OwnerAadharNo = Convert.ToString(dr["OwnerAadharNo"]),
                                VehicalNeworOld = Convert.ToString(dr["VehicalNeworOld"]),
                                TransportTypeId = Convert.ToInt32(dr["TransportTypeId"]),
                                SeatingCapacity = Convert.ToString(dr["SeatingCapacity"]),
                                PurchagingDate = dr["PurchagingDate"] is DBNull ? "" : Convert.ToDateTime(dr["PurchagingDate"]).ToString("dd-MM-yyyy"),
                                ManufacturingDate = dr["ManufacturingDate"] is DBNull ? "" : Convert.ToDateTime(dr["ManufacturingDate"]).ToString("dd-MM-yyyy"),
                                FirstregistrationDate = dr["FirstregistrationDate"] is DBNull ? "" : Convert.ToDateTime(dr["FirstregistrationDate"]).ToString("dd-MM-yyyy"),
                                AssignedDriver = Convert.ToString(dr["AssignedDriver"] is DBNull? "" : dr["AssignedDriver"]),
                                AssignedRoute = Convert.ToString(dr["AssignedRoute"] is DBNull ? "" : dr["AssignedRoute"]),
                                CurrentStatus = Convert.ToString(dr["CurrentStatus"] is DBNull ? "" : dr["CurrentStatus"]),
                            });
                        }

                        // The list is wrapped in a one-element list of BusRunningStatusBO, so
                        // callers find the vehicles at responseObject[0].transportListForAdmin.
                        List<BusRunningStatusBO> BOobject = new List<BusRunningStatusBO>();
                        BOobject.Add(new BusRunningStatusBO() { transportListForAdmin = transportList });

                        objResponseBusRunningStatusBO.responseCode = rcode;
                        // Every row is either mapped or the whole call fails, so this count always
                        // equals transportList.Count.
                        objResponseBusRunningStatusBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBusRunningStatusBO.responseObject = BOobject;
                        objResponseBusRunningStatusBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's own @Rcode and @Rmessage are ignored and
                        // responseObject is left as the constructor set it.
                        objResponseBusRunningStatusBO.responseMessage = "No Record exist";
                        objResponseBusRunningStatusBO.RecordCount = 0;
                        objResponseBusRunningStatusBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column name or a failed settings lookup, yields
                // code "0", a zero count and the exception text; responseObject is not assigned on
                // this path.
                objResponseBusRunningStatusBO.responseCode = "0";
                objResponseBusRunningStatusBO.RecordCount = 0;
                objResponseBusRunningStatusBO.responseMessage = ex.Message;
            }

            return objResponseBusRunningStatusBO;
        }
    }
}
