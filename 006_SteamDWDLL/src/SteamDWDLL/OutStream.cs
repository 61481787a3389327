/*
 * Reads a received byte array from front to back in the same big-endian layout that InStream
 * writes, keeping a single read position. Every read checks bounds first and throws
 * IndexOutOfRangeException rather than returning a partial value.
 */
using System.Text;

namespace SteamDWDLL
{
    /// <summary>
    /// 读取服务器返回的字节, 与InStream的格式相同
    /// </summary>
    public class OutStream
    {
        private byte[] buffer;
        private int position;

        public OutStream(byte[] data)
        {
            buffer = data;
        }

        private long Take(int count)
        {
            if (position + count > buffer.Length)
                throw new System.IndexOutOfRangeException("OutStream: read past the end");
            long value = 0;
            for (int i = 0; i < count; i++)
            {
                // Bytes accumulate high byte first, and the narrowing casts in the Read methods
                // restore the sign: bytes FF FE read back as short -2.
                value = (value << 8) | buffer[position++];
            }
            return value;
        }

        public sbyte ReadSByte()
        {
            return (sbyte)Take(1);
        }

        public bool ReadBool()
        {
            return Take(1) != 0;
        }

        public short ReadShort()
        {
            return (short)Take(2);
        }

        public int ReadInt()
        {
            return (int)Take(4);
        }

        public long ReadLong()
        {
            return Take(8);
        }

        public string ReadString()
        {
            // The length is taken as unsigned, so a prefix of 0xFFFF means 65535 bytes rather than
            // -1. The string bounds check then follows.
            int length = (ushort)ReadShort();
            if (position + length > buffer.Length)
                throw new System.IndexOutOfRangeException("OutStream: read past the end");
            string value = Encoding.UTF8.GetString(buffer, position, length);
            position += length;
            return value;
        }

        //还没读的字节数
        public int getRemain()
        {
            return buffer.Length - position;
        }
    }
}
