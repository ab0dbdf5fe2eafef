/*
 * Carries one imported equipment source's Name and No on top of ImportBaseDto.
 */
using Zalvotia.Ics.EquipmentManagement.Dto;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Importing;

public class ImporEquipmentSourceDto: ImportBaseDto
{
    public string Name { get; set; }
    public string No { get; set; }
}
