// Stand-in for the UnityScript and Boo runtimes: only what src/ calls.
using System;
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : ArrayList
    {
    }

    public static class UnityRuntimeServices
    {
        class ListEnumerator : IEnumerator
        {
            public IList list;
            public int index = -1;

            public object Current => list[index];

            public bool MoveNext() => ++index < list.Count;

            public void Reset() => index = -1;
        }

        public static IEnumerator GetEnumerator(object list) => new ListEnumerator { list = (IList) list };

        // Writes the loop variable back into the list.
        public static void Update(IEnumerator enumerator, object value)
        {
            var e = (ListEnumerator) enumerator;
            e.list[e.index] = value;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) => Convert.ChangeType(value, toType);
    }
}
