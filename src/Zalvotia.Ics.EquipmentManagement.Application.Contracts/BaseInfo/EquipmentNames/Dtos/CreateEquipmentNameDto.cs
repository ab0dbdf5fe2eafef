/*
 * Input for a new equipment name, holding its Name, its No and the id of its category.
 */
using System;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames.Dtos;

public class CreateEquipmentNameDto
{
    public string Name { get; set; }

    public string No { get; set; }

    public Guid EquipmentCategoryId { get; set; }
}
