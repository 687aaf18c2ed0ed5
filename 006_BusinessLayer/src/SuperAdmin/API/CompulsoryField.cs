/*
 * Fetches the compulsory column names for a given column type through a stored procedure and
 * returns them in a response object. Callers use the lazily created shared instance from
 * _getInstance. GetCompulsoryField also stores the list it builds in objCompulsoryFieldBOList, so
 * the latest result stays readable on that shared instance until the next call replaces it.
 * Failures are caught and reported with code "0" and the exception's own message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.SuperAdmin.BO;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class CompulsoryField
    {
        /// <summary>
        /// Holds the shared instance created on the first read of _getInstance.
        /// </summary>
        static CompulsoryField compulsoryField;

        /// <summary>
        /// Creates the instance on the first read and hands back that same object afterwards.
        /// </summary>
        public static CompulsoryField _getInstance
        {
            get
            {
                if (compulsoryField == null)
                {
                    compulsoryField = new CompulsoryField();
                }
                return compulsoryField;
            }
        }

        /// <summary>
        /// On each call, GetCompulsoryField replaces this with the list it is building.
        /// </summary>
        public List<CompulsoryFieldBO> objCompulsoryFieldBOList { get; set; }
        public List<CompulsoryFieldBO> objCompulsoryFieldImagesList { get; set; }
        /// <summary>
        /// Sends Action and ColumnType, and maps each result row to Id, CompulsoryColumnName and
        /// ColumnType. When no rows come back, the procedure's own code and message are still
        /// returned.
        /// </summary>
        public ResponseCompulsoryFieldBO GetCompulsoryField(CompulsoryFieldBO objCompulsoryFieldBO)
        {
            ResponseCompulsoryFieldBO objResponseCompulsoryField = new ResponseCompulsoryFieldBO();

            try
            {
                System.Collections.Hashtable AppConfig = new System.Collections.Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsCompulsoryFieldDetail = new DataSet();
                // This only labels the result set, because the rows are read through Tables[0].
                String[] tables = { "tblCompulsoryField" };
                var p = new SpParameters(RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objCompulsoryFieldBO.Action, ParameterDirection.Input);
                p.Add("@ColumnType", DbType.String, objCompulsoryFieldBO.ColumnType, ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The schema-qualified, bracketed name is passed as the procedure text, and the
                // output values are only available after this call returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[GetCompulsoryField]", dsCompulsoryFieldDetail, tables, p);
                string responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));

                List<CompulsoryFieldBO> objCompulsoryFieldList = new List<CompulsoryFieldBO>();
                // The property is set before rows are added, so it shares this list and sees every
                // row added below. If mapping fails partway, the property keeps the partly filled
                // list.
                objCompulsoryFieldBOList = objCompulsoryFieldList;
                if (dsCompulsoryFieldDetail != null)
                {
                    // Tables[0] throws if the procedure returns no result set, and the exception
                    // reaches the catch block.
                    if (dsCompulsoryFieldDetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsCompulsoryFieldDetail.Tables[0].Rows)
                        {
                            // A DBNull in Id makes Convert.ToInt32 throw and ends the whole call
                            // in the catch block.
                            objCompulsoryFieldList.Add(new CompulsoryFieldBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CompulsoryColumnName = Convert.ToString(dr["CompulsoryColumnName"]),
                                ColumnType = Convert.ToString(dr["ColumnType"])
                            });
                        }

                        objResponseCompulsoryField.responseObject = objCompulsoryFieldList;
                        objResponseCompulsoryField.responseCode = responseCode;
                        objResponseCompulsoryField.RecordCount = dsCompulsoryFieldDetail.Tables[0].Rows.Count;
                        objResponseCompulsoryField.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Unlike the other lookups, an empty result still passes the procedure's
                        // code and message through, with a zero count.
                        objResponseCompulsoryField.responseCode = responseCode;
                        objResponseCompulsoryField.responseMessage = responseMessage;
                        objResponseCompulsoryField.RecordCount = 0;
                    }

                }
            }
            catch (Exception Ex)
            {
                objResponseCompulsoryField.responseCode = "0";
                objResponseCompulsoryField.RecordCount = 0;
                // The exception message goes back to the caller as responseMessage, alongside code
                // "0".
                objResponseCompulsoryField.responseMessage = Ex.Message;
            }
            return objResponseCompulsoryField;
        }

    }
}
