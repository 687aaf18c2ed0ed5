using System;
using System.Collections.Generic;
using System.Data;

namespace dal
{
    /// <summary>The parameters of one stored procedure call; output values are read back after it runs.</summary>
    public class SpParameters
    {
        internal class Parameter
        {
            public string Name;
            public DbType? DbType;
            public SqlDbType? SqlDbType;
            public object Value;
            public ParameterDirection Direction;
        }

        internal readonly List<Parameter> Items = new List<Parameter>();

        /// <summary>The engine a call runs on comes from the RdbmsType setting (CommandExecutor), not from this argument.</summary>
        public SpParameters(RdbmsType rdbmsType)
        {
        }

        public void Add(string paramName, DbType dbType, object paramValue, ParameterDirection direction = ParameterDirection.Input)
        {
            Items.Add(new Parameter { Name = paramName, DbType = dbType, Value = paramValue ?? DBNull.Value, Direction = direction });
        }

        /// <summary>A parameter typed for SQL Server, such as a table-valued parameter (SqlDbType.Structured with a DataTable).</summary>
        public void AddSQL(string name, SqlDbType sqlDbType, object value, ParameterDirection direction = ParameterDirection.Input)
        {
            Items.Add(new Parameter { Name = name, SqlDbType = sqlDbType, Value = value ?? DBNull.Value, Direction = direction });
        }

        /// <summary>The value of the named parameter after the call, output or input, found without regard to case or a leading @.</summary>
        public object GetOutputParamValue(string name)
        {
            Parameter p = Find(name);
            return p == null ? null : p.Value;
        }

        internal Parameter Find(string name)
        {
            string key = Bare(name);
            return Items.Find(p => string.Equals(Bare(p.Name), key, StringComparison.OrdinalIgnoreCase));
        }

        internal static string Bare(string name)
        {
            return (name ?? "").Trim().TrimStart('@', '?');
        }
    }
}
