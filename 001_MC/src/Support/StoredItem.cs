/*
 * Holds a named item's timestamps, an optional label and a property table that is created on first
 * access through Properties.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Support
{
    internal class StoredItem
    {
        internal string LabelValue;
        internal DateTime CreatedAt;
        internal DateTime ModifiedAt;
        internal string ItemName;
        internal Hashtable PropertyBag;

        internal StoredItem(string itemName, DateTime createdAt,
            DateTime modifiedAt)
        {
            this.ItemName = itemName;
            this.CreatedAt = createdAt;
            this.ModifiedAt = modifiedAt;
        }

        public string Label { get { return LabelValue; } }

        public DateTime Created { get { return CreatedAt; } }
        public DateTime Modified { get { return ModifiedAt; } }
        public string Name { get { return ItemName; } }

        public IDictionary Properties {
            get {
                // Creating the table lazily keeps PropertyBag null for items whose properties are
                // never read.
                if (PropertyBag == null) {
                    PropertyBag = new Hashtable();
                }
                return PropertyBag;
            }
        }

        internal bool ExceedsLimit {
            // Stays false after Properties merely creates an empty table, and becomes true once
            // the table holds at least one entry.
            get { return PropertyBag != null && PropertyBag.Count > 0; }
        }
    }
}
