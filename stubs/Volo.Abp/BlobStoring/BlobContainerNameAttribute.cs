// Stand-in for ABP's BlobContainerNameAttribute: the name of a container class's folder.
using System;

namespace Volo.Abp.BlobStoring;

[AttributeUsage(AttributeTargets.Class)]
public class BlobContainerNameAttribute : Attribute
{
    public string Name { get; }

    public BlobContainerNameAttribute(string name)
    {
        Name = name;
    }
}
