// Stands in for TableDependency.SqlClient (SQL Server change notifications) on PostgreSQL: event, change type and filter types.
namespace TableDependency.SqlClient.Base.Enums
{
    public enum ChangeType { None, Delete, Insert, Update }
}

namespace TableDependency.SqlClient.Base.Abstracts
{
    public interface ITableDependencyFilter
    {
        string Translate();
    }
}

namespace TableDependency.SqlClient.Base.EventArgs
{
    using TableDependency.SqlClient.Base.Enums;

    public class RecordChangedEventArgs<T> : System.EventArgs where T : class, new()
    {
        public RecordChangedEventArgs(ChangeType changeType, T entity, T entityOldValues = null)
        {
            ChangeType = changeType;
            Entity = entity;
            EntityOldValues = entityOldValues;
        }

        public ChangeType ChangeType { get; }
        public T Entity { get; }
        /// <summary>The row before an update, when the dependency was made with includeOldValues.</summary>
        public T EntityOldValues { get; }
    }

    public delegate void ChangedEventHandler<T>(object sender, RecordChangedEventArgs<T> e) where T : class, new();
}
