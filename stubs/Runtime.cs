// Stand-in for the runtime framework and the identification service's contract, on SQLite.
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace VALRELIO.Runtime.Common.Logging
{
    public enum LogLevel { Info }

    public interface IGTPLog
    {
        long BeginWriteTraceLog(LogLevel level, string message);
        void EndWriteTraceLog(long start, LogLevel level, string message);
    }

    public class VALRELIOLogManager : IGTPLog
    {
        public static IGTPLog GetLogger<T>() { return new VALRELIOLogManager(); }

        public long BeginWriteTraceLog(LogLevel level, string message)
        {
            Console.Error.WriteLine(level + " " + message);
            return Stopwatch.GetTimestamp();
        }

        public void EndWriteTraceLog(long start, LogLevel level, string message)
        {
            Console.Error.WriteLine(level + " " + message + " (" + Stopwatch.GetElapsedTime(start).TotalMilliseconds + " ms)");
        }
    }
}

namespace VALRELIO.Runtime.Biz.Service
{
    public static class ServiceFactory
    {
        public static T GetService<T>()
        {
            return (T)Activator.CreateInstance(typeof(T).Assembly.GetTypes().First(t => t.IsClass && typeof(T).IsAssignableFrom(t)));
        }
    }
}

namespace VALRELIO.Runtime.DataService
{
    public static class GSqlDataAccessFactory
    {
        public static GSqlDataAccess GetDataAccess(string name) { return new GSqlDataAccess(name); }
    }

    public class GSqlDataAccess : SqliteConnection
    {
        public GSqlDataAccess(string name) : base("Data Source=" + name + ".db") { Open(); }

        public DataSet SelectDataSet(string sql, params object[] values)
        {
            SqliteCommand cmd = CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            DataSet ds = new DataSet();
            ds.Tables.Add().Load(cmd.ExecuteReader());
            return ds;
        }
    }

    public static class ObjectExtensions
    {
        public static long ToLong(this object value) { return Convert.ToInt64(value); }
    }
}

namespace VALRELIO.Services.Identification.Context
{
    public interface IOrgContextLoader
    {
        OrgContext LoadUserOrgContext(string userCode);
        bool NeedUpdate(long userID, DateTime lastUpdateUtcTime);
        long GetUserIdByUserCode(string userCode);
    }

    public class OrgContext
    {
        public long UserID;
        public string UserName, DeptId, DeptName, DeptFullName;
        public DataTable OrgInfo;
    }
}
