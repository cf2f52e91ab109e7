// Working replacement for the UnityScript runtime's UnityScript.Lang: Array, the growable list of
// UnityScript code. Only the members the scripts call.
using System.Collections;
using System.Linq;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        /// <summary>Appends a value and returns the new length.</summary>
        public int push(object value) { return InnerList.Add(value) + 1; }

        public int length { get { return Count; } }

        public object this[int index] { get { return InnerList[index]; } set { InnerList[index] = value; } }

        /// <summary>Ascending.</summary>
        public void Sort() { InnerList.Sort(); }

        public void Reverse() { InnerList.Reverse(); }

        public override string ToString() { return string.Join(",", InnerList.Cast<object>()); }
    }
}
