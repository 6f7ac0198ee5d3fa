/*
 * Loads a byte table once from an embedded resource and turns length-prefixed entries at given
 * byte offsets into strings. The static constructor fills stringData before ReadString can run,
 * since the runtime runs it ahead of any static member access.
 */
using System.IO;

namespace Support
{
    class StringTableReader
    {
        internal static readonly byte[] stringData;

        static StringTableReader()
        {
            if (StringTableReader.stringData == null)
            {
                string resourceName = "TUNDYWxjJA==";
                byte[] nameBytes = InstanceHolder1092.Call(resourceName);
                resourceName = InstanceHolder01.Invoke(InstanceHolder0512.Call(), nameBytes, 0, nameBytes.Length);
                Stream resourceStream = InstanceHolder44.Invoke(SlotHolder01.Call(), resourceName);
                StringTableReader.stringData = ResourceDecoder.Read(97L, resourceStream);
            }
        }

        /// <summary>
        /// Uses the same one-, two- or four-byte length prefix as BinaryTableReader.CopyBlock; for
        /// example, a first byte of 0x05 means five bytes follow. Those bytes go through an
        /// encoding helper and a final helper call. A zero length returns an empty string without
        /// reading past the prefix.
        /// </summary>
        internal static string ReadString(int index)
        {
            int length = 0;
            if ((stringData[index] & 128) == 0)
            {
                length = stringData[index];
                index++;
            }
            else if ((stringData[index] & 64) == 0)
            {
                length = (stringData[index] & 0x7f) << 8;
                length |= stringData[index + 1];
                index += 2;
            }
            else
            {
                length = (stringData[index] & 0x3f) << 24;
                length |= stringData[index + 1] << 16;
                length |= stringData[index + 2] << 8;
                length |= stringData[index + 3];
                index += 4;
            }

            if (length < 1)
            {
                return string.Empty;
            }
            string text = InstanceHolder01.Invoke(EncodingHolder.Call(), stringData, index, length);
            return StringHolder.Call(text);
        }
    }
}
