namespace Norvavan.Tracking
{
    /// <summary>
    /// اطلاعات انرژی
    /// </summary>
    public class EnergyInfo
    {
        /// <summary>
        /// The counters hold doubles. The int fields TimeFrame and RecordInfo describe how the
        /// values were gathered.
        /// </summary>
        private int _timeFrame;
        private int _recordInfo;
        private string _timeInfo;
        private double _value;
        private double _value2;
        private double _value3;
        private double _startEnergyCounter;
        private double _endEnergyCounter;
        /// <summary>
        /// بازه زمانی
        /// </summary>
        public int TimeFrame
        {
            get { return _timeFrame; }
            set { _timeFrame = value; }
        }
        /// <summary>
        /// تعداد رکوردهای استفاده شده
        /// </summary>
        public int RecordInfo
        {
            get { return _recordInfo; }
            set { _recordInfo = value; }
        }
        /// <summary>
        /// اطلاعات زمان
        /// </summary>
        public string TimeInfo
        {
            get { return _timeInfo; }
            set { _timeInfo = value; }
        }
        /// <summary>
        /// مقدار انرژی اکتیو
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// مقدار انرژی راکتیو القایی
        /// </summary>
        public double Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }
        /// <summary>
        /// مقدار انرژی راکتیو خازنی
        /// </summary>
        public double Value3
        {
            get { return _value3; }
            set { _value3 = value; }
        }
        /// <summary>
        /// اولین مقدار شمارنده انرژی
        /// </summary>
        public double StartEnergyCounter
        {
            get { return _startEnergyCounter; }
            set { _startEnergyCounter = value; }
        }
        /// <summary>
        /// مقدار آخرین شمارنده انرژی
        /// </summary>
        public double EndEnergyCounter
        {
            get { return _endEnergyCounter; }
            set { _endEnergyCounter = value; }
        }
        /// <summary>
        /// ایجاد شی خالی
        /// </summary>
        public EnergyInfo()
        {
            
        }
        /// <summary>
        /// ایجاد شی با کپی گرفتن شی
        /// </summary>
        /// <param name="E">شی مبنا</param>
        public EnergyInfo(EnergyInfo E)
        {
            _timeFrame = E.TimeFrame;
            _recordInfo = E.RecordInfo;
            // TimeInfo is a string, so the copy refers to the same string. Strings cannot change,
            // so this is harmless.
            _timeInfo = E.TimeInfo;
            _value = E.Value;
            _value2 = E.Value2;
            _value3 = E.Value3;
            _startEnergyCounter = E.StartEnergyCounter;
            _endEnergyCounter = E.EndEnergyCounter;
        }
    }
}
