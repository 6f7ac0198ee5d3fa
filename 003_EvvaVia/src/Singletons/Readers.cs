/*
 * Gives this program index-based reads from two tables. EmbeddedDataReader and AppSettings pass an
 * index to Support.BinaryTableReader and return the value as a 32-bit int or a double, and
 * EmbeddedDataReader can also return a float. StringPool and ResourceText pass the index to
 * Support.StringTableReader. The classes in each pair forward in the same way, so a given index
 * and type read the same value through either one.
 */
namespace Singletons
{
    /// <summary>
    /// The readers of this program's hidden values. They read the same tables as 001's readers
    /// (Support.BinaryTableReader for numbers, Support.StringTableReader for strings).
    /// </summary>
    static class EmbeddedDataReader
    {
        internal static int ReadInt(int index)
        {
            return Support.BinaryTableReader.ReadInt32(index);
        }

        internal static double ReadDouble(int index)
        {
            return Support.BinaryTableReader.ReadDouble(index);
        }

        internal static float ReadFloat(int index)
        {
            return Support.BinaryTableReader.ReadSingle(index);
        }
    }

    static class AppSettings
    {
        internal static int ReadInt(int index)
        {
            return Support.BinaryTableReader.ReadInt32(index);
        }

        internal static double ReadDouble(int index)
        {
            return Support.BinaryTableReader.ReadDouble(index);
        }
    }

    static class StringPool
    {
        internal static string ReadString(int index)
        {
            return Support.StringTableReader.ReadString(index);
        }
    }

    static class ResourceText
    {
        internal static string ReadString(int index)
        {
            return Support.StringTableReader.ReadString(index);
        }
    }
}
