/*
 * Turns the bytes of an .xlsx file into a list of entities. Every sheet is read, and each row
 * after the first is handed to a caller-supplied delegate that builds one entity from the sheet
 * and row number. Rows whose delegate returns null or throws are left out. The value helpers read
 * a single cell as text for such delegates, and the required-value helper appends the column name
 * to a shared message builder when the cell is blank.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Zalvotia.Ics.EquipmentManagement.DataExporting.Excel;

/// <summary>
/// NPOIExcel导入基类
/// </summary>
public abstract class NpoiExcelImporterBase<TEntity>
{
    protected List<TEntity> ProcessExcelFile(byte[] fileBytes, Func<ISheet, int, TEntity> processExcelRow)
    {
        var entities = new List<TEntity>();

        using (var sm = new MemoryStream(fileBytes))
        {
            var workbook = new XSSFWorkbook(sm);

            // Entities from all sheets are merged into one list in sheet order.
            for (var i = 0; i < workbook.NumberOfSheets; i++)
            {
                var worksheet = workbook.GetSheetAt(i);

                var dealResult = ProcessWorksheet(worksheet, processExcelRow);

                entities.AddRange(dealResult);
            }
        }

        return entities;
    }

    protected List<TEntity> ProcessWorksheet(ISheet worksheet, Func<ISheet, int, TEntity> processExcelRow)
    {
        var entities = new List<TEntity>();

        var rowEnumerator = worksheet.GetRowEnumerator();
        rowEnumerator.Reset();

        var index = 0;
        while (rowEnumerator.MoveNext())
        {
            // The first row the enumerator yields is treated as the header and skipped.
            if (index == 0)
            {
                index++;
            }
            else
            {
                try
                {
                    // The delegate gets the sheet and the row's actual RowNum, so it can read
                    // cells with the helpers below. An exception only drops this row, and
                    // processing continues with the next one.
                    var entityResult = processExcelRow(worksheet, ((IRow)rowEnumerator.Current).RowNum);

                    if (entityResult != null)
                    {
                        entities.Add(entityResult);
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        return entities;
    }

    protected string GetRequiredValueFromRowOrNull(ISheet worksheet, int row, int column, string columnName,
        StringBuilder exceptionMessage, CellType? cellType = null)
    {
        var cell = worksheet
                   .GetRow(row)
                   .GetCell(column);

        // Forcing a cell type, such as String for a numeric cell, lets StringCellValue return its
        // text.
        if (cellType != null)
        {
            cell.SetCellType((CellType)cellType);
        }


        var value = cell.StringCellValue;

        if (value != null && !string.IsNullOrWhiteSpace(value))
        {
            return value;
        }

        // A blank value appends the column name to exceptionMessage and returns null, so several
        // missing columns can build up in one builder.
        exceptionMessage.Append(columnName);
        return null;
    }

    protected string GetOptionalValueFromRowOrNull(ISheet worksheet, int row, int column, StringBuilder exceptionMessage,CellType? cellType = null)
    {
        var cell = worksheet.GetRow(row).GetCell(column);

        // A missing cell counts as empty and returns string.Empty. This helper never writes to
        // exceptionMessage.
        if (cell==null)
        {
            return string.Empty;
        }

        if (cellType != null)
        {
            cell.SetCellType((CellType)cellType);
        }

        var value = cell.StringCellValue;

        if (value != null && !string.IsNullOrWhiteSpace(value))
        {
            return value;
        }

        return string.Empty;
    }

    protected bool IsRowEmpty(ISheet worksheet, int row)
    {
        // Only the first existing cell is checked, so a missing row, a row without cells or a
        // blank first cell counts as empty.
        var firstCell = worksheet.GetRow(row)?.Cells.FirstOrDefault();

        return firstCell == null || string.IsNullOrWhiteSpace(firstCell.ToString());
    }
}
