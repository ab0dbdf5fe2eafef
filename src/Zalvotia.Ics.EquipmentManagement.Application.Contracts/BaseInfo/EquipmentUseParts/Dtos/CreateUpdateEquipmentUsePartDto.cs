/*
 * Input holding a use part's Name and No.
 */
namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts.Dtos;

public class CreateUpdateEquipmentUsePartDto
{
    public string Name { get; set; }

    public string No { get; set; }
}
