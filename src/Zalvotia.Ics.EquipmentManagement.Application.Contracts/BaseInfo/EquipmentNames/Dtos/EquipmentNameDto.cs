/*
 * An equipment name as returned to clients; EquipmentCategoryName carries a category text that the
 * EquipmentName entity itself does not store.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames.Dtos;

public class EquipmentNameDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string No { get; set; }

    public Guid EquipmentCategoryId { get; set; }

    public string EquipmentCategoryName { get; set; }
}
