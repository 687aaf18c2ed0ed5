/*
 * Two methods of the partial MultipleTypeFile class look up uploaded file records by calling a SQL
 * Server stored procedure and turning its first result table into a response object. Each method
 * picks a set of procedure parameters from the request's ActionResult text. It runs the procedure
 * through CommandExecutor, using a connection string taken from ASP.NET application state, and
 * then reads the output code and message. When the code is "1" and rows came back, every row
 * becomes a FileGroupList entry stored both in the class member fileGrupList and in the response.
 * Any exception, including bad date text or a null ActionResult, yields response code "0" with the
 * exception message.
 */
using System;
using System.Collections.Generic;
using BusinessLayer.RALVINEX.BO;
using dal;
using System.Data;
using System.Collections;
using System.Web;
using System.Globalization;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// Builds the parameter set for the first procedure from objMTF, executes it and returns
        /// the response. The ActionResult branches differ in which of class, section, category,
        /// subject and creator are sent or sent as database NULL, and in whether an empty FromDate
        /// is allowed.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroup2SubjectWise(MultiTypeFileBO objMTF)
        {
            // Created before the try so the catch block can fill and return the same object.
            ResponseMultiTypeFileBO objRes = new ResponseMultiTypeFileBO();

            // Everything that can fail, from the settings lookup to row conversion, runs inside
            // this try, so the method reports failure through the response instead of throwing to
            // its caller.
            try
            {
                // Receives the procedure's result tables; only the first table is read below.
                DataSet objDs = new DataSet();
                Hashtable hasComplaint = new Hashtable();
                // Reads the connection string from the Hashtable stored under
                // Application["Setting"]. This needs an active ASP.NET request, because
                // HttpContext.Current is null outside one; the resulting NullReferenceException
                // lands in the catch with code 0.
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Name given to the result table; rows are later read by position through
                // Tables[0], not by this name.
                string[] arTable = { "Student Master" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // @Action carries ActionResult with the caller's own casing, while the branches
                // below compare a lowercased copy. A null ActionResult throws on ToLower, and the
                // call then returns code 0.
                param.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);
                // Date-range query by branch and creator: class, section and category go as NULL,
                // no @SubjectId is added, and @CreateBy carries CreatedBy.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // An empty FromDate sends both dates as NULL whatever ToDate holds. Only the
                    // empty string counts here: a null FromDate fails this comparison, and
                    // ParseExact then throws.
                    if (objMTF.FromDate == "")
                    {
                        param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // Dates arrive as day-month-year text and are re-emitted as year-month-day
                        // strings, passed as DbType.String rather than as dates. ParseExact with
                        // the invariant culture accepts only the exact dd-MM-yyyy shape, so a
                        // missing or differently formatted ToDate throws FormatException here.
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Only betweendate, byuser and subject send the creator in this method; the
                    // other branches pass NULL.
                    param.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    // Branch filter: adds the category code but keeps class and section NULL and
                    // sends no subject.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    // Class filter: the same as branch plus ClassId; section stays NULL.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    // Section filter is the first branch here to send @SubjectId, passed as a
                    // string. All identifiers are set and the creator is NULL.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "byuser")
                {
                    // byuser matches section except that @CreateBy carries CreatedBy instead of
                    // NULL.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "subject")
                {
                    // subject is the only branch in this method with no empty-date check. An empty
                    // FromDate throws FormatException in ParseExact, so callers must supply both
                    // dates for this action.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                    param.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Any other ActionResult, including an unrecognised one, takes this fallback:
                    // every identifier and the subject are sent and the creator is NULL. The
                    // procedure still receives the original text through @Action.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // Same dd-MM-yyyy to yyyy-MM-dd conversion; this fallback keeps the
                        // empty-date check that subject lacks.
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // Output parameters follow the inputs; their starting values 0 and empty string
                // are read back after execution.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills objDs from the procedure; the output values are read only after this call
                // returns.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[proc_GetUploadedFileDetails2Working6june2023]", objDs, arTable, param);
                // Convert.ToString turns the Int16 code into text such as "1". A DBNull output
                // becomes an empty string, which fails the success test below.
                string rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // The procedure's code and message are copied before the row check, so a code
                // other than 1, or an empty result, still reaches the caller with its message.
                objRes.responseCode = rcode;
                objRes.responseMessage = rmessage;
                // Rows are mapped only when the code is exactly "1" and the first table has rows.
                // If the data set holds no table, Tables[0] throws and the catch reports code 0.
                // With code 1 and zero rows, RecordCount and responseObject keep the values the
                // new response object started with.
                if (rcode == "1" && objDs != null && objDs.Tables[0].Rows.Count > 0)
                {
                    // fileGrupList is a class member, not a local, so each successful call
                    // replaces the list the instance holds with this call's rows.
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in objDs.Tables[0].Rows)
                    {
                        // Each column is read by name, and a missing column throws, ending the
                        // whole call with code 0. Convert.ToString maps DBNull to an empty string,
                        // but Convert.ToInt32 on a DBNull fileId throws InvalidCastException,
                        // which discards all rows mapped so far.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileCount=Convert.ToString(dr["FileCount"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath=Convert.ToString(dr["FilePath"]),
                            FileTitle=Convert.ToString(dr["FileTitle"]),
                            FileDescription=Convert.ToString(dr["FileDescription"]),
                            UploadDate=Convert.ToString(dr["uploadDate"]),
                            ClassName=Convert.ToString(dr["ClassName"]),
                            SectionName=Convert.ToString(dr["SectionName"]),
                            FileId=Convert.ToInt32(dr["fileId"]),
                            SenderName=Convert.ToString(dr["SenderName"]),
                            StudentNotReply=Convert.ToString(dr["StudentNotReply"]),
                            StudentReply=Convert.ToString(dr["StudentReply"]),
                            MagazinePath=Convert.ToString(dr["MagazinePath"]),
                            SubjectName=Convert.ToString(dr["SubjectName"])
                        });
                    }
                    // All rows are wrapped in a single MultiTypeFileBO, so on success
                    // responseObject holds one element. For five rows, RecordCount is 5 and that
                    // one wrapper's filegrouplist holds five entries.
                    var teacherlist = new List<MultiTypeFileBO>();
                    teacherlist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList
                    });
                    objRes.RecordCount = objDs.Tables[0].Rows.Count;
                    objRes.responseObject = teacherlist;
                }

            }
            catch (Exception ex)
            {
                // Overwrites the procedure's code and message if they were already copied, so a
                // failure during row mapping still reports 0. responseObject is not reset here,
                // but it is assigned only after mapping finishes.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }

            return objRes;
        }

        public ResponseMultiTypeFileBO GetFileinGroupAssignmentSubjectWise(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objRes = new ResponseMultiTypeFileBO();

            try
            {
                DataSet objDs = new DataSet();
                Hashtable hasComplaint = new Hashtable();
                // Same application-state connection string lookup as in the subject-wise method
                // above, with the same need for an active request.
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arTable = { "Student Master" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);
                // betweendate sends the category as the literal 0 rather than NULL, adds the
                // subject, and always parses both dates, because none of this method's named
                // branches has an empty-date fallback.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, 0, ParameterDirection.Input);
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                    {
                        // The bare braces only scope fromdate and todate; the block runs
                        // unconditionally. An empty or null FromDate or ToDate throws in
                        // ParseExact, and the call returns code 0.
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                }
                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    // branch and branchwithsubject add identical parameters, so the procedure can
                    // tell them apart only through @Action.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "branchwithsubject")
                {
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    // class and classwithsubject likewise differ only in @Action; section stays
                    // NULL in both.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "classwithsubject")
                {
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    // section sends every identifier; sectionWithSubject below sends the same set.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult== "sectionWithSubject")
                {
                    // The test for this branch compares ActionResult without lowercasing, so only
                    // the exact text sectionWithSubject reaches it. A lowercase sectionwithsubject
                    // fails both this test and the section test and falls to the fallback, which
                    // sends NULL class, section and dates.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    {
                        var fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        var todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        param.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else
                {
                    // Fallback for any other action: class and section are NULL, category is 0,
                    // and both dates are NULL without reading FromDate or ToDate. The subject is
                    // sent as given.
                    param.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryCode", DbType.Int32, 0, ParameterDirection.Input);
                    param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }

                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs RALVINEX.proc_GetUploadedFileDetails; output reading and success handling
                // mirror the first method.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetUploadedFileDetails", objDs, arTable, param);
                string rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                objRes.responseCode = rcode;
                objRes.responseMessage = rmessage;
                // Same success test as the first method: code "1" and at least one row in the
                // first table.
                if (rcode == "1" && objDs != null && objDs.Tables[0].Rows.Count > 0)
                {
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in objDs.Tables[0].Rows)
                    {
                        // This mapping reads FileId and SentBy. A DBNull FileId throws
                        // InvalidCastException in Convert.ToInt32, which the catch turns into code
                        // 0.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileCount = Convert.ToString(dr["FileCount"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            FileId = Convert.ToInt32(dr["FileId"]),
                            SentBy = Convert.ToString(dr["SentBy"]),
                            ClassName = Convert.ToString(dr["ClassName"])
                        });
                    }
                    // A single wrapper again, so callers of either method read the rows from the
                    // one element's filegrouplist.
                    var teacherlist = new List<MultiTypeFileBO>();
                    teacherlist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList
                    });
                    objRes.RecordCount = objDs.Tables[0].Rows.Count;
                    objRes.responseObject = teacherlist;
                }

            }
            catch (Exception ex)
            {
                // Same failure shape as the first method: code 0, the exception text and a record
                // count of 0.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }

            return objRes;
        }

    }
}
