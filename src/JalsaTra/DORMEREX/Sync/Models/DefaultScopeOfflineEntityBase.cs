using System;

namespace JalsaTra.DORMEREX.Sync.Models
{
    /// <summary>
    /// Base of the DefaultScope entities: the sync state that the local store keeps on each row.
    /// IsDirty marks a row for upload, IsTombstone a row deleted here but kept until it syncs.
    /// </summary>
    public class DefaultScopeOfflineEntityBase
    {
        public bool IsDirty { get; set; }
        public bool IsTombstone { get; set; }
        public DateTime DateModified { get; set; }
    }
}
