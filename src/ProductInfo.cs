/*
 * Holds the program's identity strings. NAME and INFO are looked up in the language resources for
 * the current culture on each read, so they follow a change of language. SHORTNAME and ICONTITLE
 * are fixed.
 */
using System.Text;

namespace Norvavan.Tracking
{
    internal static class ProductInfo
    {        
        public static string NAME
        {
            get
            {
                return Language.getInstance().RM.GetString("ProgramName", Language.getInstance().Culture);
            }
        }
        public static string INFO
        {
            get
            {
                return Language.getInstance().RM.GetString("ProgramInfo", Language.getInstance().Culture);
            }
        }
        public static string SHORTNAME
        {
            get { return "Norvavan Tracking"; }
        }
        public static string ICONTITLE
        {
            get { return "KT"; }
        }
        public static string VERSION;
        public static string COPYRIGHT;
        public static string GUID;
        public static int PROGRAMID;

        /// <summary>
        /// Runs once before the class is first used and sets the public static fields, which can
        /// still be reassigned afterwards. PROGRAMID is the code written into the daily logs.
        /// </summary>
        static ProductInfo()
        {
            VERSION = "V1";

            COPYRIGHT = "All rights reserved";

            // GUID pour l'enregistrement dans le panneau de configuration (Ajouter/Supprimer programme)
            GUID = "f85e6de9-570e-47a4-8c84-c343de3f7876";

            // Code du programme enregistré dans les logs journalières
            PROGRAMID = 33;
        }
    }
}
