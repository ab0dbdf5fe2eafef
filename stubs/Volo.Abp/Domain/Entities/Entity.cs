// Stand-in for ABP's Entity: an entity with its key.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; set; }
}
