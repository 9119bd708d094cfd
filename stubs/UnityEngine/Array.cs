// Stand-in for UnityScript's Array (UnityScript.Lang.dll): a list of objects that grows at the front.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length { get { return items.Count; } }

        public object this[int index] { get { return items[index]; } }

        /// <summary>Puts the item at the front and returns the new length.</summary>
        public int unshift(object item)
        {
            items.Insert(0, item);
            return items.Count;
        }
    }
}
