// Replaces SqlServerMigrationSqlGenerator of EntityFramework.SqlServer: migration operations and EF's history table as PostgreSQL DDL.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Linq;

namespace EF6.PostgreSql
{
    public class PgMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var list = new List<MigrationStatement>();
            void Add(string sql, bool noTransaction = false) => list.Add(new MigrationStatement { Sql = sql, SuppressTransaction = noTransaction });
            foreach (var op in migrationOperations)
            {
                switch (op)
                {
                    case CreateTableOperation t:
                        Add("CREATE SCHEMA IF NOT EXISTS " + Q(Schema(t.Name)));
                        Add("CREATE TABLE " + Name(t.Name) + " (" + string.Join(", ", t.Columns.Select(Column))
                            + (t.PrimaryKey == null ? "" : ", CONSTRAINT " + Q(t.PrimaryKey.Name) + " PRIMARY KEY (" + Cols(t.PrimaryKey.Columns) + ")") + ")");
                        break;
                    case AddColumnOperation a:
                        var c = a.Column;
                        Add("ALTER TABLE " + Name(a.Table) + " ADD " + Column(c)
                            + (c.IsNullable == false && c.DefaultValue == null && c.DefaultValueSql == null && !c.IsIdentity ? " DEFAULT " + PgSqlGenerator.Literal(c.ClrDefaultValue) : ""));
                        break;
                    case DropColumnOperation d: Add("ALTER TABLE " + Name(d.Table) + " DROP COLUMN " + Q(d.Name)); break;
                    case AlterColumnOperation al:
                        {
                            var col = Q(al.Column.Name);
                            var type = Type(al.Column);
                            Add("ALTER TABLE " + Name(al.Table) + " ALTER COLUMN " + col + " TYPE " + type + " USING " + col + "::" + type
                                + ", ALTER COLUMN " + col + (al.Column.IsNullable == false ? " SET NOT NULL" : " DROP NOT NULL")
                                + (al.Column.DefaultValueSql != null ? ", ALTER COLUMN " + col + " SET DEFAULT " + al.Column.DefaultValueSql
                                    : al.Column.DefaultValue != null ? ", ALTER COLUMN " + col + " SET DEFAULT " + PgSqlGenerator.Literal(al.Column.DefaultValue) : ""));
                            break;
                        }
                    case RenameColumnOperation r: Add("ALTER TABLE " + Name(r.Table) + " RENAME COLUMN " + Q(r.Name) + " TO " + Q(r.NewName)); break;
                    case RenameTableOperation rt: Add("ALTER TABLE " + Name(rt.Name) + " RENAME TO " + Q(rt.NewName)); break;
                    case DropTableOperation dt: Add("DROP TABLE " + Name(dt.Name)); break;
                    case AddPrimaryKeyOperation pk: Add("ALTER TABLE " + Name(pk.Table) + " ADD CONSTRAINT " + Q(pk.Name) + " PRIMARY KEY (" + Cols(pk.Columns) + ")"); break;
                    case DropPrimaryKeyOperation dpk: Add("ALTER TABLE " + Name(dpk.Table) + " DROP CONSTRAINT " + Q(dpk.Name)); break;
                    case AddForeignKeyOperation fk:
                        Add("ALTER TABLE " + Name(fk.DependentTable) + " ADD CONSTRAINT " + Q(fk.Name) + " FOREIGN KEY (" + Cols(fk.DependentColumns)
                            + ") REFERENCES " + Name(fk.PrincipalTable) + " (" + Cols(fk.PrincipalColumns) + ")" + (fk.CascadeDelete ? " ON DELETE CASCADE" : ""));
                        break;
                    case DropForeignKeyOperation dfk: Add("ALTER TABLE " + Name(dfk.DependentTable) + " DROP CONSTRAINT " + Q(dfk.Name)); break;
                    case CreateIndexOperation ix:
                        Add("CREATE " + (ix.IsUnique ? "UNIQUE " : "") + "INDEX " + Q(Index(ix.Table, ix.Name)) + " ON " + Name(ix.Table) + " (" + Cols(ix.Columns) + ")");
                        break;
                    case DropIndexOperation dix: Add("DROP INDEX " + Q(Schema(dix.Table)) + "." + Q(Index(dix.Table, dix.Name))); break;
                    case SqlOperation sql: Add(sql.Sql, sql.SuppressTransaction); break;
                    case HistoryOperation h:
                        foreach (var tree in h.CommandTrees) Add(new PgSqlGenerator(true).Generate(tree));
                        break;
                    default: throw new NotSupportedException("PostgreSQL migrations: no SQL for " + op.GetType().Name);
                }
            }
            return list;
        }

        static string Q(string name) => PgSqlGenerator.Q(name);

        static string Schema(string name) => name.Contains('.') ? name.Substring(0, name.IndexOf('.')) : "dbo";

        static string Name(string name) => Q(Schema(name)) + "." + Q(name.Contains('.') ? name.Substring(name.IndexOf('.') + 1) : name);

        static string Index(string table, string name) => (table.Contains('.') ? table.Substring(table.IndexOf('.') + 1) : table) + "_" + name;

        static string Cols(IEnumerable<string> cols) => string.Join(", ", cols.Select(Q));

        static string Column(ColumnModel c) =>
            Q(c.Name) + " " + Type(c) + (c.IsNullable == false ? " NOT NULL" : "")
            + (c.DefaultValueSql != null ? " DEFAULT " + c.DefaultValueSql : c.DefaultValue != null ? " DEFAULT " + PgSqlGenerator.Literal(c.DefaultValue) : "");

        static string Type(ColumnModel c)
        {
            if (c.IsIdentity)
                switch (c.Type)
                {
                    case PrimitiveTypeKind.Int16: return "smallserial";
                    case PrimitiveTypeKind.Int32: return "serial";
                    case PrimitiveTypeKind.Int64: return "bigserial";
                }
            switch (c.StoreType ?? "")
            {
                case "image":
                case "bytea": return "bytea";
                case "float8": return "double precision";
                case "":
                    switch (c.Type)
                    {
                        case PrimitiveTypeKind.Boolean: return "boolean";
                        case PrimitiveTypeKind.Byte:
                        case PrimitiveTypeKind.Int16: return "smallint";
                        case PrimitiveTypeKind.Int32: return "integer";
                        case PrimitiveTypeKind.Int64: return "bigint";
                        case PrimitiveTypeKind.Single: return "real";
                        case PrimitiveTypeKind.Double: return "double precision";
                        case PrimitiveTypeKind.Decimal: return "numeric(" + (c.Precision ?? 18) + ", " + (c.Scale ?? 2) + ")";
                        case PrimitiveTypeKind.String:
                            return c.MaxLength == null ? "text" : (c.IsFixedLength == true ? "char(" : "varchar(") + c.MaxLength + ")";
                        case PrimitiveTypeKind.Binary: return "bytea";
                        case PrimitiveTypeKind.DateTime: return "timestamp";
                        case PrimitiveTypeKind.Time: return "time";
                        case PrimitiveTypeKind.Guid: return "uuid";
                    }
                    throw new NotSupportedException("PostgreSQL migrations: no column type for " + c.Type);
                case "varchar": return c.MaxLength == null ? "text" : "varchar(" + c.MaxLength + ")";
                case "numeric": return "numeric(" + (c.Precision ?? 18) + ", " + (c.Scale ?? 0) + ")";
            }
            return c.StoreType;
        }
    }
}
