// Stand-in for ABP's collection extensions.
namespace System.Collections.Generic;

public static class AbpCollectionExtensions
{
    public static bool IsNullOrEmpty<T>(this ICollection<T> source)
    {
        return source == null || source.Count <= 0;
    }
}
