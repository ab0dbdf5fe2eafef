/*
 * Builds the equipment list workbook by creating one sheet, writing twelve bold header columns on
 * row 0 and one row per EquipmentInfoDto below them. It then relies on the base class to save the
 * workbook to temporary blob storage and return the file handle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.DataExporting.Excel;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;
using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Exporting;

/// <summary>
/// 设备信息Excel导出器
/// </summary>
public class EquipmentInfoExcelExporter : NpoiExcelExporterBase, IEquipmentInfoExcelExporter
{
    private readonly IBlobContainer<TempFileSystemBlobContainer> _tempBlobContainer;

    public EquipmentInfoExcelExporter(IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer) : base(tempBlobContainer)
    {
        _tempBlobContainer = tempBlobContainer;
    }

    /// <summary>
    /// excel导出到文件
    /// </summary>
    /// <param name="equipmentInfos"></param>
    /// <returns></returns>
    public virtual async Task<FileInfoModel> ExportToFile(List<EquipmentInfoDto> equipmentInfos)
    {
        // The delegate runs synchronously inside CreateExcelPackage before the workbook is saved.
        return await CreateExcelPackage(
            "设备数据.xlsx",
            excelPackage =>
            {
                var sheet = excelPackage.CreateSheet("EquipmentInfo");

                // This order must match the selector order in AddObjects, because header i and
                // selector i share column i. Widths 5120 and 7680 are about 20 and 30 characters.
                var headers = new List<ExcelHeaderModel>
                {
                    new ExcelHeaderModel { HeaderText = "设备编码", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "设备名称", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "规格型号", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "设备牌照", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "设备分类", HeaderWidth = 7680 },
                    new ExcelHeaderModel { HeaderText = "使用地点", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "操作责任人", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "是否租赁", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "检验验收", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "进出场状态", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "进场时间", HeaderWidth = 5120 },
                    new ExcelHeaderModel { HeaderText = "出场时间", HeaderWidth = 5120 }
                };

                AddHeader(sheet, headers);

                // Operator names are joined with commas. The leased column shows "否" only when the
                // source name equals "自有". In/out state shows "在场" only for InOutState.In, and
                // missing times become empty text.
                AddObjects(
                    sheet, 2, equipmentInfos,
                    _ => _.Code,
                    _ => _.EquipmentNameName,
                    _ => _.Model,
                    _ => _.Card,
                    _ => _.EquipmentCategoryName,
                    _ => _.EquipmentUsePartName,
                    _ => string.Join(",", _.OperUsers.Select(_ => _.OperUserName)),
                    _ => _.EquipmentSourceName == "自有" ? "否" : "是",
                    _ =>
                    {
                        // A null IsQualified gives an empty cell. True gives "是" and false gives
                        // "否".
                        if (_.IsQualified == null) return "";

                        return !_.IsQualified.Value ? "否" : "是";
                    },
                    _ => _.CurrentInOutState == InOutState.In ? "在场" : "出场",
                    _ => _.InTime.HasValue ? _.InTime.Value.ToString("yyyy-MM-dd") : "",
                    _ => _.OutTime.HasValue ? _.OutTime.Value.Date.ToString("yyyy-MM-dd") : ""
                );
            });
    }
}
