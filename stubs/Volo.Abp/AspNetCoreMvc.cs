// Stand-in for ABP Framework: the MVC layer (controllers, JSON body binding, error answers).
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpController : Controller
{
    protected Type? LocalizationResource { get; set; }
}

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var mvcBuilder = context.Services.AddControllers(options =>
        {
            options.Conventions.Add(new AbpBodyBindingConvention());
            options.Filters.Add<AbpExceptionFilter>();
            options.Filters.Add<AbpValidationActionFilter>();
        });
        foreach (var action in context.Services.GetPreConfigureActions<IMvcBuilder>())
        {
            action(mvcBuilder);
        }
    }
}

public class AbpBodyBindingConvention : IActionModelConvention
{
    public void Apply(ActionModel action)
    {
        if (!action.Attributes.OfType<HttpPostAttribute>().Any() && !action.Attributes.OfType<HttpPutAttribute>().Any())
        {
            return;
        }
        foreach (var parameter in action.Parameters.Where(p => p.BindingInfo == null && !IsPrimitive(p.ParameterType)))
        {
            parameter.BindingInfo = BindingInfo.GetBindingInfo([new FromBodyAttribute()]);
        }
    }

    private static bool IsPrimitive(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid) || type == typeof(decimal) || type == typeof(DateTime);
    }
}

public class AbpValidationActionFilter : IActionFilter
{
    public void OnActionExecuting(ActionExecutingContext context)
    {
        if (!context.ModelState.IsValid)
        {
            var errors = context.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage);
            // ABP lists each validation error separately rather than joining them into the
            // message.
            context.Result = AbpExceptionFilter.Error(StatusCodes.Status400BadRequest, "Your request is not valid! " + string.Join(" ", errors));
        }
    }

    public void OnActionExecuted(ActionExecutedContext context) { }
}

public class AbpExceptionFilter : IExceptionFilter
{
    public void OnException(ExceptionContext context)
    {
        var status = context.Exception switch
        {
            UserFriendlyException => StatusCodes.Status403Forbidden,
            EntityNotFoundException => StatusCodes.Status404NotFound,
            _ => 0
        };
        // Any other exception is left unhandled here, while ABP also answers those, with status
        // 500.
        if (status != 0)
        {
            context.Result = Error(status, context.Exception.Message);
        }
    }

    /// <summary>
    /// Only a message is sent, while ABP's error object also carries code, details and validation
    /// errors.
    /// </summary>
    public static IActionResult Error(int status, string message) => new ObjectResult(new { error = new { message } }) { StatusCode = status };
}

public static class AbpMvcExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, System.Reflection.Assembly assembly)
    {
        if (!mvcBuilder.PartManager.ApplicationParts.Any(p => p.Name == assembly.GetName().Name))
        {
            mvcBuilder.AddApplicationPart(assembly);
        }
    }

    public static IApplicationBuilder UseConfiguredEndpoints(this IApplicationBuilder app) => app.UseEndpoints(endpoints => endpoints.MapControllers());
}
