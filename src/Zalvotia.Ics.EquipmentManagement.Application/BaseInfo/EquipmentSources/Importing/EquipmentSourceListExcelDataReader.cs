/*
 * Turns uploaded workbook bytes into equipment source import rows by passing ProcessExcelRow to
 * the base class's ProcessExcelFile as the row handler. Each handled row reads the name from
 * column 0 and the number from column 1, and problems are recorded in the row's Exception text
 * instead of being thrown.
 */
using Zalvotia.Ics.EquipmentManagement.DataExporting.Excel;
using NPOI.SS.UserModel;
using System.Collections.Generic;
using System;
using Volo.Abp.DependencyInjection;
using System.Text;
using Zalvotia.Ics.EquipmentManagement.Dto;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Importing;


public class EquipmentSourceListExcelDataReader : NpoiExcelImporterBase<ImporEquipmentSourceDto>, IEquipmentSourceListExcelDataReader, ITransientDependency
{
    public List<ImporEquipmentSourceDto> GetEquipmentSourcesFromExcel(byte[] fileBytes)
    {
        return ProcessExcelFile(fileBytes, ProcessExcelRow);
    }
    private ImporEquipmentSourceDto ProcessExcelRow(ISheet worksheet, int row)
    {
        // Blank rows yield null rather than a DTO.
        if (IsRowEmpty(worksheet, row))
        {
            return null;
        }

        var exceptionMessage = new StringBuilder();
        var equipmentSource = new ImporEquipmentSourceDto();

        try
        {
            // NPOI rows are zero-based, so the stored index matches Excel's numbering: sheet row 4
            // is saved as 5.
            equipmentSource.ExcelRowIndex = row + 1;
            // Both required reads share one builder, so a row missing name and number carries both
            // messages in one string.
            equipmentSource.Name = GetRequiredValueFromRowOrNull(worksheet, row, 0, "Name", exceptionMessage);
            equipmentSource.No = GetRequiredValueFromRowOrNull(worksheet, row, 1, "No", exceptionMessage);
            equipmentSource.Exception = exceptionMessage.ToString();
        }
        catch (System.Exception exception)
        {
            // An unexpected failure replaces any collected messages, and the row is still returned
            // with that message.
            equipmentSource.Exception = exception.Message;
        }

        return equipmentSource;
    }
}
