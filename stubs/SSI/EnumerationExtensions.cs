// Stand-in for the maker's shared framework (SSI): enum helpers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SSI
{
    public static class EnumerationExtensions
    {
        /// <summary>
        /// Every value of the enumeration T, in declaration order.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
