// Stand-in for ABP's IHasCreationTime: the repository sets CreationTime on insert.
using System;

namespace Volo.Abp.Auditing;

public interface IHasCreationTime
{
    DateTime CreationTime { get; set; }
}
