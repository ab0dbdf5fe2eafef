// Stand-in for ABP's LocalizationResourceNameAttribute: names a localization resource class.
using System;

namespace Volo.Abp.Localization;

[AttributeUsage(AttributeTargets.Class)]
public class LocalizationResourceNameAttribute : Attribute
{
    public string Name { get; }

    public LocalizationResourceNameAttribute(string name)
    {
        Name = name;
    }
}
