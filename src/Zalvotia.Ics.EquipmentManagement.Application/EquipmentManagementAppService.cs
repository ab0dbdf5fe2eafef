/*
 * Base class for the module's application services; its constructor selects the equipment
 * localization resource and this module's object-mapping context for every derived service.
 */
using Zalvotia.Ics.EquipmentManagement.Localization;
using Volo.Abp.Application.Services;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.EquipmentManagement
{
    /* Inherit your application services from this class. */
    public abstract class EquipmentManagementAppService : ApplicationService
    {
        protected EquipmentManagementAppService()
        {
            LocalizationResource = typeof(EquipmentManagementResource);
            // Makes ObjectMapper use the AutoMapper mapper registered for
            // EquipmentManagementApplicationModule.
            ObjectMapperContext = typeof(EquipmentManagementApplicationModule);
        }
    }
}
