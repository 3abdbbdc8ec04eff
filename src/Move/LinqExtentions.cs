/*
 * Adds ForEach to any sequence, calling the action on each element in enumeration order.
 */
using System.Collections.Generic;
using System;

namespace Move{
public static class LinqExtentions
{
    public static void ForEach<T>(this IEnumerable<T> values, Action<T> action)
    {
        foreach(T val in values){action(val);}
    }
}
}
