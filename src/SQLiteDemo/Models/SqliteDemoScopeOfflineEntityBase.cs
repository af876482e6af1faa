namespace SQLiteDemo.Models
{
    /// <summary>
    /// Base of the SqliteDemoScope entities.
    /// </summary>
    public class SqliteDemoScopeOfflineEntityBase
    {
    }
}
