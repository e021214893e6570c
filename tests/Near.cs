/*
 * Lets Assert.Equal accept two tuples when each item, converted to float, differs by at most
 * 0.001.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>Compares tuples of floats to within 0.001.</summary>
class Near : IEqualityComparer<ITuple>
{
    public bool Equals(ITuple a, ITuple b)
    {
        for (int i = 0; i < a.Length; i++)
            if (Math.Abs(Convert.ToSingle(a[i]) - Convert.ToSingle(b[i])) > 1e-3f) return false;
        return a.Length == b.Length;
    }

    public int GetHashCode(ITuple t) => 0;
}
