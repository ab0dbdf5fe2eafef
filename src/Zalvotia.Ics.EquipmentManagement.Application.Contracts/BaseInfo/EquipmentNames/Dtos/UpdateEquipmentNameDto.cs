/*
 * Update input that inherits Name, No and EquipmentCategoryId from the create input.
 */
namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames.Dtos;

public class UpdateEquipmentNameDto : CreateEquipmentNameDto
{
}
