/*
 * Base for imported Excel rows; a row counts as importable only while Exception is null or empty.
 */
namespace Zalvotia.Ics.EquipmentManagement.Dto;

/// <summary>
/// 导入数据基类：Excel 行号与该行的错误
/// </summary>
public class ImportBaseDto
{
    public int ExcelRowIndex { get; set; }

    public string Exception { get; set; }

    public bool CanBeImported()
    {
        return string.IsNullOrEmpty(Exception);
    }
}
