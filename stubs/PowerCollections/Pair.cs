// Stand-in for Wintellect.PowerCollections' Pair<TFirst, TSecond> (PowerCollections library): src/ only names the type.
namespace Wintellect.PowerCollections
{
    public struct Pair<TFirst, TSecond>
    {
    }
}
