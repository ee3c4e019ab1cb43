/*
 * Starts the Windows Forms application: first-run settings dialogs when no settings file exists,
 * loading of the settings, an about box and possibly an init screen, then wiring of the
 * MainController callbacks to the MDIParent singleton before the controller starts and the main
 * form runs. Any exception raised on this path is shown in a message box and Main returns.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    using System;


    using System.ServiceModel;

    static class Program
    {
        /// <summary>
        /// Read after Intro; while it is still false the init screen is shown, and nothing in this
        /// file sets it.
        /// </summary>
        public static bool InitControl = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Logger.getInstance().LogLevel = 3;

                // The language dialog and then the SQL Server dialog appear only when the settings
                // file does not exist yet.
                if (!SettingFile.Exist())
                {
                    FormLanguageSettings f = new FormLanguageSettings();
                    f.ShowDialog();
                    FormSqlServerSettings f1 = new FormSqlServerSettings();
                    f1.ShowDialog();
                }
                // Runs on every start, after any first-run dialogs.
                SettingFile.SetSettings();

                Intro();
                if (!InitControl)
                {
                    FormInitScreen form = FormInitScreen.GetInstance();
                    form.ShowDialog();
                }

                // All callbacks are assigned before Start so the controller can reach the main
                // form once it begins running.
                MainController.getInstance()._delegateShowProcessingForm = new MainController.delegateProcessingForm(MDIParent.getInstance().ShowProcessingForm);
                MainController.getInstance()._delegateHideProcessingForm = new MainController.delegateProcessingForm(MDIParent.getInstance().HideProcessingForm);
                MainController.getInstance()._delegateShowInfoMessage = new MainController.delegateInfoMessage(MDIParent.getInstance().ShowInfoMessage);
                MainController.getInstance()._delegateShowInfoMessage2 = new MainController.delegateInfoMessage2(MDIParent.getInstance().ShowInfoMessage);
                MainController.getInstance()._delegateCallFormMonitoringDevice = new MainController.delegateCallFormMonitoringDevice(MDIParent.getInstance().ShowFormMonitoring);
                MainController.getInstance()._delegareCallUpdateScreenValues = new MainController.delegareCallMDIParentUpdateScreenValues(MDIParent.getInstance().UpdateScreenValues);

                MainController.getInstance().Start();

                // Blocks until the MDI parent closes.
                Application.Run(MDIParent.getInstance());
            }
            catch (Exception ex)
            {
                // Only the message text is shown; the application then ends.
                MessageBox.Show(ex.Message);
            }
        }

        private static void Intro()
        {
            FormAbout f = new FormAbout();
            f.ShowDialog();

        }
    }
}
