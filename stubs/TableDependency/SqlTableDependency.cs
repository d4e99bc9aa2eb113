// Stands in for TableDependency.SqlClient (SQL Server change notifications) on PostgreSQL: a trigger sends each changed row with pg_notify, a LISTEN thread raises OnChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;
using TableDependency.SqlClient.Base.Abstracts;
using TableDependency.SqlClient.Base.Enums;
using TableDependency.SqlClient.Base.EventArgs;

namespace TableDependency.SqlClient
{
    /// <summary>
    /// Raises OnChanged from a background thread that listens on one PostgreSQL connection,
    /// reopening it two seconds after any failure and swallowing the error. TableDependency reports
    /// such errors through an OnError event, which this stub does not have. The trigger function
    /// and triggers that Start creates stay in the database after Stop and Dispose, whereas
    /// TableDependency drops the objects it created when it stops.
    /// </summary>
    public class SqlTableDependency<T> : IDisposable where T : class, new()
    {
        readonly string connectionString, schema, tableName, table, name, filter;
        readonly bool includeOldValues;
        CancellationTokenSource cancel;

        public SqlTableDependency(string connectionString, string tableName = null, string schemaName = null, ITableDependencyFilter filter = null, bool includeOldValues = false)
        {
            var attr = typeof(T).GetCustomAttribute<TableAttribute>(true);
            this.connectionString = new NpgsqlConnectionStringBuilder(connectionString) { Pooling = false }.ToString();
            this.tableName = tableName ?? attr?.Name ?? typeof(T).Name;
            schema = schemaName ?? attr?.Schema ?? "dbo";
            table = Q(schema) + "." + Q(this.tableName);
            this.filter = filter?.Translate();
            if (string.IsNullOrWhiteSpace(this.filter)) this.filter = null;
            // Dependencies with the same table and filter send the same rows, so they share trigger and channel.
            this.includeOldValues = includeOldValues;
            name = "td_" + this.tableName + (this.filter == null ? "" : "_" + Hash(this.filter)) + (includeOldValues ? "_old" : "");
        }

        public event ChangedEventHandler<T> OnChanged;

        /// <summary>
        /// Start runs even when no OnChanged handler is attached, whereas TableDependency throws
        /// when there is none.
        /// </summary>
        public void Start()
        {
            if (cancel != null) return;
            var conn = new NpgsqlConnection(connectionString);
            var pending = new Queue<string>();
            try
            {
                conn.Open();
                CreateTrigger(conn);
                Listen(conn, pending);
            }
            catch
            {
                conn.Dispose();
                throw;
            }
            cancel = new CancellationTokenSource();
            var token = cancel.Token;
            new Thread(() => Run(conn, pending, token)) { IsBackground = true, Name = name }.Start();
        }

        public void Stop()
        {
            cancel?.Cancel();
            cancel = null;
        }

        public void Dispose() => Stop();

        void Listen(NpgsqlConnection conn, Queue<string> pending)
        {
            conn.Notification += (s, e) => pending.Enqueue(e.Payload);
            Exec(conn, "LISTEN " + Q(name));
        }

