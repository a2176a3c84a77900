/*
 * Extension on RequestParameter that copies the elements of a list-valued Value that are of type T
 * into a new List<T>.
 */
using System.Collections.Generic;

namespace Zenberex.BelreMex.Contract.Data
{
    public static class ex_
    {
        public static List<T> GetList<T>(this RequestParameter parameter)
        {
            // Returns null, not an empty list, when Value is missing or is not an IList.
            if (parameter == null || null == parameter.Value)
                return null;
            if (!typeof(System.Collections.IList).IsAssignableFrom(parameter.Value.GetType()))
                return null;
            System.Collections.IList val = (System.Collections.IList)parameter.Value;
            List<T> list = new List<T>();
            for (var i = 0; i < val.Count; i++)
            {
                var o = val[i];
                if (o == null)
                    continue;
                // Null elements and elements of other types are dropped, so Value {1, "a", null,
                // 2} with T as int yields [1, 2].
                if (typeof(T).IsAssignableFrom(o.GetType()))
                    list.Add((T)o);
            }
            return list;
        }
    }
}
