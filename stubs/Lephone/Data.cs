// Stand-in for the Lephone (DbEntry) ORM: conditions, order and the SQLite driver
// behind Context.GetDriver().Query(columns, table, tail).
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lephone.Data.Driver;

namespace Lephone.Data
{
    /// <summary>A piece of SQL after the table name, with its parameter.</summary>
    public abstract class Clause
    {
        internal string Sql;
        internal object Value;
    }

    public class Condition : Clause
    {
    }

    public static class Where
    {
        public static Condition Eq(string column, object value)
        {
            return new Condition { Sql = " where \"" + column + "\" = @w", Value = value };
        }
    }

    public class Order : Clause
    {
        public static Order By(string column)
        {
            return new Order { Sql = " order by \"" + column + "\"" };
        }

        public Order Desc
        {
            get { return new Order { Sql = Sql + " desc" }; }
        }
    }

    public interface IDbContext
    {
        IDbDriver GetDriver();
    }

    internal class SqliteDriver : IDbContext, IDbDriver
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        public SqliteDriver(ConnectionStringSettings settings)
        {
            connectionString = settings.ConnectionString;
            factory = DbProviderFactories.GetFactory(settings.ProviderName);
        }

        public IDbDriver GetDriver()
        {
            return this;
        }

        public DataSet Query(string columns, string table, string tail)
        {
            var dataSet = new DataSet();
            using (var connection = Open())
            using (var adapter = factory.CreateDataAdapter())
            {
                adapter.SelectCommand = Command(connection, "select " + columns + " from \"" + table + "\"" + tail);
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        internal DbConnection Open()
        {
            var connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        internal DbCommand Command(DbConnection connection, string sql, params Clause[] clauses)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql + string.Concat(clauses.Select(c => c.Sql));
            foreach (var clause in clauses.Where(c => c.Value != null))
            {
                AddParameter(command, "@w", clause.Value);
            }
            return command;
        }

        internal void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? System.DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}

namespace Lephone.Data.Driver
{
    public interface IDbDriver
    {
        DataSet Query(string columns, string table, string tail);
    }
}
