// Stand-in for the Dot.StreamObject ORM: a small working mapper over SQLite (Mono.Data.Sqlite).
// Table and column names come from the entities' AttributeMapping attributes, keys from the table's
// own definition, and every value travels as a parameter.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    public class EntityObject
    {
        public bool Verified { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; } = "";
        public string ColumnName { get; set; } = "";
        public string Name { get; set; } = "";
    }

    public class StreamContext
    {
        private readonly string _ConnectionString;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        internal List<object> Bound = new List<object>();

        public StreamContext(string DbName)
        {
            _ConnectionString = ConfigurationManager.ConnectionStrings[DbName].ConnectionString;
        }

        /// <summary>
        /// Setting it begins a transaction on a connection kept until Close; a context that is
        /// never writeable opens a connection for each statement.
        /// </summary>
        public bool Writeable
        {
            get { return _Transaction != null; }
            set
            {
                if (!value || _Transaction != null) return;
                if (_Connection == null) Open();
                _Transaction = _Connection.BeginTransaction();
            }
        }

        public void Commit() { _Transaction?.Commit(); _Transaction = null; }
        public void RollBack() { _Transaction?.Rollback(); _Transaction = null; }

        public void Close()
        {
            _Connection?.Close();
            _Connection = null;
            _Transaction = null;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys<EntityObject>(criteria);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            var values = new List<object>();
            string sql = criteria.Sql(values);
            string[] names;
            return Select(sql, out names, values.ToArray())
                .Select(row => (T)Fill((EntityObject)Activator.CreateInstance(criteria.EntityType), criteria.Map, names, row)).ToList();
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        /// <summary>Reloads the entity by its key; Verified tells whether the row was found.</summary>
        public void RetrieveEntity(EntityObject entity)
        {
            string table;
            var map = Map(entity.GetType(), out table);
            var values = new List<object>();
            string[] names;
            var rows = Select("SELECT * FROM " + table + KeyWhere(table, map, entity, values), out names, values.ToArray());
            entity.Verified = false;
            if (rows.Count > 0) Fill(entity, map, names, rows[0]);
        }

        /// <summary>Inserts an entity that is not Verified, else updates its row by key.</summary>
        public void SaveChanges(EntityObject entity)
        {
            string table;
            var map = Map(entity.GetType(), out table);
            var columns = map.Keys.ToList();
            var values = columns.Select(c => map[c].GetValue(entity)).ToList();
            string sql = entity.Verified
                ? "UPDATE " + table + " SET " + string.Join(", ", columns.Select((c, i) => c + " = @p" + i)) + KeyWhere(table, map, entity, values)
                : "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            Execute(sql, values.ToArray());
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            string table;
            var map = Map(entity.GetType(), out table);
            var values = new List<object>();
            Execute("DELETE FROM " + table + KeyWhere(table, map, entity, values), values.ToArray());
        }

        private string KeyWhere(string table, Dictionary<string, PropertyInfo> map, EntityObject entity, List<object> values)
        {
            return " WHERE " + string.Join(" AND ", PrimaryKey(table).Select(k =>
            {
                values.Add(map[k].GetValue(entity));
                return k + " = @p" + (values.Count - 1);
            }));
        }

        internal List<string> PrimaryKey(string table)
        {
            string[] names;
            return Select("SELECT name FROM pragma_table_info(@p0) WHERE pk > 0 ORDER BY pk", out names, table)
                .Select(row => (string)row[0]).ToList();
        }

        internal static Dictionary<string, PropertyInfo> Map(Type type, out string table)
        {
            table = "";
            var map = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo property in type.GetProperties())
            {
                foreach (AttributeMapping mapping in property.GetCustomAttributes(typeof(AttributeMapping), true))
                {
                    table = mapping.TableName;
                    map[mapping.ColumnName] = property;
                }
            }
            return map;
        }

        private static EntityObject Fill(EntityObject entity, Dictionary<string, PropertyInfo> map, string[] names, object[] row)
        {
            PropertyInfo property;
            for (int i = 0; i < names.Length; i++)
            {
                if (row[i] != DBNull.Value && map.TryGetValue(names[i], out property))
                {
                    property.SetValue(entity, Convert.ChangeType(row[i], property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            entity.Verified = true;
            return entity;
        }

        internal List<object[]> Select(string sql, out string[] names, params object[] values)
        {
            var rows = new List<object[]>();
            string[] columns = new string[0];
            Run(sql, values, command =>
            {
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    columns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            });
            names = columns;
            return rows;
        }

        internal void Execute(string sql, params object[] values)
        {
            Run(sql, values, command => command.ExecuteNonQuery());
        }

        private void Run(string sql, object[] values, Action<SqliteCommand> action)
        {
            bool own = _Connection == null;
            if (own) Open();
            try
            {
                using (SqliteCommand command = _Connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.Transaction = _Transaction;
                    for (int i = 0; i < values.Length; i++)
                    {
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    }
                    action(command);
                }
            }
            finally
            {
                if (own) Close();
            }
        }

        private void Open()
        {
            _Connection = new SqliteConnection(_ConnectionString);
            _Connection.Open();
        }
    }

    public class CriteriaRetrieve
    {
        internal readonly Type EntityType;
        private readonly string _Table;
        internal readonly Dictionary<string, PropertyInfo> Map;
        private readonly List<string> _Order = new List<string>();
        private Condition _Condition;

        public int Top { get; set; }

        public CriteriaRetrieve(Type type)
        {
            EntityType = type;
            Map = StreamContext.Map(type, out _Table);
        }

        public Condition NewCondition()
        {
            return _Condition = new Condition(this);
        }

        public void OrderBy(string column, bool ascending)
        {
            _Order.Add(Column(column) + (ascending ? " ASC" : " DESC"));
        }

        /// <summary>The mapped column that a name, written COLUMN or TABLE.COLUMN, stands for.</summary>
        internal string Column(string name)
        {
            string column = name.Substring(name.IndexOf('.') + 1);
            if (!Map.ContainsKey(column)) throw new ArgumentException("No column " + name + " in " + _Table);
            return column;
        }

        internal string Sql(List<object> values)
        {
            string where = _Condition == null ? "" : _Condition.Sql(values);
            return "SELECT * FROM " + _Table + (where == "" ? "" : " WHERE " + where)
                + (_Order.Count > 0 ? " ORDER BY " + string.Join(", ", _Order) : "")
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }

    /// <summary>
    /// Terms of one condition are joined by AND; its children are joined by OR, and that group is
    /// joined to the terms by AND. A child without terms is left out.
    /// </summary>
    public class Condition
    {
        private readonly CriteriaRetrieve _Criteria;
        private readonly List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
        private readonly List<Condition> _Children = new List<Condition>();

        internal Condition(CriteriaRetrieve criteria)
        {
            _Criteria = criteria;
        }

        public void Equals(string column, object value) { Add(column, " = ", value); }
        public void GreaterThan(string column, object value) { Add(column, " > ", value); }
        public void LessThan(string column, object value) { Add(column, " < ", value); }

        public void Expression(string column, string text)
        {
            if (!string.IsNullOrEmpty(column)) Add(column, " LIKE ", "%" + text + "%");
        }

        public Condition NewCondition()
        {
            var child = new Condition(_Criteria);
            _Children.Add(child);
            return child;
        }

        private void Add(string column, string operation, object value)
        {
            _Terms.Add(new KeyValuePair<string, object>(_Criteria.Column(column) + operation, value));
        }

        internal string Sql(List<object> values)
        {
            var parts = new List<string>();
            foreach (var term in _Terms)
            {
                values.Add(term.Value);
                parts.Add(term.Key + "@p" + (values.Count - 1));
            }
            var group = _Children.Select(c => c.Sql(values)).Where(s => s != "").Select(s => "(" + s + ")").ToList();
            if (group.Count > 0) parts.Add("(" + string.Join(" OR ", group) + ")");
            return string.Join(" AND ", parts);
        }
    }

    /// <summary>Runs a statement with the values that ZZQLite.Make bound on the same context.</summary>
    public class QueryRows
    {
        private readonly StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private int _Index;

        public string CommandText { get; set; } = "";
        public int Top { get; set; }

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public void Open()
        {
            string[] names;
            _Rows = _Trans.Select(CommandText, out names, _Trans.Bound.ToArray());
            if (Top > 0 && _Rows.Count > Top) _Rows.RemoveRange(Top, _Rows.Count - Top);
            _Index = 0;
        }

        public bool EOF { get { return _Index >= _Rows.Count; } }
        public object this[int column] { get { return _Rows[_Index][column]; } }
        public void MoveNext() { _Index++; }
        public void Close() { _Rows = new List<object[]>(); }
    }
}
