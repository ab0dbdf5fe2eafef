// Stand-in for ABP's conventional controllers: a public class named *AppService that implements
// IApplicationService is a controller.
using System.Reflection;
using Microsoft.AspNetCore.Mvc.Controllers;
using Volo.Abp.Application.Services;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAppServiceControllerFeatureProvider : ControllerFeatureProvider
{
    protected override bool IsController(TypeInfo typeInfo)
    {
        return typeInfo.IsPublic && !typeInfo.IsAbstract && !typeInfo.IsGenericType &&
               typeof(IApplicationService).IsAssignableFrom(typeInfo) && typeInfo.Name.EndsWith("AppService");
    }
}
