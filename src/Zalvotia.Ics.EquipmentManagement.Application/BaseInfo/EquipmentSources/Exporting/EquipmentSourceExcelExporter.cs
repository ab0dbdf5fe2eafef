/*
 * Writes a list of equipment sources into an Excel workbook named 设备来源.xlsx and returns it as a
 * FileInfoModel. The inherited CreateExcelPackage hands the callback a workbook, and the callback
 * adds one sheet, writes two column headers, then fills one row per DTO. The temp blob container
 * is passed to the base class and also kept in a field.
 */
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;
using Zalvotia.Ics.EquipmentManagement.DataExporting.Excel;
using Zalvotia.Ics.StaffManagement.FileManage;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.BlobStoring;
using NPOI.SS.UserModel;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Exporting;

public class EquipmentSourceExcelExporter : NpoiExcelExporterBase, IEquipmentSourceExcelExporter
{
    private readonly IBlobContainer<TempFileSystemBlobContainer> _tempBlobContainer;
    public EquipmentSourceExcelExporter(

        IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer) : base(tempBlobContainer)
    {
        _tempBlobContainer = tempBlobContainer;
    }

    public virtual async Task<FileInfoModel> ExportToFile(List<EquipmentSourceDto> equipmentSources)
    {
        return await CreateExcelPackage(
            "设备来源.xlsx",
            excelPackage =>
            {
                var sheet = excelPackage.CreateSheet("EquipmentSource");

                // Both columns get width 40*128 = 5120, and the header order must match the
                // selector order given to AddObjects.
                var headers = new List<ExcelHeaderModel>
                {
                      new ExcelHeaderModel{HeaderText="设备来源名称",HeaderWidth=40*128},
                      new ExcelHeaderModel{HeaderText="设备来源编码",HeaderWidth=40*128}
                };
                AddHeader(
                    sheet,
                    headers
                );

                // Each selector fills one column in order, so Name goes under the first header and
                // No under the second.
                AddObjects(
                    sheet, 2, equipmentSources,
                    _ => _.Name,
                    _ => _.No
                    );
            }
        );
    }
}
