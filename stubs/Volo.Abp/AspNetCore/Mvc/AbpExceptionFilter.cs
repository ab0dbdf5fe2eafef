// Stand-in for ABP's exception handling: an entity that is not found is answered with 404, a refused policy with 403.
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpExceptionFilter : IExceptionFilter
{
    /// <summary>
    /// Other exceptions stay unhandled here, unlike ABP.
    /// </summary>
    public void OnException(ExceptionContext context)
    {
        if (context.Exception is EntityNotFoundException)
        {
            context.Result = new NotFoundObjectResult(context.Exception.Message);
            context.ExceptionHandled = true;
        }
        else if (context.Exception is UnauthorizedAccessException)
        {
            context.Result = new ObjectResult(context.Exception.Message) { StatusCode = StatusCodes.Status403Forbidden };
            context.ExceptionHandled = true;
        }
    }
}
