/*
 * A category as returned to clients, with its Guid id from EntityDto.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys.Dtos;

public class EquipmentCategoryDto : EntityDto<Guid>
{
    public string Name { get; set; }
}
