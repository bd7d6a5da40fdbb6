/*
 * Resolves a MIME type for a file name from a fixed table keyed by lowercase extension, defaulting
 * to application/octet-stream.
 */
using System.Collections.Generic;
using System.IO;

namespace Zalvotia.Ics.StaffManagement.FileManage
{
    public static class MimeTypeHelper
    {
        public static string GetMimeType(string fileName)
        {
            // Lowercasing lets "Photo.JPG" match the ".jpg" key; the keys keep the leading dot
            // that GetExtension returns.
            string extension = Path.GetExtension(fileName).ToLowerInvariant();

            if (!MimeTypes.TryGetValue(extension, out var mimeType))
            {
                return "application/octet-stream";
            }

            return mimeType;
        }

        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>
{
    { ".bmp", "image/bmp" },
    { ".gif", "image/gif" },
    { ".jpeg", "image/jpeg" },
    { ".jpg", "image/jpeg" },
    { ".png", "image/png" },
};

    }
}
