using System.Globalization;
using System.Resources;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Gives the program's texts from the string table Language.resx.
    /// </summary>
    public class Language
    {
        private static Language _instance;
        private static readonly string[] CultureNames = { "tr-TR", "en-US", "ru-RU", "ar-SA" };

        public ResourceManager RM { get; private set; }
        public CultureInfo Culture { get; private set; }

        private Language()
        {
            RM = new ResourceManager("Norvavan.Tracking.Language", typeof(Language).Assembly);
            // The code asks for some keys in other letter cases ("CANCEL", "Cancel").
            RM.IgnoreCase = true;
            SetLanguage(SettingLanguage.Language);
        }

        public static Language getInstance()
        {
            if (_instance == null) _instance = new Language();
            return _instance;
        }

        /// <summary>
        /// 0 Turkish, 1 English, 2 Russian, 3 Arabic.
        /// </summary>
        public void SetLanguage(int language)
        {
            Culture = new CultureInfo(CultureNames[language >= 0 && language < CultureNames.Length ? language : 1]);
        }

        /// <summary>
        /// The text of the key, or the key itself when the table has none.
        /// </summary>
        public string GetString(string key)
        {
            string text = RM.GetString(key, Culture);
            return text ?? key;
        }
    }
}
