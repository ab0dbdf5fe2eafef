/*
 * Marker type whose attribute gives the localization resource the name EquipmentManagement.
 */
using Volo.Abp.Localization;

namespace Zalvotia.Ics.EquipmentManagement.Localization;

[LocalizationResourceName("EquipmentManagement")]
public class EquipmentManagementResource
{
}
