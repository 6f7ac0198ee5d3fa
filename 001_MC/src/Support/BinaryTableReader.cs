/*
 * Holds one byte table, loaded once from an embedded resource, and reads typed values from it at
 * byte offsets the caller gives. The static constructor builds the resource name through helper
 * calls, opens the stream and fills tableData before any reader can run. The numeric readers use
 * BitConverter in the machine's byte order. CopyBlock reads a variable-length size prefix and then
 * copies the bytes that follow it.
 */
using System;
using System.IO;

namespace Support
{
    class BinaryTableReader
    {
        internal static readonly byte[] tableData;
        internal readonly int entryCount;

        static BinaryTableReader()
        {
            if (BinaryTableReader.tableData == null)
            {
                string resourceName = "TUNDYWxjJQ==";
                byte[] nameBytes = InstanceHolder1092.Call(resourceName);
                resourceName = InstanceHolder01.Invoke(InstanceHolder0512.Call(), nameBytes, 0, nameBytes.Length);
                Stream resourceStream = InstanceHolder44.Invoke(SlotHolder01.Call(), resourceName);
                BinaryTableReader.tableData = ResourceDecoder.Read(97L, resourceStream);
            }
        }

        /// <summary>
        /// The index is a byte offset, not an entry number; BitConverter throws if fewer than four
        /// bytes remain there.
        /// </summary>
        internal static int ReadInt32(int index)
        {
            return System.BitConverter.ToInt32(BinaryTableReader.tableData, index);
        }

        internal static long ReadInt64(int index)
        {
            return System.BitConverter.ToInt64(BinaryTableReader.tableData, index);
        }

        internal static float ReadSingle(int index)
        {
            return System.BitConverter.ToSingle(BinaryTableReader.tableData, index);
        }

        internal static double ReadDouble(int index)
        {
            return System.BitConverter.ToDouble(BinaryTableReader.tableData, index);
        }

        /// <summary>
        /// The top bits of the first byte choose the prefix width. A clear high bit gives a
        /// one-byte length of 0–127, bits 10 give two bytes holding 14 bits, and bits 11 give four
        /// bytes holding 30 bits. For example, 0x81 0x02 gives (0x01&lt;&lt;8)|0x02 = 258, and
        /// copying starts two bytes later.
        /// </summary>
        internal static void CopyBlock(Array target, int index)
        {
            int length = 0;
            if ((BinaryTableReader.tableData[index] & 128) == 0)
            {
                length = BinaryTableReader.tableData[index];
                index++;
            }
            else if ((BinaryTableReader.tableData[index] & 64) == 0)
            {
                length = (BinaryTableReader.tableData[index] & 0x7f) << 8;
                length |= BinaryTableReader.tableData[index + 1];
                index += 2;
            }
            else
            {
                length = (BinaryTableReader.tableData[index] & 0x3f) << 24;
                length |= BinaryTableReader.tableData[index + 1] << 16;
                length |= BinaryTableReader.tableData[index + 2] << 8;
                length |= BinaryTableReader.tableData[index + 3];
                index += 4;
            }

            // A zero length copies nothing. Buffer.BlockCopy counts bytes, so the target must be a
            // primitive array with room for that many bytes.
            if (length < 1)
            {
                return;
            }
            Buffer.BlockCopy(BinaryTableReader.tableData, index, target, 0, length);
        }
    }
}
