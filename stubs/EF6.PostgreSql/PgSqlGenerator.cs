// Replaces the SQL generation of EntityFramework.SqlServer: EF command trees (queries, inserts, updates, deletes) as PostgreSQL text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace EF6.PostgreSql
{
    internal class PgSqlGenerator
    {
        abstract class Sym { }
        sealed class TableSym : Sym { public string Alias; public Dictionary<string, string> Cols; }
        sealed class JoinSym : Sym { public Dictionary<string, Sym> Kids = new Dictionary<string, Sym>(); }
        sealed class Ref { public Sym Sym; public string Path; }

        // One SELECT: each relational node adds to it while SQL allows, else it becomes a sub-query of the next.
        sealed class Stmt
        {
            public string From, Where, GroupBy, OrderBy, Limit, Offset;
            public bool Distinct, IsJoin;
            public Sym Elem;
            public TypeUsage ElemType;
            public List<string> Select;
            public Dictionary<string, string> Out;
            public bool Plain => Select == null && Where == null && GroupBy == null && OrderBy == null && Limit == null && Offset == null && !Distinct;
            public bool Filterable => Select == null && GroupBy == null && Limit == null && Offset == null && !Distinct;
        }

        bool inline;
        readonly List<KeyValuePair<string, Sym>> scope = new List<KeyValuePair<string, Sym>>();
        readonly HashSet<string> aliases = new HashSet<string>();
        public readonly List<NpgsqlParameter> Parameters = new List<NpgsqlParameter>();

        public PgSqlGenerator(bool inlineConstants) { inline = inlineConstants; }

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q:
                    inline = true;
                    return Sql(Relational(q.Query, "Top"));
                case DbInsertCommandTree i:
                    {
                        var table = Target(i.Target);
                        var cols = i.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name)).ToList();
                        var vals = i.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Value)).ToList();
                        return "INSERT INTO " + table + (cols.Count == 0 ? " DEFAULT VALUES" :
                            " (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", vals) + ")") + Returning(i.Returning);
                    }
                case DbUpdateCommandTree u:
                    {
                        var table = Target(u.Target);
                        var sets = u.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value)).ToList();
                        if (sets.Count == 0)
                        {
                            // An update with no set clauses still needs a SET list, so the first
                            // key column is assigned to itself. The SQL Server generator instead
                            // declares a variable and assigns 0 to it.
                            var key = Q(((EntityTypeBase)u.Target.VariableType.EdmType).KeyMembers[0].Name);
                            sets.Add(key + " = " + key);
                        }
                        return "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + Scalar(u.Predicate) + Returning(u.Returning);
                    }
                case DbDeleteCommandTree d:
                    {
                        var table = Target(d.Target);
                        return "DELETE FROM " + table + " WHERE " + Scalar(d.Predicate);
                    }
            }
            // Function command trees throw here; only query, insert, update and delete trees are
            // handled. The SQL Server provider turns function command trees into stored procedure
            // calls.
            throw new NotSupportedException("PostgreSQL provider: no SQL for " + tree.GetType().Name);
        }

        string Target(DbExpressionBinding b)
        {
            var set = ((DbScanExpression)b.Expression).Target;
            scope.Add(new KeyValuePair<string, Sym>(b.VariableName, new TableSym { Cols = ColsOf(set.ElementType) }));
            return Table(set);
        }

        string Returning(DbExpression r)
        {
            if (r == null) return "";
            var list = new List<KeyValuePair<string, string>>();
            Expand(r, "", list);
            return " RETURNING " + string.Join(", ", list.Select(x => x.Value + " AS " + Q(x.Key)));
        }

        // ---------- relational nodes ----------

        Stmt Relational(DbExpression e, string hint)
        {
            int mark = scope.Count;
            var s = RelationalCore(e, hint);
            scope.RemoveRange(mark, scope.Count - mark);
            if (s.ElemType == null) s.ElemType = ElemOf(e.ResultType);
            return s;
        }

        Stmt RelationalCore(DbExpression e, string hint)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    {
                        var a = Alias(hint);
                        return new Stmt { From = Table(scan.Target) + " AS " + Q(a), Elem = new TableSym { Alias = a, Cols = ColsOf(scan.Target.ElementType) } };
                    }
                case DbFilterExpression f:
                    {
                        var s = Input(f.Input, x => x.Filterable);
                        s.Where = s.Where == null ? Scalar(f.Predicate) : "(" + s.Where + " AND " + Scalar(f.Predicate) + ")";
                        return s;
                    }
                case DbProjectExpression p:
                    {
                        var s = Input(p.Input, x => x.Select == null && x.GroupBy == null && !x.Distinct);
                        var list = new List<KeyValuePair<string, string>>();
                        Expand(p.Projection, "", list);
                        SetSelect(s, list);
                        s.ElemType = p.Projection.ResultType;
                        return s;
                    }
                case DbSortExpression so:
                    {
                        var s = Input(so.Input, x => x.Filterable);
                        s.OrderBy = OrderBy(so.SortOrder);
                        return s;
                    }
                case DbSkipExpression sk:
                    {
                        var s = Input(sk.Input, x => x.Filterable);
                        s.OrderBy = OrderBy(sk.SortOrder);
                        s.Offset = Scalar(sk.Count);
                        return s;
                    }
                case DbLimitExpression l:
                    {
                        // A limit with ties throws here. The SQL Server generator emits TOP (n)
                        // WITH TIES for it.
                        if (l.WithTies) throw new NotSupportedException("PostgreSQL provider: TOP WITH TIES");
                        var s = Relational(l.Argument, hint);
                        if (s.Limit != null) s = Wrap(s, hint);
                        s.Limit = Scalar(l.Limit);
                        return s;
                    }
                case DbDistinctExpression d:
                    {
                        var s = Relational(d.Argument, hint);
                        if (s.Distinct || s.Limit != null || s.Offset != null || s.OrderBy != null) s = Wrap(s, hint);
                        Outputs(s);
                        s.Distinct = true;
                        return s;
                    }
                case DbGroupByExpression g:
                    {
                        var s = Relational(g.Input.Expression, g.Input.VariableName);
                        if (!s.Filterable) s = Wrap(s, g.Input.VariableName);
                        Bind(g.Input.VariableName, s.Elem);
                        Bind(g.Input.GroupVariableName, s.Elem);
                        s.OrderBy = null;
                        var props = Props(ElemOf(g.ResultType));
                        var list = new List<KeyValuePair<string, string>>();
                        var keys = g.Keys.Select(Scalar).ToList();
                        for (int i = 0; i < keys.Count; i++) list.Add(new KeyValuePair<string, string>(props[i].Name, keys[i]));
                        for (int i = 0; i < g.Aggregates.Count; i++) list.Add(new KeyValuePair<string, string>(props[keys.Count + i].Name, Aggregate(g.Aggregates[i])));
                        SetSelect(s, list);
                        if (keys.Count > 0) s.GroupBy = string.Join(", ", keys);
                        s.ElemType = ElemOf(g.ResultType);
                        return s;
                    }
                case DbJoinExpression j:
                    {
                        var kind = j.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : j.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                        var sym = new JoinSym();
                        var from = JoinItem(j.Left, sym, false) + kind + JoinItem(j.Right, sym, true);
                        return new Stmt { From = from + " ON " + Scalar(j.JoinCondition), Elem = sym, IsJoin = true };
                    }
                case DbCrossJoinExpression cj:
                    {
                        var sym = new JoinSym();
                        var from = string.Join(" CROSS JOIN ", cj.Inputs.Select((b, i) => JoinItem(b, sym, i > 0)).ToList());
                        return new Stmt { From = from, Elem = sym, IsJoin = true };
                    }
                case DbApplyExpression ap:
                    {
                        var sym = new JoinSym();
                        var from = JoinItem(ap.Input, sym, false);
                        var r = Relational(ap.Apply.Expression, ap.Apply.VariableName);
                        r = Wrap(r, ap.Apply.VariableName);
                        var item = "LATERAL " + r.From;
                        sym.Kids[ap.Apply.VariableName] = r.Elem;
                        Bind(ap.Apply.VariableName, r.Elem);
                        from += ap.ExpressionKind == DbExpressionKind.CrossApply ? " CROSS JOIN " + item : " LEFT JOIN " + item + " ON TRUE";
                        return new Stmt { From = from, Elem = sym, IsJoin = true };
                    }
                case DbUnionAllExpression u: return SetOp(u, " UNION ALL ", hint);
                case DbIntersectExpression it: return SetOp(it, " INTERSECT ", hint);
                case DbExceptExpression ex: return SetOp(ex, " EXCEPT ", hint);
                case DbNewInstanceExpression ni:
                    {
                        var type = ElemOf(ni.ResultType);
                        var rows = new List<string>();
                        Dictionary<string, string> map = null;
                        foreach (var arg in ni.Arguments.DefaultIfEmpty(null))
                        {
                            var list = new List<KeyValuePair<string, string>>();
                            if (arg == null) Leaves(type, "", "", list, (t, rel) => Null(t)); else Expand(arg, "", list);
                            var s = new Stmt();
                            SetSelect(s, list);
                            map = s.Out;
                            rows.Add("SELECT " + string.Join(", ", s.Select) + (arg == null ? " WHERE FALSE" : ""));
                        }
                        var a = Alias(hint);
                        return new Stmt { From = "(" + string.Join(" UNION ALL ", rows) + ") AS " + Q(a), Elem = new TableSym { Alias = a, Cols = map } };
                    }
            }
            throw new NotSupportedException("PostgreSQL provider: no SQL for " + e.ExpressionKind);
        }

        Stmt Input(DbExpressionBinding b, Func<Stmt, bool> canAdd)
        {
            var s = Relational(b.Expression, b.VariableName);
            if (!canAdd(s)) s = Wrap(s, b.VariableName);
            Bind(b.VariableName, s.Elem);
            return s;
        }

        string JoinItem(DbExpressionBinding b, JoinSym sym, bool right)
        {
            var s = Relational(b.Expression, b.VariableName);
            if (!s.Plain) s = Wrap(s, b.VariableName);
            sym.Kids[b.VariableName] = s.Elem;
            Bind(b.VariableName, s.Elem);
            return right && s.IsJoin ? "(" + s.From + ")" : s.From;
        }

        Stmt SetOp(DbBinaryExpression e, string op, string hint)
        {
            var l = Relational(e.Left, hint);
            var r = Relational(e.Right, hint);
            Outputs(l);
            Outputs(r);
            var a = Alias(hint);
            return new Stmt { From = "((" + Sql(l) + ")" + op + "(" + Sql(r) + ")) AS " + Q(a), Elem = new TableSym { Alias = a, Cols = l.Out } };
        }

        Stmt Wrap(Stmt s, string hint)
        {
            Outputs(s);
            var a = Alias(hint);
            return new Stmt { From = "(" + Sql(s) + ") AS " + Q(a), Elem = new TableSym { Alias = a, Cols = s.Out }, ElemType = s.ElemType };
        }

        void Outputs(Stmt s)
        {
            if (s.Select != null) return;
            var list = new List<KeyValuePair<string, string>>();
            Leaves(s.ElemType, "", "", list, (t, rel) => Col(s.Elem, rel));
            SetSelect(s, list);
        }

        static void SetSelect(Stmt s, List<KeyValuePair<string, string>> list)
        {
            s.Select = new List<string>();
            s.Out = new Dictionary<string, string>();
            var used = new HashSet<string>();
            foreach (var c in list)
            {
                var name = c.Key == "" ? "C" : c.Key.Replace('.', '_');
                var n = name;
                for (int i = 1; !used.Add(n); i++) n = name + i;
                s.Select.Add(c.Value + " AS " + Q(n));
                s.Out[c.Key] = n;
            }
        }

        string Sql(Stmt s, bool exists = false)
        {
            if (!exists) Outputs(s);
            return "SELECT " + (s.Distinct ? "DISTINCT " : "") + (exists && s.Select == null ? "1" : string.Join(", ", s.Select))
                + " FROM " + s.From
                + (s.Where == null ? "" : " WHERE " + s.Where)
                + (s.GroupBy == null ? "" : " GROUP BY " + s.GroupBy)
                + (s.OrderBy == null ? "" : " ORDER BY " + s.OrderBy)
                + (s.Limit == null ? "" : " LIMIT " + s.Limit)
                + (s.Offset == null ? "" : " OFFSET " + s.Offset);
        }

        string OrderBy(IList<DbSortClause> keys) =>
            string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " NULLS FIRST" : " DESC NULLS LAST")).ToList());

        string Aggregate(DbAggregate a)
        {
            if (!(a is DbFunctionAggregate f)) throw new NotSupportedException("PostgreSQL provider: group aggregate");
            var name = f.Function.Name;
            var sql = (name == "BigCount" ? "COUNT" : name.ToUpperInvariant()) + "(" + (f.Distinct ? "DISTINCT " : "") + Scalar(f.Arguments[0]) + ")";
            return name == "Max" || name == "Min" ? sql : "CAST(" + sql + " AS " + StoreType(f.ResultType) + ")";
        }

        // ---------- values ----------

        void Bind(string name, Sym s) => scope.Add(new KeyValuePair<string, Sym>(name, s));

        Sym Lookup(string name)
        {
            for (int i = scope.Count - 1; i >= 0; i--)
                if (scope[i].Key == name) return scope[i].Value;
            throw new InvalidOperationException("PostgreSQL provider: unknown variable " + name);
        }

        string Alias(string hint)
        {
            var a = hint;
            for (int i = 1; !aliases.Add(a); i++) a = hint + "_" + i;
            return a;
        }

        static object Resolve(Sym s, string path)
        {
            if (s is JoinSym j)
            {
                if (path == "") return new Ref { Sym = j, Path = "" };
                int i = path.IndexOf('.');
                return Resolve(j.Kids[i < 0 ? path : path.Substring(0, i)], i < 0 ? "" : path.Substring(i + 1));
            }
            var t = (TableSym)s;
            if (t.Cols.TryGetValue(path, out var c)) return t.Alias == null ? Q(c) : Q(t.Alias) + "." + Q(c);
            return new Ref { Sym = t, Path = path };
        }

        static string Col(Sym s, string path) =>
            Resolve(s, path) as string ?? throw new InvalidOperationException("PostgreSQL provider: no column for " + path);

        static string PathOf(string prefix, string name) => prefix == "" ? name : prefix + "." + name;

        object Eval(DbExpression e)
        {
            switch (e)
            {
                case DbVariableReferenceExpression v: return Resolve(Lookup(v.VariableName), "");
                case DbPropertyExpression p:
                    if (p.Instance is DbNewInstanceExpression ni)
                        return Eval(ni.Arguments[Props(ni.ResultType).FindIndex(x => x.Name == p.Property.Name)]);
                    var r = Eval(p.Instance) as Ref ?? throw new NotSupportedException("PostgreSQL provider: property of a scalar");
                    return Resolve(r.Sym, PathOf(r.Path, p.Property.Name));
            }
            return Scalar(e);
        }

        void Expand(DbExpression e, string prefix, List<KeyValuePair<string, string>> list)
        {
            if (IsScalar(e.ResultType)) list.Add(new KeyValuePair<string, string>(prefix, Scalar(e)));
            else if (e is DbNewInstanceExpression ni)
            {
                var props = Props(e.ResultType);
                for (int i = 0; i < props.Count; i++) Expand(ni.Arguments[i], PathOf(prefix, props[i].Name), list);
            }
            else if (e is DbNullExpression) Leaves(e.ResultType, prefix, "", list, (t, rel) => Null(t));
            else
            {
                var r = Eval(e) as Ref ?? throw new NotSupportedException("PostgreSQL provider: structured " + e.ExpressionKind);
                Leaves(e.ResultType, prefix, "", list, (t, rel) => Col(r.Sym, PathOf(r.Path, rel)));
            }
        }

        static void Leaves(TypeUsage type, string prefix, string rel, List<KeyValuePair<string, string>> list, Func<TypeUsage, string, string> leaf)
        {
            if (IsScalar(type)) { list.Add(new KeyValuePair<string, string>(prefix, leaf(type, rel))); return; }
            foreach (var p in Props(type)) Leaves(p.TypeUsage, PathOf(prefix, p.Name), PathOf(rel, p.Name), list, leaf);
        }

        string Scalar(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c: return inline ? Literal(c.Value) : Param(c.Value, c.ResultType);
                case DbNullExpression _: return Null(e.ResultType);
                case DbParameterReferenceExpression pr: return "@" + pr.ParameterName;
                case DbVariableReferenceExpression _:
                case DbPropertyExpression _:
                    return Eval(e) as string ?? throw new NotSupportedException("PostgreSQL provider: structured value used as a scalar");
                case DbComparisonExpression cmp:
                    string op = cmp.ExpressionKind == DbExpressionKind.Equals ? " = " : cmp.ExpressionKind == DbExpressionKind.NotEquals ? " <> " :
                        cmp.ExpressionKind == DbExpressionKind.LessThan ? " < " : cmp.ExpressionKind == DbExpressionKind.LessThanOrEquals ? " <= " :
                        cmp.ExpressionKind == DbExpressionKind.GreaterThan ? " > " : " >= ";
                    return "(" + Scalar(cmp.Left) + op + Scalar(cmp.Right) + ")";
                case DbAndExpression and: return "(" + Scalar(and.Left) + " AND " + Scalar(and.Right) + ")";
                case DbOrExpression or: return "(" + Scalar(or.Left) + " OR " + Scalar(or.Right) + ")";
                case DbNotExpression not: return "(NOT " + Scalar(not.Argument) + ")";
                case DbIsNullExpression isn: return "(" + Scalar(isn.Argument) + " IS NULL)";
                case DbLikeExpression like:
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern) + (like.Escape is DbNullExpression ? "" : " ESCAPE " + Scalar(like.Escape)) + ")";
                case DbArithmeticExpression ar:
                    if (ar.ExpressionKind == DbExpressionKind.UnaryMinus) return "(-" + Scalar(ar.Arguments[0]) + ")";
                    string aop = ar.ExpressionKind == DbExpressionKind.Plus ? " + " : ar.ExpressionKind == DbExpressionKind.Minus ? " - " :
                        ar.ExpressionKind == DbExpressionKind.Multiply ? " * " : ar.ExpressionKind == DbExpressionKind.Divide ? " / " : " % ";
                    return "(" + Scalar(ar.Arguments[0]) + aop + Scalar(ar.Arguments[1]) + ")";
                case DbCaseExpression cs:
                    return "CASE" + string.Concat(cs.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(cs.Then[i])).ToList())
                        + " ELSE " + Scalar(cs.Else) + " END";
                case DbCastExpression cast:
                    {
                        var arg = Scalar(cast.Argument);
                        var to = Kind(cast.ResultType);
                        var from = Kind(cast.Argument.ResultType);
                        if ((to == PrimitiveTypeKind.Int32 || to == PrimitiveTypeKind.Int64 || to == PrimitiveTypeKind.Int16 || to == PrimitiveTypeKind.Byte)
                            && (from == PrimitiveTypeKind.Double || from == PrimitiveTypeKind.Single || from == PrimitiveTypeKind.Decimal))
                            arg = "trunc(" + arg + ")";
                        return "CAST(" + arg + " AS " + StoreType(cast.ResultType) + ")";
                    }
                case DbInExpression inx:
                    return inx.List.Count == 0 ? "FALSE" : "(" + Scalar(inx.Item) + " IN (" + string.Join(", ", inx.List.Select(Scalar).ToList()) + "))";
                case DbIsEmptyExpression ie: return "(NOT EXISTS (" + Sql(Relational(ie.Argument, "IsEmpty"), true) + "))";
                case DbElementExpression el:
                    {
                        var s = Relational(el.Argument, "Element");
                        Outputs(s);
                        if (s.Select.Count != 1) throw new NotSupportedException("PostgreSQL provider: element of a structured collection");
                        return "(" + Sql(s) + ")";
                    }
                case DbQuantifierExpression qe:
                    {
                        int mark = scope.Count;
                        var s = Input(qe.Input, x => x.Filterable);
                        var pred = Scalar(qe.Predicate);
                        scope.RemoveRange(mark, scope.Count - mark);
                        if (qe.ExpressionKind == DbExpressionKind.All) pred = "(NOT COALESCE(" + pred + ", FALSE))";
                        s.Where = s.Where == null ? pred : "(" + s.Where + " AND " + pred + ")";
                        return (qe.ExpressionKind == DbExpressionKind.All ? "(NOT EXISTS (" : "(EXISTS (") + Sql(s, true) + "))";
                    }
                case DbFunctionExpression f: return Function(f);
            }
            throw new NotSupportedException("PostgreSQL provider: no SQL for " + e.ExpressionKind);
        }

        string Function(DbFunctionExpression f)
        {
            var a = f.Arguments.Select(Scalar).ToList();
            string A(int i) => a[i];
            if (f.Function.NamespaceName != "Edm")
                return (f.Function.Schema == null ? "" : Q(f.Function.Schema) + ".") + Q(f.Function.Name) + "(" + string.Join(", ", a) + ")";
            switch (f.Function.Name)
            {
                case "Concat": return "(" + Text(f.Arguments[0], A(0)) + " || " + Text(f.Arguments[1], A(1)) + ")";
                case "Trim": return "btrim(" + A(0) + ")";
                case "LTrim": return "ltrim(" + A(0) + ")";
                case "RTrim": return "rtrim(" + A(0) + ")";
                case "ToUpper": return "upper(" + A(0) + ")";
                case "ToLower": return "lower(" + A(0) + ")";
                case "Length": return "char_length(" + A(0) + ")";
                case "Substring": return "substr(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "Reverse": return "reverse(" + A(0) + ")";
                case "Left": return "left(" + A(0) + ", " + A(1) + ")";
                case "Right": return "right(" + A(0) + ", " + A(1) + ")";
                case "Replace": return "replace(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "IndexOf": return "strpos(" + A(1) + ", " + A(0) + ")";
                case "Contains": return "(strpos(" + A(0) + ", " + A(1) + ") > 0)";
                case "StartsWith": return "(strpos(" + A(0) + ", " + A(1) + ") = 1)";
                case "EndsWith": return "(right(" + A(0) + ", char_length(" + A(1) + ")) = " + A(1) + ")";
                case "Year": case "Month": case "Day": case "Hour": case "Minute": case "DayOfYear":
                    return "CAST(EXTRACT(" + (f.Function.Name == "DayOfYear" ? "DOY" : f.Function.Name.ToUpperInvariant()) + " FROM " + A(0) + ") AS integer)";
                case "Second": return "CAST(floor(EXTRACT(SECOND FROM " + A(0) + ")) AS integer)";
                case "Millisecond": return "(CAST(floor(EXTRACT(MILLISECONDS FROM " + A(0) + ")) AS integer) % 1000)";
                case "TruncateTime": return "date_trunc('day', " + A(0) + ")";
                case "CreateDateTime": return "make_timestamp(" + string.Join(", ", a) + ")";
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "AddYears": case "AddMonths": case "AddDays": case "AddHours": case "AddMinutes": case "AddSeconds":
                    return "(" + A(0) + " + (" + A(1) + ") * INTERVAL '1 " + f.Function.Name.Substring(3, f.Function.Name.Length - 4).ToLowerInvariant() + "')";
                case "DiffYears": return "(" + Part("YEAR", A(1)) + " - " + Part("YEAR", A(0)) + ")";
                case "DiffMonths": return "((" + Part("YEAR", A(1)) + " - " + Part("YEAR", A(0)) + ") * 12 + " + Part("MONTH", A(1)) + " - " + Part("MONTH", A(0)) + ")";
                case "DiffDays": return "(CAST(" + A(1) + " AS date) - CAST(" + A(0) + " AS date))";
                case "DiffHours": return Diff("hour", 3600, a);
                case "DiffMinutes": return Diff("minute", 60, a);
                case "DiffSeconds": return Diff("second", 1, a);
                case "Abs": return "abs(" + A(0) + ")";
                case "Ceiling": return "ceiling(" + A(0) + ")";
                case "Floor": return "floor(" + A(0) + ")";
                case "Power": return "power(" + A(0) + ", " + A(1) + ")";
                case "Truncate": return "CAST(trunc(CAST(" + A(0) + " AS numeric), " + A(1) + ") AS " + StoreType(f.ResultType) + ")";
                case "Round":
                    return a.Count == 1 ? "CAST(round(CAST(" + A(0) + " AS numeric)) AS " + StoreType(f.ResultType) + ")"
                        : "CAST(round(CAST(" + A(0) + " AS numeric), " + A(1) + ") AS " + StoreType(f.ResultType) + ")";
                case "NewGuid": return "gen_random_uuid()";
            }
            // Unlisted canonical functions throw here, among them AddMilliseconds,
            // DiffMilliseconds, the bitwise functions and CurrentDateTimeOffset. The SQL Server
            // generator translates all of these.
            throw new NotSupportedException("PostgreSQL provider: no SQL for function Edm." + f.Function.Name);
        }

        static string Part(string part, string x) => "CAST(EXTRACT(" + part + " FROM " + x + ") AS integer)";

        static string Diff(string unit, int seconds, List<string> a) =>
            "CAST(EXTRACT(EPOCH FROM date_trunc('" + unit + "', " + a[1] + ") - date_trunc('" + unit + "', " + a[0] + ")) / " + seconds + " AS integer)";

        static string Text(DbExpression e, string sql) => Kind(e.ResultType) == PrimitiveTypeKind.String ? sql : "CAST(" + sql + " AS text)";

        string Param(object value, TypeUsage type)
        {
            // A byte constant is sent as a short with DbType.Int16. The SQL Server provider sends
            // it as a Byte parameter for tinyint.
            var p = new NpgsqlParameter("p" + Parameters.Count, DbTypeOf(type)) { Value = value is byte b ? (short)b : value };
            Parameters.Add(p);
            return "@" + p.ParameterName;
        }

        static string Null(TypeUsage t) => "CAST(NULL AS " + StoreType(t) + ")";

        // ---------- metadata helpers ----------

        static string Table(EntitySetBase set) => Q(set.Schema ?? "dbo") + "." + Q(set.Table ?? set.Name);

        static Dictionary<string, string> ColsOf(EntityTypeBase t) => t.Members.OfType<EdmProperty>().ToDictionary(p => p.Name, p => p.Name);

        static TypeUsage ElemOf(TypeUsage t) => ((CollectionType)t.EdmType).TypeUsage;

        static bool IsScalar(TypeUsage t) => t.EdmType is PrimitiveType || t.EdmType is EnumType;

        static List<EdmProperty> Props(TypeUsage t) => ((StructuralType)t.EdmType).Members.OfType<EdmProperty>().ToList();

        static PrimitiveTypeKind Kind(TypeUsage t) =>
            t.EdmType is EnumType en ? en.UnderlyingType.PrimitiveTypeKind : ((PrimitiveType)t.EdmType).PrimitiveTypeKind;

        public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        public static string StoreType(TypeUsage t)
        {
            switch (Kind(t))
            {
                case PrimitiveTypeKind.Boolean: return "boolean";
                // Byte widens to smallint here, where SQL Server uses tinyint.
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "integer";
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Double: return "double precision";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.Time: return "time";
                case PrimitiveTypeKind.Guid: return "uuid";
            }
            // DateTimeOffset and spatial kinds have no store type here and throw. SQL Server has
            // datetimeoffset, geography and geometry for them.
            throw new NotSupportedException("PostgreSQL provider: no store type for " + Kind(t));
        }

        public static DbType DbTypeOf(TypeUsage t)
        {
            switch (Kind(t))
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Time: return DbType.Time;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
            }
            // Unlisted kinds, DateTimeOffset among them, fall back to DbType.String rather than
            // failing.
            return DbType.String;
        }

        public static string Literal(object v)
        {
            switch (v)
            {
                case null: return "NULL";
                case bool b: return b ? "TRUE" : "FALSE";
                case byte _: case sbyte _: case short _: return "CAST(" + Convert.ToString(v, CultureInfo.InvariantCulture) + " AS smallint)";
                case int i: return i < 0 ? "(" + i + ")" : i.ToString(CultureInfo.InvariantCulture);
                case long l: return "CAST(" + l.ToString(CultureInfo.InvariantCulture) + " AS bigint)";
                case double d: return "CAST('" + d.ToString("R", CultureInfo.InvariantCulture) + "' AS double precision)";
                case float f: return "CAST('" + f.ToString("R", CultureInfo.InvariantCulture) + "' AS real)";
                case decimal m: return "CAST(" + m.ToString(CultureInfo.InvariantCulture) + " AS numeric)";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case DateTime dt: return "TIMESTAMP '" + dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
                case TimeSpan ts: return "INTERVAL '" + ts.ToString("c", CultureInfo.InvariantCulture) + "'";
                case Guid g: return "CAST('" + g + "' AS uuid)";
                case byte[] bytes: return "decode('" + BitConverter.ToString(bytes).Replace("-", "") + "', 'hex')";
            }
            // Values of other types throw here; DateTimeOffset is one of them. The SQL Server
            // generator writes a datetimeoffset literal for such a value.
            throw new NotSupportedException("PostgreSQL provider: no literal for " + v.GetType().Name);
        }
    }
}
