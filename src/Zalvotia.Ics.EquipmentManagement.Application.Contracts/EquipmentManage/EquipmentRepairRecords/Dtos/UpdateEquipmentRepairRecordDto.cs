/*
 * Update input that inherits all fields from CreateEquipmentRepairRecordDto.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords.Dtos;

public class UpdateEquipmentRepairRecordDto : CreateEquipmentRepairRecordDto
{
}
