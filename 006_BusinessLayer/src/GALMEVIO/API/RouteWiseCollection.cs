/*
 * Runs one of six SQL Server report procedures chosen by the called method and hands the first
 * result table back as a JSON string. Every method follows the same path: read the connection
 * string from the application "Setting" hashtable, bind that report's filters plus the @Rmessage
 * and @Rcode outputs, and fill a DataSet. Tables[0] is then serialized with Newtonsoft.Json into
 * the dtasstring field of a single RouteWiseCollectionBO, returned in a one-item list. RecordCount
 * holds that table's row count, and the procedure's code and message pass through unchanged. Any
 * exception is caught and returned as code "0" with the exception text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.GALMEVIO.BO;
using System.Collections;
using System.Web;
using dal;
using System.Configuration;
using Newtonsoft.Json;

namespace BusinessLayer.GALMEVIO.API
{
    public class RouteWiseCollection
    {
        /// <summary>
        /// Shared instance handed out by _getInstance; the class has no other fields, so all
        /// callers share one stateless object.
        /// </summary>
        static RouteWiseCollection objectRouteWiseCollection = null;

        public static RouteWiseCollection _getInstance
        {
            get
            {
                // Created on first access and reused for every later access.
                if (objectRouteWiseCollection == null)
                {
                    objectRouteWiseCollection = new RouteWiseCollection();
                }
                return objectRouteWiseCollection;
            }
        }
        /// <summary>
        /// Route report: filters by branch, a FromMonthId..ToMonthId range and RouteId, then calls
        /// Fee.RouteWiseCollection. The other five methods repeat this body with different filters
        /// and procedure names.
        /// </summary>
        public ResponseRouteWiseCollectionBO GetRouteWiseCollection(RouteWiseCollectionBO objRouteWiseCollectionBO)
        {
            ResponseRouteWiseCollectionBO objresponse = new ResponseRouteWiseCollectionBO();
            // Stays "" when the table has no rows, so an empty report reaches the caller as an
            // empty string rather than as "[]".
            string dtobject = string.Empty;



            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                // Throws if there is no current HTTP context or no "Setting" entry; the catch
                // reports that as code "0".
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Label for the filled table; the code later reads it back as Tables[0], by
                // position, not by this name.
                string[] table ={ "RouteWiseCollection" };
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                sp.Add("@FromMonthId", DbType.Int32, objRouteWiseCollectionBO.FromMonthId, ParameterDirection.Input);
                sp.Add("@ToMonthId", DbType.Int32, objRouteWiseCollectionBO.ToMonthId, ParameterDirection.Input);
                sp.Add("@RouteId", DbType.Int32, objRouteWiseCollectionBO.RouteId, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills dsSchool with the procedure's result; the output parameters are read only
                // after the fill returns.
                cexe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.RouteWiseCollection", dsSchool, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (dsSchool != null)
                {
                    // If the DataSet holds no table, Tables[0] throws IndexOutOfRangeException,
                    // and the catch turns that into code "0" with RecordCount 0.
                    if (dsSchool.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft.Json writes a DataTable as a JSON array with one object per
                        // row, keyed by column name. For example, a two-row table with columns A
                        // and B becomes [{"A":..,"B":..},{"A":..,"B":..}].
                        dtobject = JsonConvert.SerializeObject(dsSchool.Tables[0]);
                    }


                    // The list always holds exactly one item, even for zero rows, so the row count
                    // lives in RecordCount rather than in the list length. For example, 5 rows
                    // give one item whose dtasstring is a 5-element array, with RecordCount 5.
                    List<RouteWiseCollectionBO> lstcategory = new List<RouteWiseCollectionBO>();
                    lstcategory.Add(new RouteWiseCollectionBO() { dtasstring = dtobject });
                    objresponse.responseCode = responseCode;
                    objresponse.RecordCount = dsSchool.Tables[0].Rows.Count;
                    objresponse.responseObject = lstcategory;
                    objresponse.responseMessage = responseMessage;
                }


            }
            catch (Exception objex)
            {
                // On failure responseObject is not assigned, and the message is the raw exception
                // text rather than @Rmessage.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

        /// <summary>
        /// Filters by branch, class, section and student and calls
        /// [Fee].[HeadwiseStudentFeeStructure]. The result is packed exactly as in
        /// GetRouteWiseCollection.
        /// </summary>
        public ResponseRouteWiseCollectionBO GetStudentLedgerReport(RouteWiseCollectionBO objRouteWiseCollectionBO)
        {
            ResponseRouteWiseCollectionBO objresponse = new ResponseRouteWiseCollectionBO();
            string dtobject = string.Empty;

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Only a label; the result is still read as Tables[0].
                string[] table ={ "RouteWiseCollection" };
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objRouteWiseCollectionBO.ClassId, ParameterDirection.Input);
                // The input's SectionId is sent under the name @SecId; parameter names must match
                // those the procedure declares.
                sp.Add("@SecId", DbType.Int32, objRouteWiseCollectionBO.SectionId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objRouteWiseCollectionBO.StudentId, ParameterDirection.Input);
                // @TillMonth is fixed at 13 for every call; it is not taken from the input object.
                sp.Add("@TillMonth", DbType.Int32, 13, ParameterDirection.Input);
                
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The brackets are SQL Server identifier quoting, so this names the same object as
                // Fee.HeadwiseStudentFeeStructure.
                cexe.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[HeadwiseStudentFeeStructure]", dsSchool, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (dsSchool != null)
                {
                    if (dsSchool.Tables[0].Rows.Count > 0)
                    {
                        dtobject = JsonConvert.SerializeObject(dsSchool.Tables[0]);
                    }


                    List<RouteWiseCollectionBO> lstcategory = new List<RouteWiseCollectionBO>();
                    lstcategory.Add(new RouteWiseCollectionBO() { dtasstring = dtobject });
                    objresponse.responseCode = responseCode;
                    objresponse.RecordCount = dsSchool.Tables[0].Rows.Count;
                    objresponse.responseObject = lstcategory;
                    objresponse.responseMessage = responseMessage;
                }


            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

        /// <summary>
        /// Attendance report for one branch, class, section and Month, using
        /// RALVINEX.AttendanceReport.
        /// </summary>
        public ResponseRouteWiseCollectionBO GetAttendanceDayReport(RouteWiseCollectionBO objRouteWiseCollectionBO)
        {
            ResponseRouteWiseCollectionBO objresponse = new ResponseRouteWiseCollectionBO();
            string dtobject = string.Empty;

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                string[] table ={ "RouteWiseCollection" };
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objRouteWiseCollectionBO.ClassId, ParameterDirection.Input);
                sp.Add("@SecId", DbType.Int32, objRouteWiseCollectionBO.SectionId, ParameterDirection.Input);
                // Month is passed through as given, with no range check in this layer.
                sp.Add("@Month", DbType.Int32, objRouteWiseCollectionBO.Month, ParameterDirection.Input);

                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cexe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AttendanceReport", dsSchool, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (dsSchool != null)
                {
                    if (dsSchool.Tables[0].Rows.Count > 0)
                    {
                        dtobject = JsonConvert.SerializeObject(dsSchool.Tables[0]);
                    }


                    List<RouteWiseCollectionBO> lstcategory = new List<RouteWiseCollectionBO>();
                    lstcategory.Add(new RouteWiseCollectionBO() { dtasstring = dtobject });
                    objresponse.responseCode = responseCode;
                    objresponse.RecordCount = dsSchool.Tables[0].Rows.Count;
                    objresponse.responseObject = lstcategory;
                    objresponse.responseMessage = responseMessage;
                }


            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

        /// <summary>
        /// Extends the attendance filters with Session, SchoolId and SubjectId and calls
        /// RALVINEX.AttendanceReportInsWithSubject.
        /// </summary>
        public ResponseRouteWiseCollectionBO GetAttendanceDayReportInsSubject(RouteWiseCollectionBO objRouteWiseCollectionBO)
        {
            ResponseRouteWiseCollectionBO objresponse = new ResponseRouteWiseCollectionBO();
            string dtobject = string.Empty;

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                string[] table ={ "RouteWiseCollection" };
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Session is bound as a string, while every other filter here is Int32.
                sp.Add("@Session", DbType.String, objRouteWiseCollectionBO.Session, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                sp.Add("@SchoolId", DbType.Int32, objRouteWiseCollectionBO.SchoolId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objRouteWiseCollectionBO.ClassId, ParameterDirection.Input);
                sp.Add("@SecId", DbType.Int32, objRouteWiseCollectionBO.SectionId, ParameterDirection.Input);
                sp.Add("@SubjectId", DbType.Int32, objRouteWiseCollectionBO.SubjectId, ParameterDirection.Input);
                sp.Add("@Month", DbType.Int32, objRouteWiseCollectionBO.Month, ParameterDirection.Input);

                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cexe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AttendanceReportInsWithSubject", dsSchool, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (dsSchool != null)
                {
                    if (dsSchool.Tables[0].Rows.Count > 0)
                    {
                        dtobject = JsonConvert.SerializeObject(dsSchool.Tables[0]);
                    }


                    List<RouteWiseCollectionBO> lstcategory = new List<RouteWiseCollectionBO>();
                    lstcategory.Add(new RouteWiseCollectionBO() { dtasstring = dtobject });
                    objresponse.responseCode = responseCode;
                    objresponse.RecordCount = dsSchool.Tables[0].Rows.Count;
                    objresponse.responseObject = lstcategory;
                    objresponse.responseMessage = responseMessage;
                }


            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

        /// <summary>
        /// Optional-fee report for a branch, a month range and one FeeId, using
        /// [Fee].[PayablePaidBalanceOptionalFee].
        /// </summary>
        public ResponseRouteWiseCollectionBO GetOptionalFeeWiseReport(RouteWiseCollectionBO objRouteWiseCollectionBO)
        {
            ResponseRouteWiseCollectionBO objresponse = new ResponseRouteWiseCollectionBO();
            string dtobject = string.Empty;

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                string[] table ={ "RouteWiseCollection" };
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                // FromMonthId and ToMonthId go out as @FromMonth and @ToMonth here, whereas
                // GetRouteWiseCollection sends them as @FromMonthId and @ToMonthId. Each name must
                // match its own procedure.
                sp.Add("@FromMonth", DbType.Int32, objRouteWiseCollectionBO.FromMonthId, ParameterDirection.Input);
                sp.Add("@ToMonth", DbType.Int32, objRouteWiseCollectionBO.ToMonthId, ParameterDirection.Input);
                sp.Add("@FeeId", DbType.Int32, objRouteWiseCollectionBO.FeeId, ParameterDirection.Input);

                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cexe.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[PayablePaidBalanceOptionalFee]", dsSchool, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (dsSchool != null)
                {
                    if (dsSchool.Tables[0].Rows.Count > 0)
                    {
                        dtobject = JsonConvert.SerializeObject(dsSchool.Tables[0]);
                    }


                    List<RouteWiseCollectionBO> lstcategory = new List<RouteWiseCollectionBO>();
                    lstcategory.Add(new RouteWiseCollectionBO() { dtasstring = dtobject });
                    objresponse.responseCode = responseCode;
                    objresponse.RecordCount = dsSchool.Tables[0].Rows.Count;
                    objresponse.responseObject = lstcategory;
                    objresponse.responseMessage = responseMessage;
                }


            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }


        /// <summary>
        /// Same filters as GetAttendanceDayReportInsSubject without SubjectId, and calls
        /// RALVINEX.AttendanceReportINS instead.
        /// </summary>
        public ResponseRouteWiseCollectionBO GetAttendanceDayReportINS(RouteWiseCollectionBO objRouteWiseCollectionBO)
        {
            ResponseRouteWiseCollectionBO objresponse = new ResponseRouteWiseCollectionBO();
            string dtobject = string.Empty;

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // This method alone labels its table "Attendance"; because the result is read as
                // Tables[0], the label does not change the output.
                string[] table ={ "Attendance" };
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Session", DbType.String, objRouteWiseCollectionBO.Session, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                sp.Add("@SchoolId", DbType.Int32, objRouteWiseCollectionBO.SchoolId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objRouteWiseCollectionBO.ClassId, ParameterDirection.Input);
                sp.Add("@SecId", DbType.Int32, objRouteWiseCollectionBO.SectionId, ParameterDirection.Input);
                sp.Add("@Month", DbType.Int32, objRouteWiseCollectionBO.Month, ParameterDirection.Input);

                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cexe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AttendanceReportINS", dsSchool, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (dsSchool != null)
                {
                    if (dsSchool.Tables[0].Rows.Count > 0)
                    {
                        dtobject = JsonConvert.SerializeObject(dsSchool.Tables[0]);
                    }


                    List<RouteWiseCollectionBO> lstcategory = new List<RouteWiseCollectionBO>();
                    lstcategory.Add(new RouteWiseCollectionBO() { dtasstring = dtobject });
                    objresponse.responseCode = responseCode;
                    // RecordCount comes from the same table that was serialized, so it matches the
                    // number of objects in the dtasstring array, or is 0 when dtasstring is "".
                    objresponse.RecordCount = dsSchool.Tables[0].Rows.Count;
                    objresponse.responseObject = lstcategory;
                    objresponse.responseMessage = responseMessage;
                }


            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

    }
}
