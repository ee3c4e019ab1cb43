/*
 * Unpacks an integer array of at least six elements into memory-card storage fields. Capacity and
 * free space each arrive as two 16-bit halves, high half first.
 */
using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// اطلاعات حافظه کارت
    /// </summary>
    class RemoteDiskInfo
    {
        public int _fileSystemVersion;
        public int _mbDiskInfo;
        public UInt32 _capacity;
        public UInt32 _freeSpace;
        /// <summary>
        /// انتقال اطلاعات از آرایه به مشخصات کارت
        /// </summary>
        /// <param name="array">آرایه</param>
        public void SetValues(int[] array)
        {
            if (array == null)
                throw new Exception("خطا داده های خالی هستند");
            _fileSystemVersion = array[0];
            _mbDiskInfo = array[1];
            _capacity = (UInt32)(array[2]);
            // With array[2] = 1 and array[3] = 2, the shift and add give 65536 + 2 = 65538.
            _capacity <<= 16;
            _capacity += (UInt32)(array[3]);
            _freeSpace = (UInt32)(array[4]);
            _freeSpace <<= 16;
            _freeSpace += (UInt32)(array[5]);
        }

    }
}
