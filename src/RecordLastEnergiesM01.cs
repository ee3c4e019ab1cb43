using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// مقدار انرژی های مصرفی دستگاه 01
    /// </summary>
    class RecordLastEnergiesM01
    {
        private Int64[] _values64;
        /// <summary>
        /// مقادیر انرژی های مصرفی
        /// </summary>
        public Int64[] Values64
        {
            set { _values64 = value; }
            get { return _values64; }
        }
        
        /// <summary>
        /// Joins six three-digit groups into one number, high2 first. The lowest group is divided
        /// by 3.6 and truncated. Example: low0=36 adds 10. The int products are widened to Int64
        /// before adding, so they do not overflow.
        /// </summary>
        Int64 DataConvert2(int high2, int low2, int high1, int low1, int high0, int low0)
        {
            return high2 * (Int64)Math.Pow(10, 15) + low2 * (Int64)Math.Pow(10, 12) + high1 * (Int64)Math.Pow(10, 9) + low1 * (Int64)Math.Pow(10, 6) + high0 * (Int64)Math.Pow(10, 3) + (Int64)(low0 / 3.6);
        }
        /// <summary>
        /// ایجاد شی
        /// </summary>
        /// <param name="record">رکورد خوانده شده از پایگاه داده</param>
        public RecordLastEnergiesM01(DataRow record)
        {
            // Both constructors always make exactly 6 values. A shorter row or array throws, and a
            // longer one is cut to 6.
            _values64 = new Int64[6];
            for (int i = 0; i < 6; i++)
            {
                _values64[i] = Int64.Parse(record[i].ToString());
            }
        }
        /// <summary>
        /// ایحاد شی
        /// </summary>
        /// <param name="recordInfo">اطلاعات رکورد</param>
        public RecordLastEnergiesM01(Int64[] recordInfo)
        {
            _values64 = new Int64[6];
            for (int i=0;i<6;i++)
            {
                _values64[i] = recordInfo[i];
            }
        }
    }
}
