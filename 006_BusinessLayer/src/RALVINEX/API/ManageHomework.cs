/*
 * Holds a lazily created shared ManageHomework instance and a private helper. The helper picks
 * students for SMS or notification sending from a student DataTable. For "sms" it copies the rows
 * flagged in RALVINEX into a table with the same schema. For "notification" it collects the sid of
 * each app user and passes them, as a table-valued parameter, to a procedure that looks up
 * students for notifications.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Web;


namespace BusinessLayer.RALVINEX.API
{
    public class ManageHomework
    {
        //----------------------------Manage Homework-------------------------------------//
        private static ManageHomework managehomeworkobj;
        /// <summary>
        /// Creates the shared instance on first read and returns the same object afterwards.
        /// </summary>
        public static ManageHomework _getInstance
        {
            get
            {
                if (managehomeworkobj == null)
                {
                    managehomeworkobj = new ManageHomework();
                }
                return managehomeworkobj;
            }
        }

        /// <summary>
        /// Splits students by send option: "sms" keeps rows where RALVINEX is true, "notification"
        /// gathers sid values for app users.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentDt, string composeSMSOPtion, string sendOption)
        {
            DataSet dataSetResult = new DataSet();
            DataTable resultDt = new DataTable();
            DataTable ientDtSMS = new DataTable();
            DataTable allStudentDt = new DataTable();

            // Clone copies only the columns, not the rows, so ImportRow below can add the chosen
            // rows into a matching schema.
            ientDtSMS = studentDt.Clone();
            allStudentDt = studentDt.Clone();
            DataTable dt = new DataTable();
            dt.Columns.Add("sid");

            if (sendOption.ToLower() == "sms")
            {

                foreach (DataRow sDr in studentDt.Rows)
                {
                    // RALVINEX must be empty or "True"/"False"; any other text makes
                    // Convert.ToBoolean throw, and nothing here catches it.
                    if (sDr["RALVINEX"].ToString() != "" && Convert.ToBoolean(sDr["RALVINEX"].ToString()))
                    {
                        ientDtSMS.ImportRow(sDr);
                    }

                }

                if (ientDtSMS.Rows.Count > 0)
                {
                    CommonSMSFunction commonSMSFunction = new CommonSMSFunction();

                }
            }
            // This is a separate if, not an else-if, so the option is lower-cased and checked
            // again. A null sendOption throws at the first check.
            if (sendOption.ToLower() == "notification")
            {
                foreach (DataRow hwDr in studentDt.Rows)
                {
                    // The two spellings, "UsedApp" and "usedApp", find the same column because
                    // DataRow name lookup falls back to ignoring case. Values other than empty,
                    // "True" or "False" make Convert.ToBoolean throw.
                    if (hwDr["UsedApp"].ToString() != "" && Convert.ToBoolean(hwDr["usedApp"].ToString()))
                    {
                        // The input table must have a "sid" column, or this line throws for the
                        // first app user.
                        dt.Rows.Add(hwDr["sid"].ToString());
                    }

                }
                if (dt.Rows.Count > 0)
                {

                    Hashtable hashtable = new Hashtable();
                    CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                    SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                    // The one-column sid table is sent as a structured parameter, so its shape
                    // must match the table type that the procedure declares.
                    spParameters.AddSQL("@studentDT", SqlDbType.Structured, dt, ParameterDirection.Input);
                    DataTable datatable = commandExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.getStudentForSendNotification", spParameters);

                    if (datatable.Rows.Count > 0)
                    {

                        CommonSMSFunction commonSMSFunction = new CommonSMSFunction();

                    }
                }
            }
            return dataSetResult;
        }


    }
}
