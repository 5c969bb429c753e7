using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class IListExtentions
{
    /// <summary>
    /// In-place Fisher–Yates shuffle; the int Range excludes count, so every swap stays inside the
    /// list.
    /// </summary>
    public static void Shuffle<T>(this IList<T> ts)
    {
        var count = ts.Count;
        var last = count - 1;
        for (var i = 0; i < last; ++i)
		{
            // The upper bound is exclusive, so random lies in i..count-1. Lists with fewer than two
            // items stay as they are.
            var random = UnityEngine.Random.Range(i, count);
            var tmp = ts[i];
            ts[i] = ts[random];
            ts[random] = tmp;
        }
    }
}
