using System.IO;
using System.Resources;

namespace Support
{
    /// <summary>
    /// Would decode the encoded resources (the two value tables and the embedded assembly). Those
    /// resources are not part of these sources, so it decodes nothing and says so.
    /// </summary>
    internal static class ResourceDecoder
    {
        internal static byte[] Read(long key, Stream stream)
        {
            throw new MissingManifestResourceException("The encoded resource is not part of these sources; ResourceDecoder decodes nothing.");
        }
    }
}
