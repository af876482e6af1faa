/*
 * Defines the Customer record for the sync framework. The class attribute maps it to the Customer
 * table, keyed on Id, and each property only reads and writes its own backing field.
 */
using Microsoft.Synchronization.Services;

namespace SQLiteDemo.Models
{
    [SyncEntityType(TableGlobalName = "Customer", TableLocalName = "[Customer]", KeyFields = "Id")]
    public class Customer : SqliteDemoScopeOfflineEntityBase
    {
        private int _Id;
        public int Id { get { return _Id; } set { _Id = value;  } }

        private string _Name;
        /// <summary>
        /// Name, City and Contact carry the nullable attribute, while Id, the key field, does not.
        /// </summary>
        [SyncEntityPropertyIsNullable]
        public string Name { get { return _Name; } set { _Name = value;  } }

        private string _City;
        [SyncEntityPropertyIsNullable]
        public string City { get { return _City; } set { _City = value;  } }

        private string _Contact;
        [SyncEntityPropertyIsNullable]
        public string Contact { get { return _Contact; } set { _Contact = value;  } }

    }
}
