/*
 * Runs one stored procedure that saves, updates, lists or changes the status of career vacancies,
 * and turns its result set into a response object. The caller's Action string picks a branch. Each
 * branch copies fields from the request's vacancy list into stored-procedure parameters, and every
 * branch passes the same parameter names, with DBNull for fields that branch does not use. After
 * execution, any rows from the first result table are mapped back into CareerVacancyList objects.
 * Those rows go both into the response and into the shared objCareerVacancyList property of the
 * single instance. Any exception along the way ends up as responseCode "0" with the exception's
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using BusinessLayer.GALMEVIO.BO;
using System.Web;
using System.Globalization;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Used through the lazily created static instance, so objCareerVacancyList holds state that is
    /// shared by every caller of _getInstance.
    /// </summary>
    public class CareerVacancy
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first access creates the
        /// instance.
        /// </summary>
        private static CareerVacancy careerVacancy;

        /// <summary>
        /// The first read creates the instance through the null-coalescing assignment, and later
        /// reads return that same object.
        /// </summary>
        public static CareerVacancy _getInstance => careerVacancy ?? (careerVacancy = new CareerVacancy());

        /// <summary>
        /// Replaced with a new list on every call that gets as far as executing the procedure, so
        /// it reflects the rows of the most recent call only.
        /// </summary>
        public List<CareerVacancyList> objCareerVacancyList{ get; set; }
        /// <summary>
        /// Builds the parameter set for the Action, runs the procedure, and returns the code,
        /// message, row count and mapped rows; it never throws, because failures are reported
        /// through the response.
        /// </summary>
        public ResponseCareerVacancyBO SaveUpdateGetCareerVacancy(CareerVacancyBO objCareerVacancyBO)
        {
            ResponseCareerVacancyBO objResponseBO = new ResponseCareerVacancyBO();
            try
            {
                // Reads the connection string from the application-level "Setting" hashtable, so
                // this only works inside a live ASP.NET request where HttpContext.Current is set;
                // otherwise the resulting exception is caught below.
                Hashtable hashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionString = (string)hashTable["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnectionString, true);
                DataSet ds = new DataSet();
                // Single name passed to ExecuteDataSet for the result table; the mapping below
                // reads only ds.Tables[0].
                string[] tablename = { "career Vacancy" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // The procedure receives the raw Action text, while the branches below compare it
                // lower-cased, so "Save" still selects the save branch here. A null Action throws
                // at the ToLower call and is caught.
                spParams.Add("@Action", DbType.String, objCareerVacancyBO.Action, ParameterDirection.Input);


                // Locals keep their defaults when the request list is empty, so an empty list
                // sends empty strings and zeros rather than skipping the call.
                string VacancyTitle = "";
                string vacancyDes = "";
                string post = "";
                string subject = "";
                string totalVacancy = "";
                string qualExp = "";
                string payScale = "";
                string elegibility = "";
                string age = "";
                string termCondition = "";
                string otherInfo = "";
                string lastDate = "";
                string attachment = "";
                string status = "";
                int BranchId = 0;
                int Vacancy_ID = 0;
                int createdBy = 0;
                // An Action that matches none of the four branches sends only @Action plus the two
                // output parameters.
                if (objCareerVacancyBO.Action.ToLower() == "save")
                {

                    // Each pass overwrites the locals, so with several items only the last item's
                    // values reach the procedure.
                    foreach (CareerVacancyList careerVacancy in objCareerVacancyBO.careerVacancyList)
                    {
                        Vacancy_ID = careerVacancy.Vacancy_ID;
                        BranchId = careerVacancy.BranchId;
                        VacancyTitle = careerVacancy.VacancyTitle;
                        vacancyDes = careerVacancy.VacancyDes;
                        post = careerVacancy.Post;
                        subject = careerVacancy.Subject;
                        totalVacancy = careerVacancy.TotalVacancy;
                        qualExp = careerVacancy.QualExp;
                        payScale = careerVacancy.PayScale;
                        elegibility = careerVacancy.Elegibility;
                        age = careerVacancy.Age;
                        termCondition = careerVacancy.TermCondition;
                        otherInfo = careerVacancy.OtherInfo;
                        lastDate = careerVacancy.LastDate;
                        attachment = careerVacancy.Attachment;
                        status = careerVacancy.Status;
                        createdBy = careerVacancy.CreatedBy;

                    }
                    // Save sends DBNull for @Vacancy_ID, so the procedure receives no id even if
                    // the request item carries one.
                    spParams.Add("@Vacancy_ID", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@VacancyTitle", DbType.String, VacancyTitle, ParameterDirection.Input);
                    spParams.Add("@VacancyDes", DbType.String, vacancyDes, ParameterDirection.Input);
                    spParams.Add("@Post", DbType.String, post, ParameterDirection.Input);
                    spParams.Add("@Subject", DbType.String, subject, ParameterDirection.Input);
                    spParams.Add("@TotalVacancy", DbType.String, totalVacancy, ParameterDirection.Input);
                    spParams.Add("@QualExp", DbType.String, qualExp, ParameterDirection.Input);
                    spParams.Add("@PayScale", DbType.String, payScale, ParameterDirection.Input);
                    spParams.Add("@Elegibility", DbType.String, elegibility, ParameterDirection.Input);
                    spParams.Add("@Age", DbType.String, age, ParameterDirection.Input);
                    spParams.Add("@TermCondition", DbType.String, termCondition, ParameterDirection.Input);
                    spParams.Add("@OtherInfo", DbType.String, otherInfo, ParameterDirection.Input);
                    // ParseExact requires exactly two-digit day, two-digit month and four-digit
                    // year separated by dashes. The value is then re-sent as year-month-day text.
                    // An empty or differently formatted LastDate throws FormatException, and the
                    // catch turns that into responseCode "0".
                    DateTime lastDate1 = DateTime.ParseExact(lastDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@LastDate", DbType.String, lastDate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParams.Add("@Attachment", DbType.String, attachment, ParameterDirection.Input);
                    spParams.Add("@Status", DbType.String, status, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);

                }
                else if (objCareerVacancyBO.Action.ToLower() == "update")
                {

                    // Same copy as in save, so again only the last list item is kept.
                    foreach (CareerVacancyList careerVacancy in objCareerVacancyBO.careerVacancyList)
                    {
                        Vacancy_ID = careerVacancy.Vacancy_ID;
                        BranchId = careerVacancy.BranchId;
                        VacancyTitle = careerVacancy.VacancyTitle;
                        vacancyDes = careerVacancy.VacancyDes;
                        post = careerVacancy.Post;
                        subject = careerVacancy.Subject;
                        totalVacancy = careerVacancy.TotalVacancy;
                        qualExp = careerVacancy.QualExp;
                        payScale = careerVacancy.PayScale;
                        elegibility = careerVacancy.Elegibility;
                        age = careerVacancy.Age;
                        termCondition = careerVacancy.TermCondition;
                        otherInfo = careerVacancy.OtherInfo;
                        lastDate = careerVacancy.LastDate;
                        attachment = careerVacancy.Attachment;
                        status = careerVacancy.Status;
                        createdBy = careerVacancy.CreatedBy;
                    }

                    // Update differs from save only here, sending the item's Vacancy_ID so the
                    // procedure can tell which row to change.
                    spParams.Add("@Vacancy_ID", DbType.Int32, Vacancy_ID, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@VacancyTitle", DbType.String, VacancyTitle, ParameterDirection.Input);
                    spParams.Add("@VacancyDes", DbType.String, vacancyDes, ParameterDirection.Input);
                    spParams.Add("@Post", DbType.String, post, ParameterDirection.Input);
                    spParams.Add("@Subject", DbType.String, subject, ParameterDirection.Input);
                    spParams.Add("@TotalVacancy", DbType.String, totalVacancy, ParameterDirection.Input);
                    spParams.Add("@QualExp", DbType.String, qualExp, ParameterDirection.Input);
                    spParams.Add("@PayScale", DbType.String, payScale, ParameterDirection.Input);
                    spParams.Add("@Elegibility", DbType.String, elegibility, ParameterDirection.Input);
                    spParams.Add("@Age", DbType.String, age, ParameterDirection.Input);
                    spParams.Add("@TermCondition", DbType.String, termCondition, ParameterDirection.Input);
                    spParams.Add("@OtherInfo", DbType.String, otherInfo, ParameterDirection.Input);
                    // Same dd-MM-yyyy to yyyy-MM-dd conversion and failure behaviour as in the
                    // save branch.
                    DateTime lastDate1 = DateTime.ParseExact(lastDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@LastDate", DbType.String, lastDate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParams.Add("@Attachment", DbType.String, attachment, ParameterDirection.Input);
                    spParams.Add("@Status", DbType.String, status, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);

                }
                else if (objCareerVacancyBO.Action.ToLower() == "get")
                {
                    // Get reads only BranchId from the request; with an empty list it sends 0.
                    foreach (CareerVacancyList careerVacancy in objCareerVacancyBO.careerVacancyList)
                    {
                        BranchId = careerVacancy.BranchId;
                    }

                    // All fields except BranchId go as DBNull, so the listing is driven by branch
                    // alone.
                    spParams.Add("@Vacancy_ID", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@VacancyTitle", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@VacancyDes", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Post", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Subject", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@TotalVacancy", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@QualExp", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@PayScale", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Elegibility", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Age", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@TermCondition", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@OtherInfo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@LastDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Attachment", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Status", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);


                }
                else if (objCareerVacancyBO.Action.ToLower() == "statuschange")
                {

                    // Status change takes only the id, branch and new status from the last item.
                    foreach (CareerVacancyList careerVacancy in objCareerVacancyBO.careerVacancyList)
                    {
                        Vacancy_ID = careerVacancy.Vacancy_ID;
                        BranchId = careerVacancy.BranchId;
                        status = careerVacancy.Status;
                    }
                    spParams.Add("@Vacancy_ID", DbType.Int32, Vacancy_ID, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@VacancyTitle", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@VacancyDes", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Post", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Subject", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@TotalVacancy", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@QualExp", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@PayScale", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Elegibility", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Age", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@TermCondition", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@OtherInfo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@LastDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Attachment", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    // Status is the only field besides the id and branch that is not DBNull in
                    // this branch.
                    spParams.Add("@Status", DbType.String, status, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters filled by the procedure; their values are read back right
                // after execution.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the same procedure for every Action and fills ds with whatever result set
                // it returns.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetCareerVacancy", ds, tablename, spParams);
                // Convert.ToString turns the returned output values into text; these are only
                // copied into the response when the first table has rows.
                string ResponseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));


                // The new list is assigned to the shared property before it is filled, so the
                // property sees the rows as they are added, and an empty list remains if mapping
                // fails partway.
                List<CareerVacancyList> vacancyRows = new List<CareerVacancyList>();
                objCareerVacancyList = vacancyRows;

                if (ds != null)
                {
                    // If the procedure returns no table at all, Tables[0] throws and the catch
                    // reports the error message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Convert.ToString turns DBNull into an empty string, but Convert.ToInt32
                        // on a DBNull id, branch or creator column throws, which discards the
                        // whole response as an error.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            vacancyRows.Add(new CareerVacancyList
                            {
                                Vacancy_ID = Convert.ToInt32(dr["Vacancy_ID"]),
                                BranchId = Convert.ToInt32(dr["BranchID"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                VacancyTitle = Convert.ToString(dr["VacancyTitle"]),
                                VacancyDes = Convert.ToString(dr["VacancyDes"]),
                                Post = Convert.ToString(dr["Post"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                TotalVacancy = Convert.ToString(dr["TotalVacancy"]),
                                QualExp = Convert.ToString(dr["QualExp"]),
                                PayScale = Convert.ToString(dr["PayScale"]),
                                Elegibility = Convert.ToString(dr["Elegibility"]),
                                Age = Convert.ToString(dr["Age"]),
                                TermCondition = Convert.ToString(dr["TermCondition"]),
                                OtherInfo = Convert.ToString(dr["OtherInfo"]),
                                LastDate = Convert.ToString(dr["LastDate"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                Status = Convert.ToString(dr["Status"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }

                        // The rows are wrapped in a one-element list of CareerVacancyBO, because
                        // responseObject carries that shape rather than the rows directly.
                        List<CareerVacancyBO> ObjCareerVacancyBO = new List<CareerVacancyBO>();
                        ObjCareerVacancyBO.Add(new CareerVacancyBO
                        {
                            careerVacancyList = vacancyRows
                        });

                        // Only in this path do the procedure's own code and message reach the
                        // caller.
                        objResponseBO.responseCode = ResponseCode;
                        objResponseBO.responseMessage = ResponseMessage;
                        // RecordCount is the number of rows mapped above; the same count is read
                        // from the table.
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = ObjCareerVacancyBO;

                    }
                    else
                    {
                        // A call that returns an empty table, such as a save that returns no rows,
                        // reports this message and code "0" regardless of what @Rcode and
                        // @Rmessage held.
                        objResponseBO.responseMessage = "Record not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Code "0" is also used for the empty-result case, so callers cannot tell failure
                // from no rows by the code alone; only the message differs.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            // The response object is always returned; fields not set by the path taken keep their
            // defaults.
            return objResponseBO;
        }
    }
}
