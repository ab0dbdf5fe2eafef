/*
 * Update input that inherits the create input unchanged, so it carries only Name.
 */
namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys.Dtos;

public class UpdateEquipmentCategoryDto : CreateEquipmentCategoryDto
{
}
