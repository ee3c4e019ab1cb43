/*
 * Keeps one process-wide language index, starting at 1, and pushes every new value to the Language
 * singleton as soon as it is set.
 */
namespace Norvavan.Tracking {
    class SettingLanguage {
        private static int _language = 1;
        /// <summary>
        /// Language property.
        /// </summary>
        public static int Language {
            get {
                return _language;
            }
            set {
                _language = value;
                // Apply reads the property back, so the field must be stored first.
                Apply();
            }
        }

        private static void Apply() {
            Language lan = Norvavan.Tracking.Language.getInstance();
            lan.SetLanguage(Language);
        }
    }
}
