/*
 * Update input that inherits all fields from the create input.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;

public class UpdateEquipmentInOutRecordDto : CreateEquipmentInOutRecordDto
{
}
