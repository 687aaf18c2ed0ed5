using System;
using System.Configuration;

namespace dal
{
    /// <summary>The database engine a command runs on.</summary>
    public enum RdbmsType
    {
        SqlServer = 3,
        MySql = 4,
        PostgreSQL = 5
    }

    public static class DALStrings
    {
        /// <summary>The engine named by the appSettings key "RdbmsType", read once; SqlServer when none is set.</summary>
        public static readonly RdbmsType RDBMSType = Read(ConfigurationManager.AppSettings["RdbmsType"]);

        private static RdbmsType Read(string value)
        {
            RdbmsType type;
            return !string.IsNullOrEmpty(value) && Enum.TryParse(value, true, out type) ? type : RdbmsType.SqlServer;
        }
    }
}
