/*
 * Provides the shared steps for Excel exports built with NPOI. A subclass calls CreateExcelPackage
 * with a file name and a delegate, and the delegate fills a fresh XSSFWorkbook using AddHeader and
 * AddObjects. The finished workbook is then serialized and stored in the temporary blob container
 * under the file's token. ExcelHeaderModel carries one column's header text and optional width for
 * the list form of AddHeader. Headers go on row 0 and data rows start at row 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.StaffManagement.FileManage;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Volo.Abp.Application.Services;
using Volo.Abp.BlobStoring;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.EquipmentManagement.DataExporting.Excel;

public class ExcelHeaderModel
{
    /// <summary>
    /// 表头文本
    /// </summary>
    public string HeaderText { get; set; }

    /// <summary>
    /// 列宽
    /// </summary>
    public int? HeaderWidth { get; set; }
}

/// <summary>
/// Excel导出器基类
/// </summary>
public abstract class NpoiExcelExporterBase : EquipmentManagementAppService, ITransientDependency
{
    private readonly IBlobContainer<TempFileSystemBlobContainer> _tempBlobContainer;

    public NpoiExcelExporterBase(IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer)
    {
        _tempBlobContainer = tempBlobContainer;
    }

    /// <summary>
    /// 导出到文件
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <param name="creator">创建插入具体数据的委托</param>
    /// <returns></returns>
    protected async Task<FileInfoModel> CreateExcelPackage(string fileName, Action<XSSFWorkbook> creator)
    {
        // The returned FileInfoModel is the handle the caller gets back, and its FileToken is the
        // key under which Save stores the bytes.
        var file = new FileInfoModel(fileName, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");

        var wb = new XSSFWorkbook();

        // The delegate must finish building the workbook here, because Save writes it straight
        // afterwards.
        creator(wb);

        await Save(wb, file);

        return file;
    }

    protected void AddHeader(ISheet sheet, List<ExcelHeaderModel> excelHeaderModels)
    {
        if (excelHeaderModels.Count == 0)
        {
            return;
        }

        // Row 0 has to exist before the per-column overload runs, because that overload fetches it
        // with GetRow(0) rather than creating it.
        sheet.CreateRow(0);
        
          for (var i = 0; i < excelHeaderModels.Count; i++)
        {
            AddHeader(
                sheet,
                i,
                excelHeaderModels[i].HeaderText,
                excelHeaderModels[i].HeaderWidth
            );
        }
    }

    /// <summary>
    /// 在Excel表的第一行 <see cref="sheet"/> <paramref name="columnIndex"/> 设置列头
    /// </summary>
    /// <param name="sheet"></param>
    /// <param name="columnIndex"></param>
    /// <param name="headerText"></param>
    /// <param name="columnWidth"></param>
    protected void AddHeader(ISheet sheet, int columnIndex, string headerText,int? columnWidth=null)
    {
        var cell = sheet
            .GetRow(0)
            .CreateCell(columnIndex);
        
        if (columnWidth.HasValue)
        {
            // NPOI column widths are in 1/256 of a character, so 5120 gives about 20 characters.
            sheet.SetColumnWidth(columnIndex, columnWidth.Value);
        }
        
        cell.SetCellValue(headerText);

        // A new style and a new font are created for each header cell instead of being shared.
        var headStyle = sheet.Workbook.CreateCellStyle();
        var headerFont = sheet.Workbook.CreateFont();
        headerFont.IsBold = true;
        headerFont.FontHeightInPoints = 12;
        headStyle.SetFont(headerFont);
        cell.CellStyle = headStyle;
    }

    /// <summary>
    /// 在Excel表添加多行数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="sheet"></param>
    /// <param name="startRowIndex"></param>
    /// <param name="items"></param>
    /// <param name="propertySelectors"></param>
    protected void AddObjects<T>(ISheet sheet, int startRowIndex, IList<T> items,
        params Func<T, object>[] propertySelectors)
    {
        // A null or empty item list or selector list writes nothing, not even empty rows.
        if (items.IsNullOrEmpty() || propertySelectors.IsNullOrEmpty())
        {
            return;
        }

        // Row i holds item i-1, so three items fill rows 1 to 3 under the header. Selector j fills
        // column j.
        for (var i = 1; i <= items.Count; i++)
        {
            var row = sheet.CreateRow(i);

            for (var j = 0; j < propertySelectors.Length; j++)
            {
                var cell = row.CreateCell(j);
                var value = propertySelectors[j](items[i - 1]);

                // A null value leaves the cell created but empty. Any other value is stored as
                // text via ToString.
                if (value != null)
                {
                    cell.SetCellValue(value.ToString());
                }
            }
        }
    }

    /// <summary>
    /// NPOI相当于普通excel操作，此处不需要释放缓存
    /// </summary>
    protected async Task Save(XSSFWorkbook excelPackage, FileInfoModel file)
    {
        using var stream = new MemoryStream();

        excelPackage.Write(stream);
        // Write serializes the whole workbook into the memory stream, and ToArray hands those
        // bytes to the blob store.
        await _tempBlobContainer.SaveAsync(file.FileToken, stream.ToArray()).ConfigureAwait(false);
    }

    /// <summary>
    /// 设置单元格内容的显示格式
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="dataFormat">格式：yyyy-mm-dd，需转换为System.DateTime类型</param>
    protected void SetCellDataFormat(ICell cell, string dataFormat)
    {
        if (cell == null)
        {
            return;
        }

        var cellStyle = cell.Sheet.Workbook.CreateCellStyle();
        var format = cell.Sheet.Workbook.CreateDataFormat();
        cellStyle.DataFormat = format.GetFormat(dataFormat);
        cell.CellStyle = cellStyle;

        // Only text that DateTime.TryParse accepts is turned into a date value, so the format
        // applies to it. Other text keeps its string and only gains the style.
        if (DateTime.TryParse(cell.StringCellValue, out var dateTime))
        {
            cell.SetCellValue(dateTime);
        }
    }
}
