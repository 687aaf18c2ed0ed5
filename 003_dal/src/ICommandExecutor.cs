/*
 * Two interfaces in separate namespaces declare the same ExecuteDataSet signature. CommandExecutor
 * satisfies both with one public method.
 */
using System.Data;

namespace dal
{
    public interface ICommandExecutor
    {
        int ExecuteDataSet(CommandType commandType, string commandText, DataSet ds, string[] tableNames, SpParameters parameters);
    }
}

namespace dal.TransactionManager
{
    public interface IDataHelper
    {
        int ExecuteDataSet(CommandType commandType, string commandText, DataSet ds, string[] tableNames, SpParameters parameters);
    }
}
