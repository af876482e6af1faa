/*
 * Defines the Project record for the sync framework, mapped to the Project table and keyed on Id.
 * Each property only reads and writes its own backing field.
 */
using System;
using Microsoft.Synchronization.Services;

namespace SQLiteDemo.Models
{
    [SyncEntityType(TableGlobalName = "Project", TableLocalName = "[Project]", KeyFields = "Id")]
    public class Project : SqliteDemoScopeOfflineEntityBase
    {
        private int _Id;
        public int Id { get { return _Id; } set { _Id = value;  } }

        /// <summary>
        /// Nullable, so a project may have no customer. The setter only stores the number and does
        /// not check it against any Customer.
        /// </summary>
        private System.Nullable<int> _CustomerId;
        [SyncEntityPropertyIsNullable]
        public System.Nullable<int> CustomerId { get { return _CustomerId; } set { _CustomerId = value;  } }

        private string _Name;
        [SyncEntityPropertyIsNullable]
        public string Name { get { return _Name; } set { _Name = value;  } }

        private string _Description;
        [SyncEntityPropertyIsNullable]
        public string Description { get { return _Description; } set { _Description = value;  } }

        /// <summary>
        /// Nullable, so a missing due date stays null rather than becoming a default DateTime.
        /// </summary>
        private System.Nullable<DateTime> _DueDate;
        [SyncEntityPropertyIsNullable]
        public System.Nullable<DateTime> DueDate { get { return _DueDate; } set { _DueDate = value;  } }

    }
}
