/*
 * Describes a customer record as a sync entity that SQLite can also store locally; each property
 * only reads or writes its backing field, with no checks.
 */
using Microsoft.Synchronization.Services;
using SQLite;

namespace JalsaTra.DORMEREX.Sync.Models
{
    /// <summary>
    /// Id is the key field the sync uses to match this record, and it is also the SQLite primary
    /// key below.
    /// </summary>
    [SyncEntityType(TableGlobalName = "Customer", TableLocalName = "[Customer]", KeyFields = "Id")]
    public class Customer : DefaultScopeOfflineEntityBase
    {
        private int _Id;
        private string _Name;
        private string _City;
        private string _Contact;

        /// <summary>
        /// With AutoIncrement, SQLite assigns Id when a row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        /// <summary>
        /// Name, City and Contact are all marked nullable for sync, so each may hold null.
        /// </summary>
        [SyncEntityPropertyIsNullable]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        [SyncEntityPropertyIsNullable]
        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                this._City = value;
            }
        }

        [SyncEntityPropertyIsNullable]
        public string Contact
        {
            get
            {
                return this._Contact;
            }
            set
            {
                this._Contact = value;
            }
        }
    }
}
