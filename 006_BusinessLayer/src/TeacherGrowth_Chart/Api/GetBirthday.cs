/*
 * Fetches student birthday rows for a branch from the SP_GetBirthdayDetails procedure and returns
 * them in a ResponseGetBirthdayBO. A lazily created shared instance exposes GetBirthdayDetail,
 * which sends only BranchId and collects the @Rcode and @Rmessage outputs. It maps each row of the
 * first result table to a GetBirthdayBO with the date of birth cut down to day and month. Any
 * exception yields code "0", the exception message and a null list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Net.Http;
using System.Web;
using dal;
using BusinessLayer.TeacherGrowth_Chart.BO;

namespace BusinessLayer.TeacherGrowth_Chart.Api
{
    public class GetBirthday
    {
        private static GetBirthday getBirthday;
        public static GetBirthday _getinstance
        {
            get
            {
                if (getBirthday == null)
                {
                    getBirthday = new GetBirthday();
                }
                return getBirthday;
            }
        }


        //Get birthday  
        private List<GetBirthdayBO> objGetBirthdayBOList { get; set; }
        public ResponseGetBirthdayBO GetBirthdayDetail(GetBirthdayBO objGetBirthdayBO)
        {
            try
            {
                //connection to the database  
                #region connection   
                Hashtable _htSPCollection = new Hashtable();

                // With no current HTTP context this throws, and the catch returns the error
                // envelope.
                CommandExecutor tpCommandExecutor = new CommandExecutor(
                    (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                #endregion

                DataSet ds = new DataSet();
                var _StrFlName = new string[] { "GetBirthday" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);


                spParam.Add("@BranchId", DbType.Int32, objGetBirthdayBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Only BranchId from the request object is sent; its other fields are ignored on
                // input.
                tpCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetBirthdayDetails", ds, _StrFlName, spParam);

                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // Rebuilt on every call. The list is local, so calls on the shared instance each
                // keep their own rows.
                var objGetBirthdayBOList = new List<GetBirthdayBO>();
                // An empty first table skips mapping and returns an empty list with RecordCount 0.
                // If no table comes back at all, Tables[0] throws and the error envelope is
                // returned.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // DOB keeps only day and month: a stored 2010-03-07 becomes "07-03", and
                        // the year is lost. IsActive goes through Convert.ToUInt16, so a negative
                        // or DBNull value throws and the whole call returns the error envelope. A
                        // DBNull in any of the Int32 columns fails the same way.
                        objGetBirthdayBOList.Add(new GetBirthdayBO
                        {
                            StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            DOB = Convert.ToDateTime(dr["DOB"]).ToString("dd-MM"),
                            IsActive = Convert.ToUInt16(dr["IsActive"]),
                            SectionMasterId =Convert.ToInt32(dr["SectionMasterId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            ClassMasterCode = Convert.ToString(dr["ClassMasterCode"]),
                            ClassMasterId = Convert.ToInt32(dr["ClassMasterId"]),
                            ClassMasterName = Convert.ToString(dr["ClassMasterName"]),

                        });

                    }
                }
                // RecordCount is read from the table rather than the list, but the two always
                // agree because each row adds one item.
                return new ResponseGetBirthdayBO
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objGetBirthdayBOList
                };

            }

            catch (Exception ex)
            {
                var x = new StackTrace();
                // Only Rcode-free failures reach here. RecordCount stays 0 and responseObject is
                // null.
                return new ResponseGetBirthdayBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
