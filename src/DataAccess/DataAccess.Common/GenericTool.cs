using System.Collections.Generic;
using System.Collections;

namespace DataAccess
{
    public class GenericTool<T>
    {
        /// <summary>
        /// Converts an System.Collection.Generic.IList<T> to an array of T.
        /// </summary>
        /// <param name="ls">A System.Collection.Generic.IList<T>.</param>
        /// <returns>An array of T convert from the IList<T>.</returns>
        public static T[] InterfaceToArray(IList<T> ls)
        {
            List<T> l = new List<T>();
            l.AddRange(ls);
            return l.ToArray();
        }
    }
}
