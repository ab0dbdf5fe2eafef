/*
 * Update input that inherits all fields from the create input.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords.Dtos;

public class UpdateEquipmentTestRecordDto : CreateEquipmentTestRecordDto
{
}
