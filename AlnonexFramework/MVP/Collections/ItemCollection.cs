using System.Collections.Generic;

namespace Alnonex.Framework.MVP.Collections
{
    /// <summary>Items of a work item, each under its id.</summary>
    public class ItemCollection
    {
        private readonly Dictionary<string, object> items = new Dictionary<string, object>();

        /// <summary>Adds <paramref name="item"/> under <paramref name="id"/>; an item already there under that id is replaced.</summary>
        public void Add(object item, string id)
        {
            lock (items)
            {
                items[id] = item;
            }
        }

        /// <summary>The item under <paramref name="id"/>, or null.</summary>
        public object Get(string id)
        {
            lock (items)
            {
                object item;
                items.TryGetValue(id, out item);
                return item;
            }
        }
    }
}
