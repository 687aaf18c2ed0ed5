/*
 * Saves a batch of recipes. Each requested recipe becomes a row of mess id and recipe name in an
 * in-memory table, which goes to the Mess.AddRecipe procedure as a structured parameter. The
 * branch, active flag, creator and caller IP address are sent alongside it. The procedure's output
 * code then decides the reply. "1" returns its code and message unchanged; "2627" yields an
 * already-exists message and every other code a not-saved message, both with code "0". Any
 * exception is caught and turned into code "0" with its message.
 */
using BusinessLayer.Mess.BO;
using BusinessLayer.CommonClass;
using System;
using System.Data;
using System.Web;
using dal;
using System.Collections.Generic;

namespace BusinessLayer.Mess.API
{
    public class SaveRecipeMaster
    {
        /// <summary>
        /// Created lazily on the first read of _getInstance and reused by all later callers.
        /// </summary>
        private static SaveRecipeMaster saveRecipeMaster;
        public static SaveRecipeMaster _getInstance
        {
            get
            {
                if (saveRecipeMaster == null)
                {
                    saveRecipeMaster = new SaveRecipeMaster();
                }
                return saveRecipeMaster;
            }
        }

        public List<SaveRecipeMasterBO> objSaveRecipeMasterBOList
        {
            get; set;
        }

        /// <summary>
        /// Add Recipes
        /// </summary>
        /// <param name="objSaveRecipeMasterBO"></param>
        /// <returns>ResponseSaveRecipeMasterBO</returns>
        public ResponseSaveRecipeMasterBO AddMessRecipeMaster(SaveRecipeMasterBO objSaveRecipeMasterBO)
        {

            DataSet _data = new DataSet();
            // Columns without a declared type are string columns, so the mess id is held as text.
            // The procedure receives the rows by position, so MessId must remain first and
            // RecipeName second.
            DataTable _Recipe = new DataTable();
            _Recipe.Columns.Add("MessId");
            _Recipe.Columns.Add("RecipeName");

            ResponseSaveRecipeMasterBO objResponseSaveRecipeMasterBO = new ResponseSaveRecipeMasterBO();
            try
            {
                CommandExecutor cmdManger = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] _tables = { "Recipe List" };
                SpParameters _pramaters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                _pramaters.Add("@Action", DbType.String, objSaveRecipeMasterBO.Action, ParameterDirection.Input);

                // Only a "save" action, in any letter case, builds and sends the recipe table with
                // its companion values. A null Recipe_List throws inside the loop and the catch
                // answers.
                if (objSaveRecipeMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objSaveRecipeMasterBO.Recipe_List)
                    {
                        _Recipe.Rows.Add(item.MessId, item.RecipeName);
                    }
                    _pramaters.AddSQL("@List", SqlDbType.Structured, _Recipe, ParameterDirection.Input);
                    _pramaters.Add("@BranchId", DbType.Int32, objSaveRecipeMasterBO.BranchId, ParameterDirection.Input);

                    // Case-insensitive match on "active" sends 1; any other text, including
                    // "inactive", sends 0, and a null value throws into the catch.
                    if (objSaveRecipeMasterBO.IsActive.ToLower() == "active")
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                    _pramaters.Add("@CreatedBy", DbType.Int32, objSaveRecipeMasterBO.CreatedBy, ParameterDirection.Input);
                    _pramaters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                _pramaters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pramaters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManger.ExecuteDataSet(CommandType.StoredProcedure, "Mess." + "AddRecipe", _data, _tables, _pramaters);

                var responseCode = Convert.ToString(_pramaters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(_pramaters.GetOutputParamValue("@Rmessage"));
                // A non-"1" code loses the procedure's message, which is replaced by one of two
                // fixed texts.
                if (responseCode == "1")
                {
                    objResponseSaveRecipeMasterBO.responseCode = responseCode;
                    objResponseSaveRecipeMasterBO.responseMessage = responseMessage;
                }
                else if (responseCode == "2627")
                {
                    objResponseSaveRecipeMasterBO.responseMessage = "Record already exist in the database";
                    objResponseSaveRecipeMasterBO.responseCode = "0";
                }
                else
                {
                    objResponseSaveRecipeMasterBO.responseMessage = "Record not save in database";
                    objResponseSaveRecipeMasterBO.RecordCount = 0;
                    objResponseSaveRecipeMasterBO.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                objResponseSaveRecipeMasterBO.responseCode = "0";
                objResponseSaveRecipeMasterBO.responseMessage = Ex.Message;
                objResponseSaveRecipeMasterBO.RecordCount = 0;

            }
            return objResponseSaveRecipeMasterBO;
        }

    }
}
