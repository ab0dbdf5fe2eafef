/*
 * Contract that parses a file's raw bytes into a list of ImporEquipmentSourceDto rows.
 */
using System.Collections.Generic;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Importing;

public interface IEquipmentSourceListExcelDataReader
{
    List<ImporEquipmentSourceDto> GetEquipmentSourcesFromExcel(byte[] fileBytes);
}
