/*
 * Update input that inherits Name and No from the create input.
 */
namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;

public class UpdateEquipmentSourceDto : CreateEquipmentSourceDto
{
}
