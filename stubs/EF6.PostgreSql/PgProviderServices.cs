// Replaces SqlProviderServices of EntityFramework.SqlServer: the EF6 provider for PostgreSQL over Npgsql (invariant name "Npgsql").
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Sql;
using Npgsql;

namespace EF6.PostgreSql
{
    public class PgProviderServices : DbProviderServices
    {
        public static readonly PgProviderServices Instance = new PgProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var generator = new PgSqlGenerator(false);
            var command = new NpgsqlCommand(generator.Generate(commandTree));
            foreach (var p in commandTree.Parameters)
                command.Parameters.Add(new NpgsqlParameter(p.Key, PgSqlGenerator.DbTypeOf(p.Value)));
            command.Parameters.AddRange(generator.Parameters.ToArray());
            return CreateCommandDefinition(command);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value) =>
            parameter.Value = value is byte b ? (short)b : value ?? DBNull.Value;

        /// <summary>
        /// The token is fixed and no server version is read. SqlProviderServices reads the server
        /// version to choose its token.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "PostgreSQL";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => PgProviderManifest.Instance;

        public override object GetService(Type type, object key)
        {
            if (type == typeof(Func<MigrationSqlGenerator>)) return (Func<MigrationSqlGenerator>)(() => new PgMigrationSqlGenerator());
            return base.GetService(type, key);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (connection.State == System.Data.ConnectionState.Open) return true;
            try
            {
                using (var c = (DbConnection)((ICloneable)connection).Clone()) c.Open();
                return true;
            }
            catch (PostgresException e) when (e.SqlState == "3D000")
            {
                return false;
            }
        }

        /// <summary>
        /// The commandTimeout and storeItemCollection arguments are ignored, so only an empty
        /// database is created. SqlProviderServices also runs the script that creates the tables
        /// from the store items.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) =>
            OnServer(connection, "CREATE DATABASE ");

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            NpgsqlConnection.ClearAllPools();
            OnServer(connection, "DROP DATABASE ");
        }

        static void OnServer(DbConnection connection, string sql)
        {
            var b = new NpgsqlConnectionStringBuilder(((DbConnection)((ICloneable)connection).Clone()).ConnectionString);
            var name = b.Database;
            b.Database = "postgres";
            using (var c = new NpgsqlConnection(b.ConnectionString))
            using (var cmd = new NpgsqlCommand(sql + PgSqlGenerator.Q(name), c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