        void Run(NpgsqlConnection conn, Queue<string> pending, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (conn == null)
                    {
                        conn = new NpgsqlConnection(connectionString);
                        conn.Open();
                        Listen(conn, pending);
                    }
                    conn.Wait(500);
                    while (pending.Count > 0 && !token.IsCancellationRequested)
                        Raise(conn, pending.Dequeue());
                }
                catch (Exception)
                {
                    conn?.Dispose();
                    conn = null;
                    token.WaitHandle.WaitOne(2000);
                }
            }
            conn?.Dispose();
        }

        void Raise(NpgsqlConnection conn, string payload)
        {
            // With old values an update's payload ends in a line holding the row before it (JSON text holds no raw line break).
            int line = payload.IndexOf('\n');
            string old = line < 0 ? null : payload.Substring(line + 1);
            if (line >= 0) payload = payload.Substring(0, line);
            int bar = payload.IndexOf('|');
            var type = (ChangeType)Enum.Parse(typeof(ChangeType), payload.Substring(0, bar), true);
            // The payload lacks bytea columns (and holds only the key when too long), so inserted and
            // updated rows are read back whole; a row gone by now falls back to the payload.
            var sql = "SELECT 1 AS td_k, j.* FROM json_populate_record(NULL::" + table + ", @r::json) j";
            // Inserted and updated rows are read back from the table by their "ID" column after
            // the notification arrives, so the entity can hold values written after the change.
            // TableDependency sends the row as the trigger saw it.
            if (type != ChangeType.Delete)
                sql = "SELECT * FROM (SELECT 0 AS td_k, t.* FROM " + table + " t, json_populate_record(NULL::" + table +
                      ", @r::json) j WHERE t.\"ID\" = j.\"ID\" UNION ALL " + sql + ") x ORDER BY td_k LIMIT 1";
            T entity = Read(conn, sql, payload.Substring(bar + 1));
            T oldEntity = old == null ? null : Read(conn, "SELECT * FROM json_populate_record(NULL::" + table + ", @r::json)", old);
            try
            {
                OnChanged?.Invoke(this, new RecordChangedEventArgs<T>(type, entity, oldEntity));
            }
            catch (Exception)
            {
            }
        }

        static T Read(NpgsqlConnection conn, string sql, string row)
        {
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("r", row);
                using (var rd = cmd.ExecuteReader())
                    return rd.Read() ? Map(rd) : null;
            }
        }

        static T Map(NpgsqlDataReader rd)
        {
            var entity = new T();
            for (int i = 0; i < rd.FieldCount; i++)
            {
                var p = typeof(T).GetProperty(rd.GetName(i));
                if (p == null || !p.CanWrite || rd.IsDBNull(i)) continue;
                var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                var v = rd.GetValue(i);
                p.SetValue(entity, type.IsInstanceOfType(v) ? v : Convert.ChangeType(v, type));
            }
            return entity;
        }

        void CreateTrigger(NpgsqlConnection conn)
        {
            var bools = new HashSet<string>();
            var binaries = new List<string>();
            int columns = 0;
            using (var cmd = new NpgsqlCommand("SELECT column_name, data_type FROM information_schema.columns WHERE table_schema = @s AND table_name = @t", conn))
            {
                cmd.Parameters.AddWithValue("s", schema);
                cmd.Parameters.AddWithValue("t", tableName);
                using (var rd = cmd.ExecuteReader())
                    for (; rd.Read(); columns++)
                    {
                        if (rd.GetString(1) == "boolean") bools.Add(rd.GetString(0));
                        if (rd.GetString(1) == "bytea") binaries.Add(rd.GetString(0));
                    }
            }
            if (columns == 0)
                throw new InvalidOperationException("Table " + table + " does not exist.");

            var function = Q(schema) + "." + Q(name);
            var drop = "ARRAY[" + string.Join(",", binaries.Select(b => "'" + L(b) + "'")) + "]::text[]";
            using (var tr = conn.BeginTransaction())
            {
                Exec(conn, "SELECT pg_advisory_xact_lock(hashtext(@p0))", name);
                Exec(conn, "CREATE OR REPLACE FUNCTION " + function + "() RETURNS trigger LANGUAGE plpgsql AS $td$\n" +
                           "DECLARE r record; p text;\nBEGIN\n" +
                           "  IF TG_OP = 'DELETE' THEN r := OLD; ELSE r := NEW; END IF;\n" +
                           "  p := TG_OP || '|' || (to_jsonb(r) - " + drop + ")::text;\n" +
                           (includeOldValues ? "  IF TG_OP = 'UPDATE' THEN p := p || chr(10) || (to_jsonb(OLD) - " + drop + ")::text; END IF;\n" : "") +
                           "  IF octet_length(p) > 7900 THEN p := TG_OP || '|' || json_build_object('ID', r.\"ID\")::text; END IF;\n" +
                           "  PERFORM pg_notify('" + L(name) + "', p);\n  RETURN NULL;\nEND $td$");
                foreach (var (suffix, events, row) in new[] { ("_iu", "INSERT OR UPDATE", "NEW"), ("_d", "DELETE", "OLD") })
                {
                    // The trigger name fixes its table, events and filter, so an existing one is kept as it is.
                    if ((long)Exec(conn, "SELECT count(*) FROM pg_trigger WHERE tgname = @p0 AND tgrelid = @p1::regclass", name + suffix, table) == 0)
                        Exec(conn, "CREATE TRIGGER " + Q(name + suffix) + " AFTER " + events + " ON " + table + " FOR EACH ROW " +
                               (filter == null ? "" : "WHEN (" + Translate(filter, row, bools) + ") ") + "EXECUTE FUNCTION " + function + "()");
                }
                tr.Commit();
            }
        }

        // "[IsCustomer]  = 0" becomes NEW."IsCustomer"::int  = 0: PostgreSQL quoting, booleans compared as 0/1 like SQL Server bits.
        static string Translate(string filter, string row, HashSet<string> bools) =>
            Regex.Replace(filter, @"\[([^\]]+)\]", m => row + "." + Q(m.Groups[1].Value) + (bools.Contains(m.Groups[1].Value) ? "::int" : ""));

        static object Exec(NpgsqlConnection conn, string sql, params object[] values)
        {
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        static string Q(string identifier) => "\"" + identifier.Replace("\"", "\"\"") + "\"";

        static string L(string text) => text.Replace("'", "''");

        static string Hash(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Take(4).Select(b => b.ToString("x2")));
        }
    }
}
