// Stand-in for ABP's EntityDto: a DTO with the entity's Id.
namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}
