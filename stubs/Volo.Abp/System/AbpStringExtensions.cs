// Stand-in for ABP's string extensions.
namespace System;

public static class AbpStringExtensions
{
    public static bool IsNullOrWhiteSpace(this string str)
    {
        return string.IsNullOrWhiteSpace(str);
    }
}
