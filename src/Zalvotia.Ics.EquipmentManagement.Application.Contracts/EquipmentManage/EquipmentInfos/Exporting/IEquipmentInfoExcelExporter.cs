/*
 * Contract that writes a list of equipment DTOs to a file and returns, asynchronously, a
 * FileInfoModel that describes it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Exporting;

public interface IEquipmentInfoExcelExporter
{
    Task<FileInfoModel> ExportToFile(List<EquipmentInfoDto> equipmentInfos);
}
