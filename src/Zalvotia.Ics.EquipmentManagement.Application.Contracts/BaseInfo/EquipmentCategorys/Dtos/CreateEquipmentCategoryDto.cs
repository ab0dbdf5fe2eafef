/*
 * Input carrying the Name for a new equipment category.
 */
namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys.Dtos;

public class CreateEquipmentCategoryDto
{
    public string Name { get; set; }
}
