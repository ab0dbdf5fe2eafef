/*
 * Update input with the same fields as the create input and none added.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

public class UpdateEquipmentInfoDto : CreateEquipmentInfoDto
{
}
