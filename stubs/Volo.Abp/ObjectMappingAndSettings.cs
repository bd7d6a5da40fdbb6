// Stand-in for ABP Framework: object mapping (handed on to Mapster) and settings read from configuration.
using Mapster;
using Microsoft.Extensions.Configuration;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);

        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }

    public class MapsterObjectMapper : IObjectMapper
    {
        public TDestination Map<TSource, TDestination>(TSource source) => source.Adapt<TSource, TDestination>();

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => source.Adapt(destination);
    }
}

namespace Volo.Abp.Settings
{
    public interface ISettingProvider
    {
        Task<string?> GetOrNullAsync(string name);
    }

    public class ConfigurationSettingProvider(IConfiguration configuration) : ISettingProvider
    {
        /// <summary>
        /// Reads only configuration, while ABP throws for undefined settings and consults other
        /// value providers first.
        /// </summary>
        public Task<string?> GetOrNullAsync(string name) => Task.FromResult(configuration[$"Settings:{name}"]);
    }
}
