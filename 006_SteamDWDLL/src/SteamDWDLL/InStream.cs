/*
 * Builds an outgoing message as bytes in an array that grows as needed. Integers are written
 * highest byte first, and strings are a two-byte length followed by UTF-8 bytes. Every writer goes
 * through Put, which grows the buffer and advances size. GetByteStream copies out only the bytes
 * written so far.
 */
using System;
using System.Text;

namespace SteamDWDLL
{
    /// <summary>
    /// 写入要发送的字节: 大端序, 字符串为short字节数加UTF-8字节 (与服务器Java的writeUTF一致)
    /// </summary>
    public class InStream
    {
        private byte[] buffer = new byte[64];
        private int size;

        private void Put(long value, int count)
        {
            // The buffer grows to double its size, or to exactly what is needed if that is larger:
            // writing 8 bytes at size 60 into 64 bytes resizes the buffer to 128.
            if (size + count > buffer.Length)
                Array.Resize(ref buffer, Math.Max(buffer.Length * 2, size + count));
            for (int i = count - 1; i >= 0; i--)
            {
                // The highest byte goes first, so Put(0x0102, 2) stores 0x01 then 0x02. The byte
                // cast keeps only the low eight bits of each shift, so negative values come out in
                // two's complement.
                buffer[size++] = (byte)(value >> (i * 8));
            }
        }

        public void WriteSByte(sbyte value)
        {
            Put(value, 1);
        }

        public void WriteBool(bool value)
        {
            Put(value ? 1 : 0, 1);
        }

        public void WriteShort(short value)
        {
            Put(value, 2);
        }

        //改写已写入位置pos的short (帧长度)
        public void WriteShort(int pos, short value)
        {
            // This overwrites bytes already in place without growing the buffer or moving size, so
            // pos + 1 must be below GetSize().
            buffer[pos] = (byte)(value >> 8);
            buffer[pos + 1] = (byte)value;
        }

        public void WriteInt(int value)
        {
            Put(value, 4);
        }

        public void WriteLong(long value)
        {
            Put(value, 8);
        }

        //null与空字符串都写成长度0
        public void WriteString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            // The length counts UTF-8 bytes, not characters: one Chinese character writes a length
            // of 3.
            WriteShort((short)bytes.Length);
            foreach (byte b in bytes)
            {
                Put(b, 1);
            }
        }

        public int GetSize()
        {
            return size;
        }

        public byte[] GetByteStream()
        {
            byte[] bytes = new byte[size];
            Array.Copy(buffer, bytes, size);
            return bytes;
        }
    }
}
