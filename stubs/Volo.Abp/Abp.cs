// Stand-in for ABP Framework: core attributes, exceptions and extension methods.
namespace Volo.Abp
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public class RemoteServiceAttribute : Attribute
    {
        public string? Name { get; set; }
    }

    /// <summary>
    /// This stub takes only a message and extends plain Exception; ABP's version extends
    /// BusinessException and also accepts code, details and inner exception.
    /// </summary>
    public class UserFriendlyException(string message) : Exception(message);
}

namespace Volo.Abp.Auditing
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class DisableAuditingAttribute : Attribute;
}

namespace System.IO
{
    public static class AbpStreamExtensions
    {
        public static byte[] GetAllBytes(this Stream stream)
        {
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }

        public static async Task<byte[]> GetAllBytesAsync(this Stream stream)
        {
            using var memory = new MemoryStream();
            await stream.CopyToAsync(memory);
            return memory.ToArray();
        }
    }
}

namespace System.Collections.Generic
{
    public static class AbpCollectionExtensions
    {
        public static bool IsNullOrEmpty<T>(this ICollection<T>? source) => source == null || source.Count == 0;
    }
}
