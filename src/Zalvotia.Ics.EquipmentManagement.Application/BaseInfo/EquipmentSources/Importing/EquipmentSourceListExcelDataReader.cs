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
        if (IsRowEmpty(worksheet, row))
        {
            return null;
        }

        var exceptionMessage = new StringBuilder();
        var equipmentSources = new ImporEquipmentSourceDto();

        try
        {
            equipmentSources.ExcelRowIndex = row + 1;
            equipmentSources.Name = GetRequiredValueFromRowOrNull(worksheet, row, 0, "Name", exceptionMessage);
            equipmentSources.No = GetRequiredValueFromRowOrNull(worksheet, row, 1, "No", exceptionMessage);
            equipmentSources.Exception = exceptionMessage.ToString();
        }
        catch (System.Exception exception)
        {
            equipmentSources.Exception = exception.Message;
        }

        return equipmentSources;
    }
}
