/*
 * Loads the sections of one class through a stored procedure and returns them wrapped in a
 * ResponseHomework1. The class is a lazily created singleton, and its two list properties are
 * overwritten on every call. The connection string comes from the "Setting" hashtable in the
 * ASP.NET application state, so the code needs a live HttpContext.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace BusinessLayer.RALVINEX.API
{
    public class Homework1
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static Homework1 homework1;
        public static Homework1 _getInstance
        {
            get
            {
                if (homework1 == null)
                {
                    homework1 = new Homework1();
                }
                return homework1;
            }
        }
        public List<HomeworkSection1> HSList { get; set; }
        public List<HomeworkBO> HomeworkList { get; set; }
        /// <summary>
        /// Sends objH.ClassId to the procedure and turns each returned row into a HomeworkSection1.
        /// All sections go into one HomeworkBO whose UserId is fixed at 1. For example, three
        /// returned rows give RecordCount 3 and one HomeworkBO holding three sections. Any
        /// exception, including a missing "SectionId" column or a null value in it, gives code "0"
        /// with the exception text.
        /// </summary>
        public ResponseHomework1 GetHomeworkSection1(HomeworkBO objH)
        {
            ResponseHomework1 objRes = new ResponseHomework1();

            try
            {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                string[] tableNames = new string[1] { "Section Master" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@ClassId", System.Data.DbType.Int32, objH.ClassId, System.Data.ParameterDirection.Input);
                commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.prGetSectionByClassIdForSendHomework", dataSet, tableNames, spParameters);

                // The lists are built locally on each call; the shared properties only point at
                // the lists of the latest call.
                List<HomeworkSection1> hsList = new List<HomeworkSection1>();
                List<HomeworkBO> homeworkList = new List<HomeworkBO>();
                HSList = hsList;
                HomeworkList = homeworkList;
                if (dataSet != null)
                {
                    if (dataSet.Tables.Count > 0)
                    {
                       // This if has no braces, so it guards only the foreach; the HomeworkBO and
                       // the success fields below are set whenever at least one table came back,
                       // even if it has no rows.
                       if (dataSet.Tables[0] !=null)
                        foreach (DataRow item in dataSet.Tables[0].Rows)
                        {
                            hsList.Add(new HomeworkSection1 { SectionName = Convert.ToString(item["SectionName"]), SectionId = Convert.ToInt32(item["SectionId"]) });
                        }
                        homeworkList.Add(new HomeworkBO { HomeworkSectionList = hsList, UserId = 1 });
                        objRes.RecordCount = dataSet.Tables[0].Rows.Count;
                        objRes.responseCode = "1";
                        objRes.responseMessage = "Success";
                        objRes.responseObject = homeworkList;

                    }
                    else
                    {
                        // A call that returns no result table still reports code "1", but with
                        // "Record Not Found" and no responseObject.
                        objRes.RecordCount = 0;
                        objRes.responseCode = "1";
                        objRes.responseMessage = "Record Not Found";
                    }
                }
            }

            catch (Exception ex)
            {
                objRes.RecordCount = 0;
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }
            return objRes;

        }
    }
}
