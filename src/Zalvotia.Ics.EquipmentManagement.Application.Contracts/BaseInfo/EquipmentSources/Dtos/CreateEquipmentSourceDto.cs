/*
 * Input for a new equipment source, holding its Name and No.
 */
namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;

public class CreateEquipmentSourceDto
{
    public string Name { get; set; }

    public string No { get; set; }
}
