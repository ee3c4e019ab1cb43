/*
 * Decodes big-endian numbers, given as bytes or as 16-bit registers, into float, double and
 * decimal. The register overloads split each int's low 16 bits into a high and a low byte, most
 * significant register first, and pass the bytes to the byte-array overloads, which reverse them
 * so BitConverter, reading little-endian on common hosts, sees the right order. Arrays of the
 * wrong length yield zero.
 */
using System;

namespace Norvavan
{
    internal class Converter
    {
        //***Union type for conversion from byte to decimal***
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        public struct DecimalUnion
        {
            /// <summary>
            /// The ten byte fields overlap the first ten bytes of decimalNumber in memory.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(0)]
            public decimal decimalNumber;
            [System.Runtime.InteropServices.FieldOffset(0)]
            public byte byte0;
            [System.Runtime.InteropServices.FieldOffset(1)]
            public byte byte1;
            [System.Runtime.InteropServices.FieldOffset(2)]
            public byte byte2;
            [System.Runtime.InteropServices.FieldOffset(3)]
            public byte byte3;
            [System.Runtime.InteropServices.FieldOffset(4)]
            public byte byte4;
            [System.Runtime.InteropServices.FieldOffset(5)]
            public byte byte5;
            [System.Runtime.InteropServices.FieldOffset(6)]
            public byte byte6;
            [System.Runtime.InteropServices.FieldOffset(7)]
            public byte byte7;
            [System.Runtime.InteropServices.FieldOffset(8)]
            public byte byte8;
            [System.Runtime.InteropServices.FieldOffset(9)]
            public byte byte9;
            public DecimalUnion(byte[] d)
            {
                // decimalNumber must be assigned because a struct constructor has to set every
                // field; d needs at least ten elements or indexing throws.
                this.decimalNumber = 0M;
                this.byte0 = d[0];
                this.byte1 = d[1];
                this.byte2 = d[2];
                this.byte3 = d[3];
                this.byte4 = d[4];
                this.byte5 = d[5];
                this.byte6 = d[6];
                this.byte7 = d[7];
                this.byte8 = d[8];
                this.byte9 = d[9];
            }
        }
        public static float ConvertToFloat(byte[] d)
        {
            if (d.Length != 4) return 0f;
            float result = 0f;
            byte[] data = new byte[4];
            for (int i = 0; i < data.Length; i++)
            {
                // Reverses the byte order: big-endian 3F 80 00 00 becomes 00 00 80 3F, read as
                // 1.0f.
                data[i] = d[data.Length - 1 - i];
            }
            result = BitConverter.ToSingle(data, 0);
            return result;
        }
        public static double ConvertToDouble(byte[] d)
        {
            if (d.Length != 8) return 0.0;
            double result = 0;
            byte[] data = new byte[8];
            for(int i=0;i<data.Length;i++)
            {
                data[i] = d[d.Length - 1 - i];
            }
            result = BitConverter.ToDouble(data, 0);
            return result;
        }
        public static decimal ConvertToDecimal(byte[] d)
        {
            // Only bytes 0 to 9 of d are read; the other six must be present but are ignored.
            if (d.Length != 16) return 0.0M;
            byte[] data = new byte[16];
            for (int i = 0; i < 10; i++)
            {
                // The five registers, most significant first, become a little-endian 80-bit
                // integer: d[9] lands in data[0].
                data[i] = d[9 - i];
            }
            // Bytes 0-3, 4-7 and 8-11 form the low, middle and high 32 bits, with scale 0 and
            // positive sign; bytes 10-15 stay zero, so the result is below 2^80, e.g. only d[9] =
            // 1 gives 1.
            return new decimal(BitConverter.ToInt32(data, 0), BitConverter.ToInt32(data, 4), BitConverter.ToInt32(data, 8), false, 0);
        }

        public static float ConvertToFloat(int d, 
            int e)
        {
            // Casts to byte drop bits above 16: d = 0x3F80, e = 0 yields 3F 80 00 00, which
            // decodes to 1.0f.
            return ConvertToFloat(new byte[] {(byte)(d>>8), (byte)(d),
                (byte)(e>>8),(byte)e});
        }
        public static double ConvertToDouble(int d,int e,int i, int m)
        {
            byte[] data = new byte[8];
            // Four registers make the eight big-endian bytes; 0x3FF0 followed by three zeros
            // decodes to 1.0.
            data[0] = (byte)(d >> 8);
            data[1] = (byte)(d);
            data[2] = (byte)(e >> 8);
            data[3] = (byte)(e);
            data[4] = (byte)(i >> 8);
            data[5] = (byte)(i);
            data[6] = (byte)(m>>8);
            data[7] = (byte)(m);
            return ConvertToDouble(data);
        }
        public static decimal ConvertToDecimal(int d, int e,
            int i, int m,
            int y)
        {
            byte[] data = new byte[16];
            data[0] = (byte)(d >> 8);
            data[1] = (byte)(d);
            data[2] = (byte)(e >> 8);
            data[3] = (byte)(e);
            data[4] = (byte)(i >> 8);
            data[5] = (byte)(i);
            data[6] = (byte)(m >> 8);
            data[7] = (byte)(m);
            data[8] = (byte)(y >> 8);
            data[9] = (byte)(y);
            // Pads to the 16 bytes ConvertToDecimal requires; its reversal skips these zeros
            // and moves the five registers into data[0..9].
            for(int g=10;g<16;g++)
            {
                data[g] = 0;
            }
            return ConvertToDecimal(data);
        }
    }
}
