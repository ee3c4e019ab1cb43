/*
 * Keeps four integer settings in one instance shared by the whole process. getInstance hands it
 * out, creating it on first use with the constructor's defaults. The thread-count and refresh
 * setters ignore out-of-range values and keep the previous one.
 */
namespace Norvavan.Tracking
{
    class SettingAdvanced
    {
        // количество потоков опроса
        private int _instantMaxThreadCount;
        // количество потоков опроса быстрого
        private int _normalMaxThreadCount;
        // период обновления загруженности антенн
        private int _screenRefreshPeriod;
        // количество запросов к устройству за одно подключение
        private int _readCount;
        #region Properties
        public int InstantMaxThreadCount
        {
            get
            {
                return _instantMaxThreadCount;
            }
            set
            {
                // A negative count is ignored; zero is accepted.
                if (value >= 0)
                {
                    _instantMaxThreadCount = value;
                }
            }
        }
        public int NormalMaxThreadCount
        {
            get
            {
                return _normalMaxThreadCount;
            }
            set
            {
                if (value >= 0)
                {
                    _normalMaxThreadCount = value;
                }
            }
        }
        public int ScreenRefreshPeriod
        {
            get
            {
                return _screenRefreshPeriod;
            }
            set
            {
                // Zero or a negative period leaves the previous value in place.
                if (value > 0)
                {
                    _screenRefreshPeriod = value;
                }
            }
        }
        public int ReadCount
        {
            get
            {
                return _readCount;
            }
            set
            {
                // There is no range check here, so any value is stored.
                _readCount = value;
            }
        }
        #endregion
        #region Singleton
        private static SettingAdvanced _instance = null;
        /// <summary>
        /// Lock object that makes creation in getInstance happen once, even when several threads
        /// call it together.
        /// </summary>
        private static object _temp = new object();
        private SettingAdvanced()
        {
            // Defaults are 2 requests per connection, 10 for each thread count and a period of 10.
            _readCount = 2;
            _instantMaxThreadCount = 10;
            _normalMaxThreadCount = 10;
            _screenRefreshPeriod = 10;
        }
        public static SettingAdvanced getInstance()
        {
            lock (_temp)
            {
                if (_instance == null)
                {
                    _instance = new SettingAdvanced();
                }
            }
            return _instance;
        }
        #endregion
    }
}
