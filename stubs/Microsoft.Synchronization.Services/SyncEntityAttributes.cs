// Stand-in for the Sync Framework's service assembly (Microsoft.Synchronization.Services), which no
// registry serves: only the attributes that the sync scopes' entity classes carry. No sync runtime.
using System;

namespace Microsoft.Synchronization.Services
{
    /// <summary>
    /// Names an entity's table on the server (global) and on the client (local), and its key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SyncEntityTypeAttribute : Attribute
    {
        public string TableGlobalName { get; set; }
        public string TableLocalName { get; set; }
        public string KeyFields { get; set; }
    }

    /// <summary>
    /// Marks an entity property whose column may hold null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SyncEntityPropertyIsNullableAttribute : Attribute
    {
    }
}
