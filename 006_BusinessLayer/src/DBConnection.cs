/*
 * Runs one SQL command per call on a new SqlConnection and returns a DataTable, a DataSet or an
 * integer. The CommandType argument chooses whether the text is raw SQL or a stored procedure
 * name. The connection string comes from the "ConnectionString" appSetting, the "dbConnection"
 * appSetting, or a string the caller passes in. Methods that return a DataSet rename its tables in
 * order from a caller array. Methods that report results after execution read fixed output
 * parameters such as @rCode and @rmessage, or copy every Output and InputOutput parameter into a
 * Hashtable. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Security.Policy;
using System.Web;
namespace BusinessLayer
{
    public class DBConnection
    {
        /// <summary>
        /// The only instance method. Query runs as raw SQL text (the default CommandType) with no
        /// parameters. Fill opens the closed connection itself and closes it again, so this method
        /// never opens it. Only the first result set is loaded.
        /// </summary>
        public DataTable GetDataTable(string Query)
        {
            DataTable dt = null; // Initialize dt to null
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];
                using (SqlCommand cmd = new SqlCommand())
                {
                    string sqlQuery = Query;
                    cmd.CommandText = sqlQuery;
                    cmd.Connection = conn;
                    SqlDataAdapter sda = new SqlDataAdapter();
                    sda.SelectCommand = cmd;
                    dt = new DataTable(); // Initialize dt before filling it
                    sda.Fill(dt);
                }
                return dt;
            }
        }
        /// <summary>
        /// Fill into a DataTable loads only the first result set; any further result sets the
        /// command returns are skipped.
        /// </summary>
        public static DataTable ExecuteSelectCommand(string CommandName, CommandType cmdType)
        {
            DataTable table = null;
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    try
                    {
                        // The connection is always new here, so it is always opened. Because Fill
                        // finds it already open, Fill leaves it open and the finally block closes
                        // it.
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }


                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {
                            table = new DataTable();
                            sqlDa.Fill(table);
                        }
                        return table;
                    }
                    catch { throw; }
                    finally
                    {
                        // The using blocks close and dispose the connection again on exit; the
                        // second call has no further effect.
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Fill into a DataSet adds one table per result set, with the default names Table, Table1,
        /// Table2 and so on, because no names are applied here.
        /// </summary>
        public static DataSet ExecuteMultipleSelectCommand(string CommandName, CommandType cmdType)
        {
            DataSet dataset = null;
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {
                            dataset = new DataSet();
                            sqlDa.Fill(dataset);
                        }
                        return dataset;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
        }
        public static DataSet ExecuteSelectCommandDataSetWithConnection(string CommandName, CommandType cmdType, string[] TableName, SqlParameter[] param, out int rcode, out string rmessage, string Connection)
        {
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(Connection))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;

                    // AddRange attaches these SqlParameter objects to this command. A parameter
                    // already held by another command's collection makes AddRange throw, so each
                    // call needs its own parameter objects.
                    cmd.Parameters.AddRange(param);

                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();

                            sqlDa.Fill(ds);
                            // Output values are read only after Fill, because Fill has by then
                            // consumed every result set and closed the reader. @rCode must hold a
                            // number: a DBNull value makes Convert.ToInt32 throw.
                            rcode = Convert.ToInt32(cmd.Parameters["@rCode"].Value);
                            rmessage = Convert.ToString(cmd.Parameters["@rmessage"].Value);

                            // TableName must have at least as many entries as there are result
                            // sets. With 3 result sets and 2 names, the third assignment throws.
                            // Extra names are ignored.
                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }
                        }
                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
        }
        public static DataSet ExecuteSelectCommandDataSetWithOutParameter(string CommandName, CommandType cmdType, string[] TableName, SqlParameter[] param, out System.Collections.Hashtable SettingInfo, string Connection)
        {
            DataSet ds = null;
            SettingInfo = new System.Collections.Hashtable();
            using (SqlConnection connection = new SqlConnection(Connection))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;

                    cmd.Parameters.AddRange(param);

                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();

                            sqlDa.Fill(ds);

                            foreach (SqlParameter sp in param)
                            {
                                // Comparing the enum's name with "Output" picks out
                                // ParameterDirection.Output. ReturnValue and Input parameters are
                                // never copied.
                                if (Convert.ToString(sp.Direction) == "Output" || sp.Direction == ParameterDirection.InputOutput)
                                {
                                    // cmd.Parameters holds the same instances that AddRange took
                                    // from param, so this reads each parameter's value after
                                    // execution.
                                    SettingInfo[sp.ParameterName] = cmd.Parameters[sp.ParameterName].Value;
                                }
                            }

                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }
                        }
                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
        }
        public static DataSet ExecuteSelectCommandDataSetWithConnectionMoreOut(string CommandName, CommandType cmdType, string[] TableName, SqlParameter[] param, out int rcode, out string rmessage, out string SPTeamMemberEmpID, out string SPTeamMemberID, string Connection)
        {
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(Connection))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;

                    cmd.Parameters.AddRange(param);

                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();

                            sqlDa.Fill(ds);
                            rcode = Convert.ToInt32(cmd.Parameters["@rCode"].Value);
                            rmessage = Convert.ToString(cmd.Parameters["@rmessage"].Value);
                            // These two values are returned as strings whatever their SQL type.
                            SPTeamMemberEmpID = Convert.ToString(cmd.Parameters["@SPTeamMemberEmpID"].Value);
                            SPTeamMemberID = Convert.ToString(cmd.Parameters["@SPTeamMemberID"].Value);

                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }
                        }
                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
        }
        public static DataSet ExecuteSelectCommandDataSetWithValue(string CommandName, CommandType cmdType, string[] TableName, SqlParameter[] param, out int rcode, out string rmessage)
        {
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;

                    cmd.Parameters.AddRange(param);

                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();

                            sqlDa.Fill(ds);
                            rcode = Convert.ToInt32(cmd.Parameters["@rCode"].Value);
                            rmessage = Convert.ToString(cmd.Parameters["@rmessage"].Value);

                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }

                        }


                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();

                    }
                }
            }
        }
        /// <summary>
        /// No parameters and no output values. Result sets come back named from TableName in order,
        /// so the array must be at least as long as the number of result sets.
        /// </summary>
        public static DataSet ExecuteSelectCommandDataSet(string CommandName, CommandType cmdType, string[] TableName)
        {
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();
                            sqlDa.Fill(ds);

                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }

                        }

                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();

                    }
                }
            }
        }
        public static DataSet ExecuteSelectCommandDataSetClayERP(string CommandName, CommandType cmdType, string[] TableName, SqlParameter[] param)
        {
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.AddRange(param);
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();
                            sqlDa.Fill(ds);

                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }

                        }

                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();

                    }
                }
            }
        }
        /// <summary>
        /// Execute the Paramerized Select Command
        /// </summary>
        /// <param name="CommandName"></param>
        /// <param name="cmdType"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static DataTable ExecuteParamerizedSelectCommand(string CommandName, CommandType cmdType, SqlParameter[] param)
        {
            // dt is created before the try so that it can be returned after the using blocks end.
            // Only the first result set is loaded into it.
            DataTable dt = new DataTable();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.AddRange(param);
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter adap = new SqlDataAdapter(cmd))
                        {
                            adap.Fill(dt);
                        }
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery. That count is -1 for statements
        /// other than INSERT, UPDATE and DELETE, and when the command turns row counts off. The
        /// connection is managed by the finally block instead of using blocks.
        /// </summary>
        public static int ExecuteNonQuery(string CommandName, CommandType cmdType)
        {
            int Result = 0;
            SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandType = cmdType;
            cmd.CommandText = CommandName;
            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }
                Result = cmd.ExecuteNonQuery();

            }
            catch (SqlException se)
            {
                // Only error number 1062 is replaced, by a plain Exception with a fixed message.
                // Every other SqlException is rethrown.
                if (se.Number == 1062)
                    throw new Exception("Duplicate record found.");
                else
                    throw se;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                connection.Close();
                connection.Dispose();

            }
            return Result;
        }
        /// <summary>
        /// Same steps and results as ExecuteSelectCommandDataSetWithOutParameter. It runs on the
        /// caller's connection string, returns the renamed tables, and fills SettingInfo with every
        /// Output and InputOutput value keyed by parameter name.
        /// </summary>
        public static DataSet ExecuteSelectCommandWithDataSet(string CommandName, CommandType cmdType, string[] TableName, SqlParameter[] param, out System.Collections.Hashtable SettingInfo, string Connection)
        {
            DataSet ds = null;
            SettingInfo = new System.Collections.Hashtable();
            using (SqlConnection connection = new SqlConnection(Connection))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;

                    cmd.Parameters.AddRange(param);

                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                        {

                            ds = new DataSet();

                            sqlDa.Fill(ds);

                            foreach (SqlParameter sp in param)
                            {
                                if (Convert.ToString(sp.Direction) == "Output" || sp.Direction == ParameterDirection.InputOutput)
                                {
                                    SettingInfo[sp.ParameterName] = cmd.Parameters[sp.ParameterName].Value;
                                }
                            }

                            int i = 0;
                            for (i = 0; i < ds.Tables.Count; i++)
                            {
                                ds.Tables[i].TableName = TableName[i];
                            }
                        }
                        return ds;
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Runs a non-query on the caller's connection string and returns the affected-row count.
        /// Afterwards it copies every Output and InputOutput parameter value into SettingInfo under
        /// the parameter's name. Input parameters and return values are left out.
        /// </summary>
        public static int SaveData(string CommandName, CommandType cmdType, SqlParameter[] pars, out System.Collections.Hashtable SettingInfo, string Connection)
        {
            int Result = 0;
            SettingInfo = new System.Collections.Hashtable();
            using (SqlConnection connection = new SqlConnection(Connection))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;

                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(pars);
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        Result = cmd.ExecuteNonQuery();
                        foreach (SqlParameter sp in pars)
                        {
                            if (Convert.ToString(sp.Direction) == "Output" || sp.Direction == ParameterDirection.InputOutput)
                            {
                                SettingInfo[sp.ParameterName] = cmd.Parameters[sp.ParameterName].Value;
                            }
                        }

                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
            return Result;
        }
        public static int ExecuteNonQuery(string CommandName, CommandType cmdType, SqlParameter[] pars, out int rcode, out string rmessage)
        {
            System.Collections.Hashtable Outpars;
            return ExecuteNonQuery(CommandName, cmdType, pars, out Outpars, out rcode, out rmessage);
        }
        public static int ExecuteNonQuery(string CommandName, CommandType cmdType, SqlParameter[] pars, out System.Collections.Hashtable Outpars, out int rcode, out string rmessage)
        {
            int Result = 0;
            Outpars = new System.Collections.Hashtable();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddRange(pars);
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        Result = cmd.ExecuteNonQuery();
                        Result = Convert.ToInt32(cmd.Parameters["@rCode"].Value);
                        rcode = Convert.ToInt32(cmd.Parameters["@rCode"].Value);
                        rmessage = Convert.ToString(cmd.Parameters["@rmessage"].Value);
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Forwards to the overload below and drops its Hashtable.
        /// </summary>
        public static int ExecuteNonQueryDatabase(string CommandName, CommandType cmdType, SqlParameter[] pars)
        {
            System.Collections.Hashtable Outpars;
            return ExecuteNonQueryDatabase(CommandName, cmdType, pars, out Outpars);
        }
        public static int ExecuteNonQueryDatabase(string CommandName, CommandType cmdType, SqlParameter[] pars, out System.Collections.Hashtable Outpars)
        {
            int Result = 0;
            Outpars = new System.Collections.Hashtable();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["dbConnection"]))
            {
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddRange(pars);
                    try
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        Result = cmd.ExecuteNonQuery();
                        Result = Convert.ToInt32(cmd.Parameters["@rCode"].Value);
                    }
                    catch { throw; }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }
            }
            return Result;
        }
    }
}
