// Stand-in for ABP's auto API routes: /api/app/{service}[/{id}][/{tail}], the verb from the method
// name's prefix (Get, Create, Update, Delete; any other is POST), the tail from the rest of the name;
// simple parameters from the query, a class from the body for POST/PUT and from the query otherwise.
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Routing;
using Volo.Abp.Application.Services;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAppServiceConvention : IControllerModelConvention
{
    public void Apply(ControllerModel controller)
    {
        if (!typeof(IApplicationService).IsAssignableFrom(controller.ControllerType))
        {
            return;
        }

        // This stub strips only the AppService suffix. ABP also strips suffixes such as
        // ApplicationService and Service from the controller name.
        controller.ControllerName = controller.ControllerType.Name[..^"AppService".Length];
        foreach (var action in controller.Actions)
        {
            var name = action.ActionMethod.Name.EndsWith("Async") ? action.ActionMethod.Name[..^"Async".Length] : action.ActionMethod.Name;
            // This stub knows only these four prefixes. ABP also maps prefixes such as Remove to
            // DELETE and Put to PUT.
            var prefix = name == "GetList" ? name : new[] { "Get", "Create", "Update", "Delete" }.FirstOrDefault(name.StartsWith);
            var verb = prefix switch { "Get" or "GetList" => "GET", "Update" => "PUT", "Delete" => "DELETE", _ => "POST" };
            var template = "api/app/" + ToKebabCase(controller.ControllerName);

            foreach (var parameter in action.Parameters)
            {
                var isSimple = TypeDescriptor.GetConverter(parameter.ParameterType).CanConvertFrom(typeof(string));
                if (parameter.Name == "id")
                {
                    template += "/{id}";
                }

                parameter.BindingInfo ??= new BindingInfo();
                parameter.BindingInfo.BindingSource = parameter.Name == "id" ? BindingSource.Path
                    : isSimple || verb is "GET" or "DELETE" ? BindingSource.Query : BindingSource.Body;
            }

            var tail = name[(prefix?.Length ?? 0)..];
            if (tail.Length > 0)
            {
                template += "/" + ToKebabCase(tail);
            }

            action.ActionName = name;
            action.Selectors.Clear();
            action.Selectors.Add(new SelectorModel
            {
                AttributeRouteModel = new AttributeRouteModel(new RouteAttribute(template)),
                ActionConstraints = { new HttpMethodActionConstraint(new[] { verb }) },
                EndpointMetadata = { new HttpMethodMetadata(new[] { verb }) }
            });
        }
    }

    private static string ToKebabCase(string name)
    {
        return Regex.Replace(name, "(?<=[a-z0-9])([A-Z])", "-$1").ToLowerInvariant();
    }
}
