/*
 * Exports a list of source DTOs to a file and returns a FileInfoModel that gives the file's name,
 * type and storage token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Exporting;

public interface IEquipmentSourceExcelExporter
{
    Task<FileInfoModel> ExportToFile(List<EquipmentSourceDto> equipmentSources);
}
