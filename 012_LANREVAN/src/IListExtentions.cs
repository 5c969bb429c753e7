using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class IListExtentions
{
    public static void Shuffle<T>(this IList<T> ts)
    {
        var count = ts.Count;
        var last = count - 1;
        for (var i = 0; i < last; i++)
        {
            // The upper bound is exclusive, so r lies in i..count-1. Lists with fewer than two
            // items stay as they are.
            var r = Random.Range(i, count);
            var tmp = ts[i];
            ts[i] = ts[r];
            ts[r] = tmp;
        }
    }
}
