/*
 * Holds a billing period setup: the day of month, three period dates, the inductive and capacitive
 * percentage limits, two mode flags and a reset value. It is built either from explicit values or
 * from a database row read by position, and every field can be changed afterwards through its
 * property.
 */
using System;

namespace Norvavan.Tracking
{
    public class RecordPenaltyControlV18
    {
        private int _dayOfMonth;// Fatura Gün No
        private DateTime _currentPeriodDate;// Cari mahsup tarihi
        private DateTime _nextPeriodDate;// Sonraki mahsup tarihi
        private DateTime _currentProcessDate;// Cari hesaplama tarihi
        private int _inductivePercentage;// Kümülatif endüktif enerjilerin toplamı Belirlenen yüzde oranını aşmamalıdır(%).
        private int _capacitivePercentage;// Kümülatif kapasitif enerjilerin toplamı Belirlenen yüzde oranını aşmamalıdır(%).
        private int _manualOrDevice;// Dönem mahsup tarihi manuel olarak mı değiştirilecek yoksa cihaz mı otomatik belirleyecek
        private int _deviceReset;// Cihaz sıfırlayıcısı = 0 / Servis sıfırlayıcısı = 1
        /// <summary>
        /// Stored as Int64, but the value constructor takes an int, so values built that way stay
        /// in the int range; the row constructor parses the full Int64 range.
        /// </summary>
        private Int64 _resetValue;

        public int DayOfMonth { get { return _dayOfMonth; } set { _dayOfMonth = value; } }
        public DateTime CurrentPeriodDate { get { return _currentPeriodDate; } set { _currentPeriodDate = value; } }
        public DateTime NextPeriodDate { get { return _nextPeriodDate; } set { _nextPeriodDate = value; } }
        public DateTime CurrentProcessDate { get { return _currentProcessDate; } set { _currentProcessDate = value; } }
        public int InductivePercentage { get { return _inductivePercentage; } set { _inductivePercentage = value; } }
        public int CapacitivePercentage { get { return _capacitivePercentage; } set { _capacitivePercentage = value; } }
        public int ManualOrDevice { get { return _manualOrDevice; } set { _manualOrDevice = value; } }
        public int DeviceReset { get { return _deviceReset; } set { _deviceReset = value; } }
        public Int64 ResetValue { get { return _resetValue; } set { _resetValue = value; } }

        /// <summary>
        /// The parameter names say Time but they fill the Date properties.
        /// </summary>
        public RecordPenaltyControlV18(int dayOfMonth, DateTime currentPeriodTime, DateTime nextPeriodTime
            , DateTime currentProcessTime, int inductivePercentage, int capacitivePercentage
            , int manualOrDevice, int deviceReset, int resetValue)
        {
            // Assignments go through the properties, which only copy into the backing fields.
            this.DayOfMonth = dayOfMonth;
            this.CurrentPeriodDate = currentPeriodTime;
            this.NextPeriodDate = nextPeriodTime;
            this.CurrentProcessDate = currentProcessTime;
            this.InductivePercentage = inductivePercentage;
            this.CapacitivePercentage = capacitivePercentage;
            this.ManualOrDevice = manualOrDevice;
            this.DeviceReset = deviceReset;
            this.ResetValue = resetValue;
        }
        /// <summary>
        /// Columns in supplies_controls order: day_of_month, current_period_date,
        /// next_period_date, current_process_date, inductive_percentage, capacitive_percentage,
        /// manual_or_device, device_reset, reset_value.
        /// </summary>
        public RecordPenaltyControlV18(System.Data.DataRow row)
        {
            // Each cell is turned into text and parsed again; int.Parse and Int64.Parse throw
            // FormatException or OverflowException on bad text, and DateTime.Parse follows the
            // current culture, so stored dates must be in a form that culture reads.
            this.DayOfMonth = int.Parse(row[0].ToString());
            this.CurrentPeriodDate = DateTime.Parse(row[1].ToString());
            this.NextPeriodDate = DateTime.Parse(row[2].ToString());
            this.CurrentProcessDate = DateTime.Parse(row[3].ToString());
            this.InductivePercentage = int.Parse(row[4].ToString());
            this.CapacitivePercentage = int.Parse(row[5].ToString());
            // ManualOrDevice and DeviceReset are read as plain ints; no range check is made here.
            this.ManualOrDevice = int.Parse(row[6].ToString());
            this.DeviceReset = int.Parse(row[7].ToString());
            this.ResetValue = Int64.Parse(row[8].ToString());
        }
    }
}
