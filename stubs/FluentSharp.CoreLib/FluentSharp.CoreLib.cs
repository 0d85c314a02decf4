/*
 * Stand-in for the FluentSharp.CoreLib library, which no registry serves: its one member that the
 * program calls, the "where" filter over a sequence.
 */
namespace FluentSharp.CoreLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class ExtensionMethods_IEnumerable
    {
        public static List<T> where<T>(this IEnumerable<T> list, Func<T, bool> predicate)
        {
            return list.Where(predicate).ToList();
        }
    }
}
