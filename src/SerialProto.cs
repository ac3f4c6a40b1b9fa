using System;

namespace SerialProto
{
    public sealed class NormalSerialPortData
    {
        /// <summary>
        /// Version is written as the second byte of every frame, right after STX.
        /// </summary>
        public byte Version { get; set; } = 1;
        public byte[] Ctrl { get; } = new byte[4];
        public byte[] Content { get; set; } = Array.Empty<byte>();

        /// <summary>生成完整数据帧字节</summary>
        public byte[] GenerateBytes()
        {
            int dataLen = Content?.Length ?? 0;
            // 帧结构: STX(1) + Ver(1) + Ctrl(4) + Len(2) + 内容(N) + ETX(1) + LRC(1)
            byte[] res = new byte[8 + dataLen + 1 + 1];
            int idx = 0;
            
            res[idx++] = 0x02; // STX
            res[idx++] = Version;

            Array.Copy(Ctrl, 0, res, idx, 4);
            idx += 4;

            // Content length is stored big-endian in two bytes, so 300 becomes 0x01 then 0x2C.
            res[idx++] = (byte)((dataLen >> 8) & 0xFF);
            res[idx++] = (byte)(dataLen & 0xFF);

            if (dataLen > 0)
            {
                Array.Copy(Content!, 0, res, idx, dataLen);
                idx += dataLen;
            }

            res[idx++] = 0x03; // ETX

            // LRC 计算 (异或)
            byte lrc = 0;
            // The XOR starts at index 1, so STX is left out of the LRC while ETX is included.
            for (int i = 1; i < idx; i++)
                lrc ^= res[i];

            res[idx++] = lrc;
            return res;
        }
    }

    public static class NormalSerialProtocol
    {
        public static NormalSerialPortData PackData(byte[] content, int seq, byte ctrlCode)
        {
            var prot = new NormalSerialPortData();
            prot.Ctrl[0] = ctrlCode;
            prot.Ctrl[1] = 0x00;
            // The sequence number fills the last two Ctrl bytes big-endian, keeping only its low
            // 16 bits.
            prot.Ctrl[2] = (byte)((seq >> 8) & 0xFF);
            prot.Ctrl[3] = (byte)(seq & 0xFF);
            // A null content becomes empty, which produces a frame with length 0.
            prot.Content = content ?? Array.Empty<byte>();
            return prot;
        }
    }
    
    public static class HexUtil
    {
        public static string ToHex(byte[] data)
        {
            // A null array gives an empty string rather than throwing.
            if (data == null) return "";
            char[] c = new char[data.Length * 2];
            int i = 0;
            foreach (byte b in data)
            {
                // The high nibble comes first and letters are uppercase, so 0x3A becomes "3A".
                c[i++] = GetHexChar(b >> 4);
                c[i++] = GetHexChar(b & 0x0F);
            }
            return new string(c);
        }

        private static char GetHexChar(int v) => v < 10 ? (char)(v + '0') : (char)(v - 10 + 'A');
    }
}
