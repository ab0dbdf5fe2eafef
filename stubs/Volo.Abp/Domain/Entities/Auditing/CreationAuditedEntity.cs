// Stand-in for ABP's CreationAuditedEntity: an entity with the time it was inserted.
using System;
using Volo.Abp.Auditing;

namespace Volo.Abp.Domain.Entities.Auditing;

public abstract class CreationAuditedEntity<TKey> : Entity<TKey>, IHasCreationTime
{
    public virtual DateTime CreationTime { get; set; }
}
