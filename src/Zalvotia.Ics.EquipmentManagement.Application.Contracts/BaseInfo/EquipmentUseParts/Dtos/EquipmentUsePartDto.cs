/*
 * A use part as returned to clients: its Guid id, Name and No.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts.Dtos;

public class EquipmentUsePartDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string No { get; set; }
}
