using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Studio (demonstration) mode: while g_bStudioMode is set, changes to the folder tree are
    /// refused.
    /// </summary>
    public static class UtilityStudio
    {
        public static bool g_bStudioMode = false;

        /// <summary>
        /// Tells the user that the change is not allowed in studio mode; returns true in studio
        /// mode, so the caller stops.
        /// </summary>
        public static bool StudioNotification()
        {
            if (g_bStudioMode)
            {
                MessageBox.Show(Language.getInstance().GetString("Not allowed in studio mode"), Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return g_bStudioMode;
        }
    }
}
