/*
 * Keeps the last alarm, warning and normal counts that Utility.CalculateFolderStatus produced for
 * 1, and reports whether a new computation changed any of them.
 */
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class UtilityNotifyIcon
    {
        #region

        private int _alarm;

        public int Alarm
        {
            get { return _alarm; }
        }
        private int _warning;

        public int Warning
        {
            get { return _warning; }
        }
        private int _normal;

        public int Normal
        {
            get { return _normal; }
        }

        

        public UtilityNotifyIcon()
        {
            _alarm = 0;
            _warning = 0;
            _normal = 0;
        }
        #endregion

        /// <summary>
        /// if an alarm level has changed, return true
        /// otherwise, return false
        /// </summary>
        /// <returns></returns>
        public bool CheckDeviceAlarms()
        {

            int alarm = 0;
            int warning = 0;
            int normal=0;

            Utility.CalculateFolderStatus(1,ref alarm,ref warning,ref normal);

            // All three cached counts start at 0, so the first call returns true only if some
            // count is nonzero; e.g. 0,2,5 after 0,2,5 returns false, while 1,2,5 returns true and
            // becomes the new cache.
            if (_alarm != alarm
                || _warning != warning
                || _normal != normal)
            {
                _alarm = alarm;
                _warning = warning;
                _normal = normal;

                return true;
            }
            else
                return false;


        }
    }
}
