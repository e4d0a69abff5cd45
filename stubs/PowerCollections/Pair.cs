// Stand-in for Wintellect.PowerCollections' Pair<TFirst, TSecond> (PowerCollections library): a value pair with equality.
using System;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    [Serializable]
    public struct Pair<TFirst, TSecond> : IEquatable<Pair<TFirst, TSecond>>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second) { First = first; Second = second; }

        public bool Equals(Pair<TFirst, TSecond> other) =>
            EqualityComparer<TFirst>.Default.Equals(First, other.First) && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);

        public override bool Equals(object obj) => obj is Pair<TFirst, TSecond> other && Equals(other);

        public override int GetHashCode() =>
            EqualityComparer<TFirst>.Default.GetHashCode(First) * 397 ^ EqualityComparer<TSecond>.Default.GetHashCode(Second);

        public static bool operator ==(Pair<TFirst, TSecond> a, Pair<TFirst, TSecond> b) => a.Equals(b);
        public static bool operator !=(Pair<TFirst, TSecond> a, Pair<TFirst, TSecond> b) => !a.Equals(b);

        public override string ToString() => "First: " + First + ", Second: " + Second;
    }
}
