// Stands in for the NCMB SDK's NCMBQuery: searches and counts the in-memory cloud of NCMBObject.
// Callbacks are called at once.
using System.Collections.Generic;
using System.Linq;

namespace NCMB
{
    public class NCMBQuery<T> where T : NCMBObject
    {
        readonly string className;
        string order;

        public int Limit { get; set; } = 100;

        public NCMBQuery(string className) { this.className = className; }

        public NCMBQuery<T> OrderByDescending(string key)
        {
            order = key;
            return this;
        }

        public void FindAsync(NCMBQueryCallback<T> callback)
        {
            IEnumerable<Dictionary<string, object>> records = NCMBObject.Records(className);
            if (order != null) records = records.OrderByDescending(r => r.GetValueOrDefault(order));
            callback(records.Take(Limit).Select(r => (T)new NCMBObject(className, r)).ToList(), null);
        }

        public void CountAsync(NCMBCountCallback callback)
        {
            callback(NCMBObject.Records(className).Count, null);
        }
    }
}
