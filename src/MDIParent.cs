using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The main window: the object explorer and the device lists as MDI children, the menus of
    /// FormMain, a status strip and the tray icon. MainController's callbacks are bound to it.
    /// </summary>
    public partial class MDIParent : Form
    {
        private static MDIParent _instance;
        private static bool _changeFlag;
        private FormObjectExplorer _formObjectExplorer;
        private List<FormDeviceList> _deviceLists = new List<FormDeviceList>();
        private FormProcessing _formProcessing;
        private UtilityNotifyIcon utilityNotifyIcon = new UtilityNotifyIcon();

        /// <summary>
        /// The last window state seen by Resize. The timer and UpdateScreenValues read it to skip
        /// refreshing while minimized.
        /// </summary>
        public static FormWindowState FormWindowsState { get; set; }

        /// <summary>
        /// Set after data that the explorer shows has changed; read and cleared by whoever refills it.
        /// </summary>
        public static bool ChangeFlag
        {
            get { return _changeFlag; }
            set { _changeFlag = value; }
        }

        /// <summary>
        /// Kept in SettingAppearance, so the choice is stored with the appearance settings.
        /// </summary>
        public static bool ShowObjectExplorer
        {
            get { return SettingAppearance.getInstance().ShowObjectExplorer; }
            set { SettingAppearance.getInstance().ShowObjectExplorer = value; }
        }

        public FormObjectExplorer FormObjectExplorer
        {
            get { return _formObjectExplorer; }
        }

        internal List<FormDeviceList> DeviceLists
        {
            // A copy, so callers cannot add or remove lists; the forms themselves are shared.
            get { return new List<FormDeviceList>(_deviceLists); }
        }

        private MDIParent()
        {
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// Creates the window on the first call; later calls return the same one.
        /// </summary>
        public static MDIParent getInstance()
        {
            if (_instance == null)
            {
                _instance = new MDIParent();
            }
            return _instance;
        }

        #region Start

        private void MDIParent_Load(object sender, EventArgs e)
        {
            // Created here so that it belongs to the UI thread; the device lists only move it.
            FormLoading.getInstance();

            _formObjectExplorer = new FormObjectExplorer(toolStripStatusLabelAddress);
            _formObjectExplorer.MdiParent = this;
            // The explorer calls back here to fill the lists.
            _formObjectExplorer._delegateFillDeviceList = new FormObjectExplorer.FillDeviceListsCallback(FillDeviceLists);

            // Static callbacks, set before any list is created.
            FormDeviceList._fillDataGridView_VDCallback = new FormDeviceList.FillDataGridView_VDCallback(FillDeviceLists_VD);
            FormDeviceList._updateMainController2_DeviceList = new FormDeviceList.UpdateRowListCallback(MainController2.getInstance().UpdateDeviceList);

            CreateDeviceLists();
            if (ShowObjectExplorer)
            {
                _formObjectExplorer.Show();
            }
            ArrangeChildren();
            _formObjectExplorer.FillExplorer();

            // Polling starts only once the controllers know their thread counts.
            MainController.getInstance().UpdateMaxThreadCounts();
            // ScreenRefreshPeriod is in seconds. The floor of 1 keeps Interval above 0, which
            // Timer rejects; a period of 0 gives 1000 ms.
            timerScreenRefresh.Interval = Math.Max(1, SettingAdvanced.getInstance().ScreenRefreshPeriod) * 1000;
            timerScreenRefresh.Start();
        }

        /// <summary>
        /// Makes SettingAppearance.DeviceListCount device lists; they share the devices of the
        /// selected folder or host in index ranges.
        /// </summary>
        private void CreateDeviceLists()
        {
            // Old lists are closed and disposed before the new ones are made, so no stale child
            // stays in the MDI area.
            foreach (FormDeviceList list in _deviceLists)
            {
                list.Close();
                list.Dispose();
            }
            _deviceLists.Clear();
            // At least one list is always made, so the divisions by _deviceLists.Count in
            // ArrangeChildren and FillDeviceLists never see zero.
            int count = Math.Max(1, SettingAppearance.getInstance().DeviceListCount);
            for (int i = 0; i < count; i++)
            {
                FormDeviceList list = new FormDeviceList();
                list.MdiParent = this;
                list.Show();
                _deviceLists.Add(list);
            }
        }

        /// <summary>
        /// The explorer stands at the left over the full height; the lists share the rest, one
        /// under the other.
        /// </summary>
        private void ArrangeChildren()
        {
            if (_formObjectExplorer == null)
            {
                return;
            }
            Size area = ClientSize;
            // The MdiClient's area leaves out the menu and status strips, which ClientSize
            // includes.
            foreach (Control control in Controls)
            {
                if (control is MdiClient)
                {
                    area = control.ClientSize;
                }
            }
            int left = 0;
            if (_formObjectExplorer.Visible)
            {
                _formObjectExplorer.Location = new Point(0, 0);
                _formObjectExplorer.Height = area.Height;
                left = _formObjectExplorer.Width;
            }
            if (_deviceLists.Count == 0)
            {
                return;
            }
            // Integer division; the remainder stays empty at the bottom. With a height of 700 and
            // 3 lists, each is 233 high and 1 pixel is left over.
            int height = area.Height / _deviceLists.Count;
            for (int i = 0; i < _deviceLists.Count; i++)
            {
                _deviceLists[i].Location = new Point(left, i * height);
                // The floor of 1 keeps sizes positive when the explorer is wider than the area or
                // the area is lower than the list count.
                _deviceLists[i].Size = new Size(Math.Max(1, area.Width - left), Math.Max(1, height));
                _deviceLists[i].SetDataGridViewColumns();
            }
        }

        #endregion

        #region Device lists

        /// <summary>
        /// Callback of the explorer. With init the lists are rebuilt for the selected folder or
        /// host; otherwise the rows they show are refreshed.
        /// </summary>
        private void FillDeviceLists(bool init)
        {
            // Before Load has run there is no explorer, and the call does nothing.
            if (_formObjectExplorer == null || _deviceLists.Count == 0)
            {
                return;
            }
            int tabPageIndex = _formObjectExplorer.GetTabPageIndex();
            int objectId = _formObjectExplorer.GetObjectId();
            if (init)
            {
                FormDeviceList.UpdateJointList(tabPageIndex, objectId);
                int deviceCount = Utility.GetDeviceCount(tabPageIndex, objectId);
                int virtualDeviceCount = Utility.GetVirtualDeviceCount(tabPageIndex, objectId);
                // Each list takes an equal slice; with 7 devices and 2 lists: 0-3 and 4-7.
                int perList = (deviceCount + _deviceLists.Count - 1) / _deviceLists.Count;
                int perListVirtual = (virtualDeviceCount + _deviceLists.Count - 1) / _deviceLists.Count;
                for (int i = 0; i < _deviceLists.Count; i++)
                {
                    // The last range can reach past the last device (index 7 with 7 devices), so
                    // each list is also given the total count.
                    _deviceLists[i].SetIndex(i * perList, (i + 1) * perList - 1);
                    _deviceLists[i].SetDeviceCount(deviceCount);
                    _deviceLists[i].SetVirtualIndex(i * perListVirtual, (i + 1) * perListVirtual - 1);
                    _deviceLists[i].SetVirtualDeviceCount(virtualDeviceCount);
                }
                // A folder tab without a selected folder fills nothing, so nothing would hide
                // the loading form.
                if (tabPageIndex != 0 || objectId != 0)
                {
                    FormLoading.getInstance().InitProgressValues(0, deviceCount + virtualDeviceCount);
                    FormLoading.getInstance().Show();
                }
            }
            // Without init, this only refreshes the rows already assigned.
            foreach (FormDeviceList list in _deviceLists)
            {
                list.FillDeviceList(tabPageIndex, objectId, init);
            }
        }

        /// <summary>
        /// Called by the device lists once all of them have their device rows.
        /// </summary>
        private void FillDeviceLists_VD()
        {
            foreach (FormDeviceList list in _deviceLists)
            {
                list.FillDeviceList_VD();
            }
        }

        private FormDeviceList SelectedDeviceList()
        {
            // Falls back to the first list when the active child is the explorer, or when nothing
            // is active.
            FormDeviceList list = ActiveMdiChild as FormDeviceList;
            if (list == null && _deviceLists.Count > 0)
            {
                list = _deviceLists[0];
            }
            return list;
        }

        private void RefreshIfChanged()
        {
            if (ChangeFlag)
            {
                // Cleared only after the explorer is refilled.
                _formObjectExplorer.FillExplorer();
                ChangeFlag = false;
            }
        }

        #endregion

        #region MainController callbacks

        /// <summary>
        /// Runs the action on the UI thread, waiting for it when wait is set. Nothing runs once
        /// the window is gone (during shutdown the scheduler still reports).
        /// </summary>
        private void RunOnUiThread(MethodInvoker action, bool wait)
        {
            if (IsDisposed)
            {
                return;
            }
            // On the UI thread the action runs inline, whatever wait says.
            if (!InvokeRequired)
            {
                action();
            }
            else if (IsHandleCreated)
            {
                try
                {
                    if (wait)
                        Invoke(action);
                    else
                        BeginInvoke(action);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public void ShowProcessingForm()
        {
            RunOnUiThread(delegate
            {
                // Made again if the user closed it, since a closed form is disposed.
                if (_formProcessing == null || _formProcessing.IsDisposed)
                {
                    _formProcessing = new FormProcessing();
                }
                _formProcessing.Show();
                _formProcessing.Refresh();
            }, true);
        }

        public void HideProcessingForm()
        {
            RunOnUiThread(delegate
            {
                if (_formProcessing != null && !_formProcessing.IsDisposed)
                {
                    _formProcessing.Hide();
                }
            }, true);
        }

        /// <summary>
        /// Result of a job the scheduler ran: 0 backup, 1 restore, 2 SQL Server change, 10 device
        /// removal. The explorer is refilled after a change of data.
        /// </summary>
        public void ShowInfoMessage(int actionId, bool success)
        {
            string text;
            switch (actionId)
            {
                case 0:
                    text = success ? "The databases have been backed up." : "The databases could not be backed up.";
                    break;
                case 1:
                    text = success ? "The databases have been restored." : "The databases could not be restored.";
                    break;
                case 2:
                    text = success ? "The SQL Server settings have been changed." : "The SQL Server settings could not be changed.";
                    break;
                case 10:
                    text = success ? "The device has been deleted." : "The device could not be deleted.";
                    break;
                default:
                    // Unknown ids show nothing.
                    return;
            }
            // Not waited for, so the calling thread does not block on the modal message box.
            RunOnUiThread(delegate
            {
                // A backup changes no data, so only the other jobs refill the explorer.
                if (success && actionId != 0 && _formObjectExplorer != null)
                {
                    _formObjectExplorer.FillExplorer();
                }
                MessageBox.Show(this, Language.getInstance().GetString(text), ProductInfo.NAME, MessageBoxButtons.OK,
                    success ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }, false);
        }

        public void ShowInfoMessage(string text)
        {
            RunOnUiThread(delegate { toolStripStatusLabelInfo.Text = text; }, false);
        }

        /// <summary>
        /// Shows event and alarm notices of the devices in the status strip.
        /// </summary>
        public static void cbUpdateStatus(string text)
        {
            MDIParent parent = getInstance();
            parent.RunOnUiThread(delegate
            {
                // The status label shows one line; the full text stays in the tooltip.
                parent.toolStripStatusLabelInfo.Text = text.Replace("\n", "  ");
                parent.toolStripStatusLabelInfo.ToolTipText = text;
            }, false);
        }

        /// <summary>
        /// Called by MainController on a worker thread once the device is free. The form reads the
        /// device; the device is handed back to the scheduler when the form closes, or at once
        /// when the device does not answer.
        /// </summary>
        public void ShowFormMonitoring(int deviceId)
        {
            RunOnUiThread(delegate
            {
                Cursor = Cursors.WaitCursor;
                Form form = Builder.CreateFormMonitoring(deviceId);
                Cursor = Cursors.Default;
                if (form == null)
                {
                    // The device goes back to the scheduler before the modal message, not after it
                    // is dismissed.
                    MainController.getInstance().ReleaseConnectedDevice();
                    MessageBox.Show(this, Language.getInstance().GetString("The device does not answer."), ProductInfo.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each monitoring form releases the device once, when it closes.
                form.FormClosed += delegate { MainController.getInstance().ReleaseConnectedDevice(); };
                form.Show();
            }, false);
        }

        /// <summary>
        /// Requested through MainController.UpdateScreenValues; refreshes the rows the lists show.
        /// </summary>
        public void UpdateScreenValues()
        {
            RunOnUiThread(delegate
            {
                // Skipped while minimized; MDIParent_Resize asks for a refresh on restore.
                if (FormWindowsState == FormWindowState.Minimized)
                {
                    return;
                }
                FillDeviceLists(false);
                FillDeviceLists_VD();
                AutoShowBallonTip();
            }, false);
        }

        /// <summary>
        /// Skipped while MainController.WaitFlag is set or the window is minimized.
        /// </summary>
        private void timerScreenRefresh_Tick(object sender, EventArgs e)
        {
            if (MainController.WaitFlag || FormWindowsState == FormWindowState.Minimized)
            {
                return;
            }
            MainController.getInstance().UpdateScreenValues();
        }

        #endregion

        #region Menus

        private void addDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceAdd form = new FormDeviceAdd();
            form.ShowDialog();
            // The explorer is refilled only if ChangeFlag was set while the dialog was open.
            RefreshIfChanged();
        }

        private void updateDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceList list = SelectedDeviceList();
            if (list != null)
            {
                list.updateDeviceToolStripMenuItem1_Click(sender, e);
            }
        }

        private void deleteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceList list = SelectedDeviceList();
            if (list != null)
            {
                list.deleteDeviceToolStripMenuItem1_Click(sender, e);
            }
        }

        private void deviceStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceStatus formDeviceStatus = new FormDeviceStatus();
            formDeviceStatus.ShowDialog();
        }

        private void commonReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCommonReports formCommonReports = new FormCommonReports();
            formCommonReports.Show();
        }

        private void virtualDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormVirtualDeviceSettings formVirtualDeviceSettings = new FormVirtualDeviceSettings();
            formVirtualDeviceSettings.ShowDialog();
            RefreshIfChanged();
        }

        /// <summary>
        /// Shutdown as in FormMain: progress, tray icon removed, refresh stopped, then the
        /// scheduler is told to stop; it ends the process once its device threads are done.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormProgressBar formProgressBar = new FormProgressBar();
            // The progress form runs on its own thread because the UI thread is busy with the
            // shutdown steps below.
            Thread threadNew = new Thread(formProgressBar.Run);
            threadNew.Start();
            // Disposed first so no tray icon stays behind. The tray's Exit item also ends up here.
            notifyIcon1.Dispose();
            timerScreenRefresh.Stop();
            MainController.getInstance().Stop();
            // Set only after Stop returns, so the progress stays up while the scheduler stops.
            formProgressBar.AbordFlag = true;
            try
            {
                Application.Exit();
            }
            catch
            {
            }
        }

        private void folderSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormFolderSettings form = new FormFolderSettings();
            form.ShowDialog();
            RefreshIfChanged();
        }

        private void databaseBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The backup goes into a folder made under the chosen one.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = Language.getInstance().GetString("IDS_BACKUP");
            // An empty path starts no job.
            if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedPath != "")
            {
                MainController.getInstance().BackupDatabases(dialog.SelectedPath);
            }
            dialog.Dispose();
        }

        private void databaseRestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = Language.getInstance().GetString("IDS_RESTORE");
            if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedPath != "")
            {
                // A restore deletes the present databases first.
                if (MessageBox.Show(this, Language.getInstance().GetString("All present databases will be replaced by the backup. Do you want to continue?"),
                    Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    MainController.getInstance().RestoreDatabases(dialog.SelectedPath);
                }
            }
            dialog.Dispose();
        }

        private void sqlServerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSqlServerSettings formSqlServerSettings = new FormSqlServerSettings();
            formSqlServerSettings.ShowDialog();
        }

        private void persons1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPerson1 formPerson = new FormPerson1();
            formPerson.ShowDialog();
        }

        private void persons2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPerson2 formPerson = new FormPerson2();
            formPerson.ShowDialog();
        }

        private void emailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormEmails formEmails = new FormEmails();
            formEmails.ShowDialog();
        }

        private void deviceOwnerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceOwnerSettings formDeviceOwnerSettings = new FormDeviceOwnerSettings();
            formDeviceOwnerSettings.ShowDialog();
            // Refilled every time, whether ChangeFlag is set or not.
            _formObjectExplorer.FillExplorer();
        }

        /// <summary>
        /// Settings may change the language, the columns, the number of lists and the refresh
        /// period, so texts, lists and timer are applied again.
        /// </summary>
        private void softwareSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Taken before the dialog, so a changed list count can be detected afterwards.
            int deviceListCount = _deviceLists.Count;
            FormSoftwareSettings formSoftwareSettings = new FormSoftwareSettings();
            if (formSoftwareSettings.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Texts are applied again because the language may have changed.
            SetText();
            _formObjectExplorer.SetText();
            foreach (FormDeviceList list in _deviceLists)
            {
                list.SetText();
            }
            // The clamp must match CreateDeviceLists, or a stored count of 0 would rebuild the
            // lists after every dialog.
            if (deviceListCount != Math.Max(1, SettingAppearance.getInstance().DeviceListCount))
            {
                CreateDeviceLists();
            }
            if (ShowObjectExplorer)
            {
                _formObjectExplorer.Show();
            }
            else
            {
                _formObjectExplorer.Hide();
            }
            ArrangeChildren();
            // Same floor as in MDIParent_Load.
            timerScreenRefresh.Interval = Math.Max(1, SettingAdvanced.getInstance().ScreenRefreshPeriod) * 1000;
            // The lists are re-sliced after a possible rebuild; a new list holds no rows until
            // this runs.
            FillDeviceLists(true);
        }

        private void objectExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowObjectExplorer = true;
            // The stored choice is set as well, so the explorer stays shown after the next
            // settings dialog.
            _formObjectExplorer.Show();
            ArrangeChildren();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
        }

        #endregion

        #region Window and tray icon

        private void MDIParent_Resize(object sender, EventArgs e)
        {
            // Restoring from the tray refreshes at once, since the timer skips while minimized.
            bool restored = FormWindowsState == FormWindowState.Minimized && WindowState != FormWindowState.Minimized;
            // Only the change into Minimized hides to the tray: under Mono, Show() from the tray
            // raises Resize while the window is still Minimized.
            bool minimized = FormWindowsState != FormWindowState.Minimized && WindowState == FormWindowState.Minimized;
            // Stored after both comparisons above and before the early return, so the next Resize
            // compares against this state.
            FormWindowsState = WindowState;
            if (WindowState == FormWindowState.Minimized)
            {
                if (minimized)
                {
                    // Hidden so that only the tray icon remains.
                    Hide();
                    ShowBalloonTip();
                }
                return;
            }
            // Layout is skipped while minimized, since the client area is then empty.
            ArrangeChildren();
            if (restored)
            {
                MainController.getInstance().UpdateScreenValues();
            }
        }

        /// <summary>
        /// A user close only hides the window to the tray; the Exit menu ends the program.
        /// </summary>
        private void MDIParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled. Application.Exit from the Exit menu closes with
            // ApplicationExitCall and so passes through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                ShowBalloonTip();
                return;
            }
            // Other reasons, such as a Windows shutdown, close the window.
            e.Cancel = false;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            // Setting Normal raises Resize, which sees the stored Minimized state and requests a
            // refresh.
            WindowState = FormWindowState.Normal;
            // A Resize while hidden in the tray laid the lists out over the (then invisible) explorer.
            ArrangeChildren();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both arguments are unused by the handler, so nulls are passed.
            notifyIcon1_MouseDoubleClick(null, null);
        }

        private void ShowBalloonTip()
        {
            int errorCount = 0;
            int warningCount = 0;
            int infoCount = 0;
            Utility.CalculateFolderStatus(1, ref errorCount, ref warningCount, ref infoCount);

            notifyIcon1.BalloonTipTitle = ProductInfo.NAME;
            // The total counts all three groups; the text lists only alarms and warnings.
            notifyIcon1.BalloonTipText = Language.getInstance().GetString("IDS_TOTAL") + " : " + (errorCount + warningCount + infoCount).ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipText += Language.getInstance().GetString("IDS_ALARM") + " : " + errorCount.ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipText += Language.getInstance().GetString("IDS_WARNING") + " : " + warningCount.ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
            notifyIcon1.ShowBalloonTip(3000);
        }

        private void AutoShowBallonTip()
        {
            // A balloon is shown only when CheckDeviceAlarms returns true.
            if (utilityNotifyIcon.CheckDeviceAlarms() == false)
            {
                return;
            }
            notifyIcon1.BalloonTipTitle = ProductInfo.NAME;
            notifyIcon1.BalloonTipText = Language.getInstance().GetString("IDS_TOTAL") + " : " + (utilityNotifyIcon.Alarm + utilityNotifyIcon.Warning + utilityNotifyIcon.Normal).ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipText += Language.getInstance().GetString("IDS_ALARM") + " : " + utilityNotifyIcon.Alarm.ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipText += Language.getInstance().GetString("IDS_WARNING") + " : " + utilityNotifyIcon.Warning.ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
            notifyIcon1.ShowBalloonTip(300);
        }

        #endregion

        private void SetText()
        {
            Language language = Language.getInstance();
            // The title is built from product name and version and is not translated.
            Text = ProductInfo.NAME + " " + ProductInfo.VERSION;
            notifyIcon1.Text = ProductInfo.NAME;
            deviceToolStripMenuItem.Text = language.GetString("IDS_DEVICE");
            addDeviceToolStripMenuItem.Text = language.GetString("IDS_ADD_DEVICE");
            updateDeviceToolStripMenuItem.Text = language.GetString("IDS_EDIT_DEVICE");
            deleteDeviceToolStripMenuItem.Text = language.GetString("IDS_DELETE_DEVICE");
            deviceStatusToolStripMenuItem.Text = language.GetString("IDS_DEVICE_STATUS");
            commonReportToolStripMenuItem.Text = language.GetString("IDS_COMMON_REPORT");
            virtualDeviceToolStripMenuItem.Text = language.GetString("Virtual Device");
            exitToolStripMenuItem.Text = language.GetString("IDS_EXIT");
            settingsToolStripMenuItem.Text = language.GetString("IDS_SETTINGS");
            folderSettingsToolStripMenuItem.Text = language.GetString("IDS_FOLDERS");
            databaseSettingToolStripMenuItem.Text = language.GetString("IDS_DATABASE_SETTINGS");
            databaseBackupToolStripMenuItem.Text = language.GetString("IDS_BACKUP");
            databaseRestoreToolStripMenuItem.Text = language.GetString("IDS_RESTORE");
            sqlServerSettingsToolStripMenuItem.Text = language.GetString("IDS_SQL_SERVER_SETTINGS");
            emailSettingToolStripMenuItem.Text = language.GetString("IDS_EMAIL_SETTING");
            persons1ToolStripMenuItem.Text = language.GetString("IDS_LISTED_PERSON");
            persons2ToolStripMenuItem.Text = language.GetString("IDS_LISTED_PERSON2");
            emailsToolStripMenuItem.Text = language.GetString("IDS_LISTED_EMAILS");
            deviceOwnerSettingsToolStripMenuItem.Text = language.GetString("IDS_DEVICE_OWNER_SETTINGS");
            softwareSettingsToolStripMenuItem.Text = language.GetString("IDS_SOFTWARE_SETTINGS");
            objectExplorerToolStripMenuItem.Text = language.GetString("Object Explorer");
            helpToolStripMenuItem.Text = language.GetString("IDS_HELP");
            aboutToolStripMenuItem.Text = language.GetString("IDS_ABOUT");
            openToolStripMenuItem.Text = language.GetString("IDS_OPEN");
            exit2ToolStripMenuItem.Text = language.GetString("IDS_EXIT");
        }
    }
}
