using System;
using System.Configuration;

namespace dal
{
    /// <summary>The database engine a command runs on. The callers cast 3 to SqlServer.</summary>
    public enum RdbmsType
    {
        SqlServer = 3,
        MySql = 4,
        PostgreSQL = 5
    }

    public static class DALStrings
    {
        /// <summary>The engine named by the appSettings key "RdbmsType"; SqlServer when none is set.</summary>
        public static RdbmsType RDBMSType
        {
            get
            {
                string value = ConfigurationManager.AppSettings["RdbmsType"];
                RdbmsType type;
                return !string.IsNullOrEmpty(value) && Enum.TryParse(value, true, out type) ? type : RdbmsType.SqlServer;
            }
        }
    }
}
