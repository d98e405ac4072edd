// Stand-in for the Lephone (DbEntry) ORM: the attributes, the Date type and the
// DbObjectModel<T> base that the models use, doing real SQL on the SQLite file
// named by the connection string of the model's [DbContext] ("Default" without one).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using Castle.DynamicProxy;

namespace Lephone.Data.Definition
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DbContextAttribute : Attribute
    {
        public readonly string Name;

        public DbContextAttribute(string name)
        {
            Name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AllowNullAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class LengthAttribute : Attribute
    {
        public LengthAttribute(int max)
        {
        }
    }

    /// <summary>A date without time, stored as yyyy-MM-dd.</summary>
    public struct Date
    {
        public readonly DateTime Value;

        public Date(DateTime value)
        {
            Value = value.Date;
        }

        public override string ToString()
        {
            return Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }

    public abstract class DbObjectModel<T> where T : DbObjectModel<T>
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public long Id { get; set; }

        public static T New
        {
            get { return (T)Generator.CreateClassProxy(typeof(T), new PropertyInterceptor()); }
        }

        public static string TableName
        {
            get { return typeof(T).Name; }
        }

        public static IDbContext Context
        {
            get
            {
                var attribute = (DbContextAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(DbContextAttribute));
                return new SqliteDriver(ConfigurationManager.ConnectionStrings[attribute == null ? "Default" : attribute.Name]);
            }
        }

        public static T FindById(long id)
        {
            return FindAll(Where.Eq("Id", id)).FirstOrDefault();
        }

        public static List<T> FindAll(params Clause[] clauses)
        {
            var list = new List<T>();
            var driver = (SqliteDriver)Context;
            using (var connection = driver.Open())
            using (var command = driver.Command(connection, "select * from \"" + TableName + "\"", clauses))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var item = New;
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var property = typeof(T).GetProperty(reader.GetName(i));
                        if (property != null && !reader.IsDBNull(i))
                        {
                            property.SetValue(item, FromDb(reader.GetValue(i), property.PropertyType));
                        }
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        public void Save()
        {
            var columns = Values.Keys.ToList();
            var driver = (SqliteDriver)Context;
            string sql = Id == 0
                ? "insert into \"" + TableName + "\" (" + string.Join(",", columns.Select(c => "\"" + c + "\"")) + ") values ("
                    + string.Join(",", columns.Select((c, i) => "@p" + i)) + "); select last_insert_rowid()"
                : "update \"" + TableName + "\" set " + string.Join(",", columns.Select((c, i) => "\"" + c + "\"=@p" + i))
                    + " where Id=" + Id;
            using (var connection = driver.Open())
            using (var command = driver.Command(connection, sql))
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    driver.AddParameter(command, "@p" + i, ToDb(Values[columns[i]]));
                }
                var id = command.ExecuteScalar();
                if (Id == 0)
                {
                    Id = Convert.ToInt64(id);
                }
            }
        }

        private static object ToDb(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return value is Date ? value.ToString() : value;
        }

        private static object FromDb(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(Date))
            {
                return new Date(Convert.ToDateTime(value, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Keeps the abstract properties of a model in its Values.</summary>
        private class PropertyInterceptor : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                var values = ((DbObjectModel<T>)invocation.Proxy).Values;
                string name = invocation.Method.Name;
                if (name.StartsWith("set_"))
                {
                    values[name.Substring(4)] = invocation.Arguments[0];
                }
                else if (name.StartsWith("get_"))
                {
                    object value;
                    var type = invocation.Method.ReturnType;
                    invocation.ReturnValue = values.TryGetValue(name.Substring(4), out value) && value != null
                        ? value
                        : (type.IsValueType ? Activator.CreateInstance(type) : null);
                }
            }
        }
    }
}
