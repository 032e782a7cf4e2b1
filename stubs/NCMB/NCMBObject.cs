// Stands in for the NCMB SDK's NCMBObject and for the cloud itself: saved records live in memory
// for the life of the program. Callbacks are called at once.
using System.Collections.Generic;

namespace NCMB
{
    public class NCMBObject
    {
        // The cloud's data: every record saved, by class name.
        internal static readonly Dictionary<string, List<Dictionary<string, object>>> cloud = new Dictionary<string, List<Dictionary<string, object>>>();

        readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        Dictionary<string, object> record;

        public NCMBObject(string className) { this.className = className; }

        internal NCMBObject(string className, Dictionary<string, object> record) : this(className)
        {
            this.record = record;
            fields = new Dictionary<string, object>(record);
        }

        public object this[string key]
        {
            get { return fields[key]; }
            set { fields[key] = value; }
        }

        // The first save stores a new record; later ones update the same record.
        public void SaveAsync(NCMBCallback callback)
        {
            if (record == null)
            {
                record = new Dictionary<string, object>();
                Records(className).Add(record);
            }
            record.Clear();
            foreach (var f in fields) record[f.Key] = f.Value;
            if (callback != null) callback(null);
        }

        internal static List<Dictionary<string, object>> Records(string className)
        {
            List<Dictionary<string, object>> records;
            if (!cloud.TryGetValue(className, out records)) cloud[className] = records = new List<Dictionary<string, object>>();
            return records;
        }
    }
}
