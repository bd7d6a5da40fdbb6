// Stand-in for ABP Framework: modules, their dependency order and the application start.
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.BlobStoring;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Settings;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.Modularity
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
    }

    public class ApplicationInitializationContext(IServiceProvider serviceProvider, IApplicationBuilder app)
    {
        public IServiceProvider ServiceProvider { get; } = serviceProvider;

        public IApplicationBuilder GetApplicationBuilder() => app;
    }

    public class PreConfigureActionList<T> : List<Action<T>>;

    /// <summary>
    /// Offers only three lifecycle hooks, while ABP's modules also have post-configure, pre- and
    /// post-initialization and shutdown steps.
    /// </summary>
    public abstract class AbpModule
    {
        internal ServiceConfigurationContext ServiceConfigurationContext { get; set; } = null!;

        public virtual void PreConfigureServices(ServiceConfigurationContext context) { }

        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        public virtual void OnApplicationInitialization(ApplicationInitializationContext context) { }

        protected void PreConfigure<T>(Action<T> action) => ServiceConfigurationContext.Services.GetPreConfigureActions<T>().Add(action);

        protected void Configure<T>(Action<T> action) where T : class => ServiceConfigurationContext.Services.Configure(action);
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class AbpApplicationExtensions
    {
        public static PreConfigureActionList<T> GetPreConfigureActions<T>(this IServiceCollection services)
        {
            if (services.FirstOrDefault(d => d.ServiceType == typeof(PreConfigureActionList<T>))?.ImplementationInstance is PreConfigureActionList<T> actions)
            {
                return actions;
            }
            actions = [];
            services.AddSingleton(actions);
            return actions;
        }

        public static Task AddApplicationAsync<TModule>(this WebApplicationBuilder builder) where TModule : AbpModule
        {
            var services = builder.Services;
            var modules = new List<AbpModule>();
            Visit(typeof(TModule), modules);
            var context = new ServiceConfigurationContext(services);
            modules.ForEach(m => m.ServiceConfigurationContext = context);
            modules.ForEach(m => m.PreConfigureServices(context));
            services.AddSingleton(modules);
            services.AddSingleton<IObjectMapper, MapsterObjectMapper>();
            services.AddSingleton<ISettingProvider, ConfigurationSettingProvider>();
            services.AddSingleton<IVirtualFileProvider, VirtualFileProvider>();
            services.AddTransient(typeof(IBlobContainer<>), typeof(FileSystemBlobContainer<>));
            // Only ApplicationService types are registered by convention here, while ABP registers
            // any class marked by its dependency interfaces or attributes.
            var serviceTypes = modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
                .Where(t => t is { IsClass: true, IsAbstract: false } && typeof(ApplicationService).IsAssignableFrom(t));
            foreach (var type in serviceTypes)
            {
                if (type.GetInterface("I" + type.Name) is { } serviceInterface)
                {
                    services.AddTransient(serviceInterface, sp =>
                    {
                        var service = (ApplicationService)ActivatorUtilities.CreateInstance(sp, type);
                        service.LazyServiceProvider = sp;
                        return service;
                    });
                }
            }
            modules.ForEach(m => m.ConfigureServices(context));
            return Task.CompletedTask;
        }

        public static Task InitializeApplicationAsync(this WebApplication app)
        {
            var context = new ApplicationInitializationContext(app.Services, app);
            // No shutdown step follows, unlike ABP.
            app.Services.GetRequiredService<List<AbpModule>>().ForEach(m => m.OnApplicationInitialization(context));
            return Task.CompletedTask;
        }

        private static void Visit(Type moduleType, List<AbpModule> modules)
        {
            if (modules.Any(m => m.GetType() == moduleType))
            {
                return;
            }
            foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
            {
                Visit(dependency, modules);
            }
            modules.Add((AbpModule)Activator.CreateInstance(moduleType)!);
        }
    }
}
