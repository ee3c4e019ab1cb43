/*
 * Runs the main window of a device monitoring program. A folder or host tree on the left chooses
 * which devices fill the grid on the right. Menus on the grid and on the header labels open
 * device, statistics, event, alarm and settings dialogs. A tree selection or a timer tick every
 * 10000 ms starts a worker thread, and that thread hands the grid fill to the UI thread through
 * Invoke. The shared _timerCall flag tells the fill whether to reload the grid or only update the
 * rows already shown. Grid rows carry hidden FOLDER_ID and DEVICE_ID cells, and device actions
 * only proceed when FOLDER_ID is -1. A user close only hides the window to the tray; the Exit
 * items run FormMain_FormClosed to stop everything.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Stopped in FormMain_FormClosed as part of shutdown, so it has to hold an instance by the
        /// time either Exit item is used.
        /// </summary>
        private MainController mainController = null;
        /// <summary>
        /// Refills treeViewFolders, marks which folder record is selected, and builds the path text
        /// shown in textBoxPath.
        /// </summary>
        private UtilityTreeViewFolders utilityTreeViewFolders = null;
        /// <summary>
        /// Refills treeViewHosts when RefreshLeftSide runs while the Hosts tab is active.
        /// </summary>
        private UtilityTreeViewHosts utilityTreeViewHosts = null;
        /// <summary>
        /// Loads the grid for a folder or host id, or updates the rows already in it when a timer
        /// refresh runs on the Folders tab.
        /// </summary>
        private UtilityDataGridView operationsDataGridView = null;
        private DeviceController deviceController = null;
        /// <summary>
        /// Supplies the Alarm, Warning and Normal counts that AutoShowBallonTip reports once
        /// CheckDeviceAlarms has returned true.
        /// </summary>
        private UtilityNotifyIcon utilityNotifyIcon = null;
        /// <summary>
        /// While true, timerScreenRefresh_Tick returns at once and nothing is refreshed or checked.
        /// </summary>
        private bool waitFlag = false;
        /// <summary>
        /// Last window state seen by FormMain_Resize. It is static, so the public FormWindowsState
        /// getter can report it without an instance.
        /// </summary>
        private static FormWindowState _formWindowsState;
        /// <summary>
        /// Delegate passed to Invoke when FillDeviceList finds itself on a worker thread.
        /// </summary>
        private FillDeviceListCallback _delegateFillDeviceList = null;
        /// <summary>
        /// Most recently started grid-fill thread. Each selection or tick replaces the reference
        /// with a new thread, and earlier threads are not waited for.
        /// </summary>
        private Thread _fillDeviceListThread = null;
        /// <summary>
        /// Set by timerScreenRefresh_Tick, then read and cleared by FillDeviceList. True means
        /// update the existing folder rows instead of reloading them. On the Hosts tab it means the
        /// grid is left as it is.
        /// </summary>
        private bool _timerCall = false;

        /// <summary>
        /// Read by timerScreenRefresh_Tick so that no refresh is started while the window is
        /// minimized and hidden in the tray.
        /// </summary>
        public static FormWindowState FormWindowsState
        {
            get { return FormMain._formWindowsState; }
        }

        #region " Foreground ---------------------------- "

        /// <summary>
        /// Opens the add-device dialog modally, then reloads the tree on the active tab so any
        /// change made in the dialog shows in the explorer.
        /// </summary>
        private void AddDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceAdd form = new FormDeviceAdd();
            form.ShowDialog();
            RefreshLeftSide();
        }

        /// <summary>
        /// Edits the single selected device row. The checks run in order: exactly one row is
        /// selected, FOLDER_ID is -1, DEVICE_ID is not -1, and isOwner passes. Only then does the
        /// modal update dialog open; the tree reloads after it closes.
        /// </summary>
        private void updateDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The code treats -1 as a device row. Any other value is a folder id, which the
            // double-click handler navigates into, so a folder row gets the same warning as an
            // empty selection.
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A device id of -1 ends the action silently, without showing any message.
            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }
            // Only the machine recorded as the device's host may change it; isOwner compares host
            // ids.
            if (isOwner(deviceId) == false)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_OWNER"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FormDeviceUpdate form = new FormDeviceUpdate(deviceId);
            form.ShowDialog();
            RefreshLeftSide();
        }

        /// <summary>
        /// Deletes the selected device and its stored statistics. It uses the same row and owner
        /// checks as the update handler, its own owner warning text, and a Yes/No confirmation.
        /// RefreshLeftSide runs at the end whether the user confirmed, declined or the delete
        /// failed.
        /// </summary>
        private void deleteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }
            if (isOwner(deviceId) == false)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_OWNER_DELETE_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult dialogResult = MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_DELETE_STATISTIC_DATA"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dialogResult == DialogResult.Yes)
            {
                // The progress form runs on its own thread, so it keeps running while RemoveDevice
                // blocks the UI thread. Setting AbordFlag is what ends it, so both the success
                // path and the catch block set it.
                FormProgressBar formProgressBar = new FormProgressBar();
                try
                {
                    System.Threading.Thread threadNew;
                    threadNew = new System.Threading.Thread(formProgressBar.Run);
                    threadNew.Start();
                    MainController.getInstance().RemoveDevice(deviceId);
                    formProgressBar.AbordFlag = true;
                    MessageBox.Show(Language.getInstance().GetString("IDS_NOTIFY_DELETE_STATISTIC_DATA"), Language.getInstance().GetString("IDS_INFORMATION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch
                {
                    if (formProgressBar != null)
                    {
                        formProgressBar.AbordFlag = true;
                    }
                    MessageBox.Show("Delete command is not sent. A problem is occured.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            RefreshLeftSide();
        }

        /// <summary>
        /// Runs the shutdown sequence directly. Closing the form the usual way would only hide it,
        /// because FormMain_FormClosing cancels closes started by the user.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormMain_FormClosed(sender, null);
        }

        /// <summary>
        /// Opens folder settings modally and reloads the active tree afterwards so folder changes
        /// made in the dialog appear.
        /// </summary>
        private void toolStripMenuItemFolderSettings_Click(object sender, EventArgs e)
        {
            FormFolderSettings form = new FormFolderSettings();
            form.ShowDialog();
            RefreshLeftSide();
        }

        /// <summary>
        /// Shuts the application down. It handles the form's FormClosed event and is also called
        /// directly, with null event args, from both Exit menu items. The tray icon is disposed
        /// first, then the device read threads, the refresh timer and the main controller are
        /// stopped. Last, the progress form started at the top is told to finish before
        /// Application.Exit.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormProgressBar formProgressBar = new FormProgressBar();
            System.Threading.Thread threadNew = new System.Threading.Thread(formProgressBar.Run);
            threadNew.Start();
            notifyIcon1.Dispose();
            DeviceReadThreadController.getInstance().StopAllThreads();
            timerScreenRefresh.Stop();
            mainController.Stop();
            formProgressBar.AbordFlag = true;
            // Any exception thrown by Application.Exit is ignored; by this point every thread and
            // timer above has already been stopped.
            try
            {
                Application.Exit();
            }
            catch
            {
            }

        }
        #endregion

        #region  " ****   TreeView1 Funcitons  ****  "
        #region " TreeViewFolders   "

        /// <summary>
        /// Double-clicking a row either opens statistics for a device row or moves into a folder
        /// row. Clicks on the header (RowIndex -1) do nothing, and so does any click that does not
        /// leave exactly one row selected.
        /// </summary>
        private void dataGridViewFolders_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId == -1)
            {
                int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
                if (deviceId == -1)
                {
                    return;
                }
                // The statistics form is chosen by DeviceType; other types open nothing but still
                // reach the Refresh below. Each form receives both detail records and the current
                // language and opens modally. statisticsToolStripMenuItem_Click opens them
                // modeless instead and also handles type 88498.
                RecordDeviceDetail0 recordDeviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
                if (recordDeviceDetail0.DeviceType == 88111)
                {
                    FormStatisticsV18_2 formStatistics183 = new FormStatisticsV18_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                    formStatistics183.ShowDialog();
                }
                else if (recordDeviceDetail0.DeviceType == 88100)
                {
                    FormStatisticsV12_2 formStatistics123 = new FormStatisticsV12_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                    formStatistics123.ShowDialog();
                }
                else if (recordDeviceDetail0.DeviceType == 88503)
                {
                    FormStatisticsEA_2 formStatistics123 = new FormStatisticsEA_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                    formStatistics123.ShowDialog();
                }
                this.Refresh();
                return;
            }

            // For a folder row, select that folder record, rebuild the tree, then call the select
            // and leave handlers directly. The path, grid and grey highlight then follow the new
            // node as if the user had clicked it.
            utilityTreeViewFolders.SetSelectedRecord(folderId);
            utilityTreeViewFolders.FillTreeViewFolders();
            treeViewFolders_AfterSelect(null, null);
            treeViewFolders_Leave(null, null);
        }

        /// <summary>
        /// Backspace in the grid moves the folder view to the record GetDependRecord returns for
        /// the selected node. It only acts on the Folders tab and only when a node is selected.
        /// </summary>
        private void dataGridViewFolders_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (treeViewFolders.SelectedNode == null)
            {
                return;
            }
            if (tabControlDeviceExplorer.SelectedTab.Name != "tabPageFolders")
            {
                return;
            }
            // A folder node's Name holds its record id as text; Int32.Parse relies on that.
            int recordId = Int32.Parse(treeViewFolders.SelectedNode.Name);
            // Character code 8 is backspace; all other keys pass through unhandled.
            if (e.KeyChar == 8)
            {
                // Record id 1 is never moved away from. It is also the id ShowBalloonTip passes to
                // CalculateFolderStatus.
                if (recordId == 1)
                {
                    return;
                }
                RecordFolders dependRecord = DatabaseDeviceMaster.getInstance().tableFolders.GetDependRecord(recordId);
                // With no depend record there is nowhere to move, so the view stays unchanged.
                if (dependRecord == null)
                {
                    return;
                }
                // Navigation uses the same sequence as a double-click on a folder row: select the
                // record, rebuild the tree, then run the select and leave handlers.
                int dependRecordId = dependRecord.RecordId;

                utilityTreeViewFolders.SetSelectedRecord(dependRecordId);
                utilityTreeViewFolders.FillTreeViewFolders();
                treeViewFolders_AfterSelect(null, null);
                treeViewFolders_Leave(null, null);
            }
        }

        /// <summary>
        /// Signature of _delegateFillDeviceList: no arguments, no result.
        /// </summary>
        private delegate void FillDeviceListCallback();

        /// <summary>
        /// Entry point for the worker threads started by tree selections and timer ticks. It only
        /// calls FillDeviceList, which checks which thread it is on.
        /// </summary>
        private void FillDeviceListThreadSafe()
        {
            FillDeviceList();
        }

        /// <summary>
        /// Loads the grid for the selected node of the active tab. On a worker thread it passes
        /// _delegateFillDeviceList to the form's Invoke. Invoke runs the delegate on the UI thread
        /// and blocks the worker until it returns, so controls are only touched from the UI thread.
        /// </summary>
        private void FillDeviceList()
        {
            if (dataGridViewFolders.InvokeRequired)
            {
                this.Invoke(_delegateFillDeviceList);
            }
            else
            {
                // panelLeft is disabled while the grid loads so the trees and tabs cannot start
                // another selection during the fill. It is enabled again after _timerCall is
                // cleared.
                panelLeft.Enabled = false;
                if (tabControlDeviceExplorer.SelectedTab.Name == "tabPageFolders")
                {
                    if (treeViewFolders.SelectedNode != null)
                    {
                        // A timer call updates the rows already shown. A selection reloads the
                        // grid from the folder id in the node Name.
                        if (_timerCall)
                        {
                            operationsDataGridView.UpdateDataGridView();
                        }
                        else
                        {
                            operationsDataGridView.FillDataGridViewByFolder(Int32.Parse(treeViewFolders.SelectedNode.Name));
                        }
                    }
                }
                else if (tabControlDeviceExplorer.SelectedTab.Name == "tabPageHosts")
                {
                    if (treeViewHosts.SelectedNode != null)
                    {
                        // On the Hosts tab a timer call leaves the grid untouched; only a
                        // selection reloads it, by the host id in the node Name.
                        if (_timerCall == false) { operationsDataGridView.FillDataGridViewByHost(Int32.Parse(treeViewHosts.SelectedNode.Name)); }
                    }
                }
                // Cleared after every fill so the next selection after a tick does a full reload
                // instead of an update.
                _timerCall = false;
                panelLeft.Enabled = true;
            }
        }

        /// <summary>
        /// Reacts to a new folder node. It is also called directly with null arguments to reload
        /// the current selection. It sets the path box, starts a grid-fill thread, marks the node's
        /// record selected, expands the node and renews the energy label. An Invoke from the worker
        /// waits until this handler returns to the message loop, so the grid fill runs after these
        /// steps.
        /// </summary>
        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Returns early when nothing is selected. This covers the direct calls from
            // FormMain_Resize and the settings handler made before the tree has a selection.
            if (treeViewFolders.SelectedNode == null)
            {
                return;
            }
            textBoxPath.Text = utilityTreeViewFolders.FindFullPath(treeViewFolders.SelectedNode);
            _fillDeviceListThread = new Thread(FillDeviceListThreadSafe);
            _fillDeviceListThread.Start();
            utilityTreeViewFolders.SetRecord(treeViewFolders.SelectedNode, true);
            treeViewFolders.SelectedNode.Expand();
            SetLabelEnergyReportInfo();
        }

        /// <summary>
        /// Highlights the selected node in the caption colour while the tree has focus.
        /// </summary>
        private void treeViewFolders_Enter(object sender, EventArgs e)
        {
            if (treeViewFolders.SelectedNode != null)
            {
                treeViewFolders.SelectedNode.BackColor = SystemColors.ActiveCaption;
            }
        }

        /// <summary>
        /// The grey highlight keeps the selection visible after focus leaves. Code that changes the
        /// selection itself calls this directly to get the same look.
        /// </summary>
        private void treeViewFolders_Leave(object sender, EventArgs e)
        {
            if (treeViewFolders.SelectedNode != null)
            {
                treeViewFolders.SelectedNode.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Runs before the selection moves. It unmarks the old node's record and clears its colour,
        /// which pairs with SetRecord(..., true) in treeViewFolders_AfterSelect so only the current
        /// record stays marked.
        /// </summary>
        private void treeViewFolders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (treeViewFolders.SelectedNode != null)
            {
                utilityTreeViewFolders.SetRecord(treeViewFolders.SelectedNode, false);
                treeViewFolders.SelectedNode.BackColor = Color.Transparent;
            }
        }
        #endregion
        #endregion
        #region " ************** Main    ****************** "

        /// <summary>
        /// Runs every 10000 ms and is also called directly after the SQL Server settings dialog
        /// closes. It is skipped while waitFlag is set or the window is minimized. Otherwise it
        /// starts a grid update, checks device alarms for a balloon tip and renews the energy
        /// report label.
        /// </summary>
        private void timerScreenRefresh_Tick(object sender, EventArgs e)
        {
            if (waitFlag)
            {
                return;
            }
            // Nothing is refreshed while minimized; FormMain_Resize reloads the folder grid when
            // the window comes back.
            if (FormMain.FormWindowsState == FormWindowState.Minimized)
            {
                return;
            }
            // _timerCall has to be set before the thread starts, because FillDeviceList reads it
            // to choose between update and reload.
            _timerCall = true;
            _fillDeviceListThread = new Thread(FillDeviceListThreadSafe);
            _fillDeviceListThread.Start();
            AutoShowBallonTip();
            SetLabelEnergyReportInfo();
        }
        #endregion

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #region " ---  Control1,   treeViewFolders, dataGridViewFolders ----  "

        /// <summary>
        /// A right click on a data row selects that row before contextMenuStrip1 opens, so the menu
        /// and its handlers act on the row that was clicked. RowIndex -1 is the header row and is
        /// ignored.
        /// </summary>
        private void dataGridViewFolders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex != -1)
            {
                dataGridViewFolders.Rows[e.RowIndex].Selected = true;
            }
        }
        #endregion

        #region " --  contextMenuStrip1 ---- "

        /// <summary>
        /// Rebuilds the grid context menu every time it opens, starting from an empty item list.
        /// With one selected row and a DEVICE_ID other than -1 it gets Statistics and Connect. For
        /// device type 88503 it also gets the event and alarm viewer and definition items with
        /// their separators. In every other case it stays empty.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            contextMenuStrip1.Items.Clear();
            if (dataGridViewFolders.SelectedRows.Count == 1)
            {
                int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
                if (deviceId == -1)
                {
                    return;
                }
                contextMenuStrip1.Items.Add(statisticsToolStripMenuItem);
                contextMenuStrip1.Items.Add(connectToolStripMenuItem);
                int deviceType = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceType(deviceId);
                if (deviceType == 88503)
                {
                    contextMenuStrip1.Items.Add(toolStripSeparator4);
                    contextMenuStrip1.Items.Add(eventViewToolStripMenuItem);
                    contextMenuStrip1.Items.Add(eventDefineToolStripMenuItem);
                    contextMenuStrip1.Items.Add(toolStripSeparator5);
                    contextMenuStrip1.Items.Add(alarmViewToolStripMenuItem);
                    contextMenuStrip1.Items.Add(alarmDefineToolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// Opens the statistics form for the selected device modeless, so several can stay open at
        /// once. Folder rows, a DEVICE_ID of -1 and device types not listed below are ignored
        /// without a message. Each form gets both detail records and the current language.
        /// </summary>
        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                return;
            }
            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }

            RecordDeviceDetail0 recordDeviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
            if (recordDeviceDetail0.DeviceType == 88111)
            {
                FormStatisticsV18_2 formStatistics183 = new FormStatisticsV18_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                formStatistics183.Show();
            }
            else if (recordDeviceDetail0.DeviceType == 88100)
            {
                FormStatisticsV12_2 formStatistics123 = new FormStatisticsV12_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                formStatistics123.Show();
            }
            else if (recordDeviceDetail0.DeviceType == 88503)
            {
                FormStatisticsEA_2 formStatisticsEA2 = new FormStatisticsEA_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                formStatisticsEA2.Show();
            }
            else if (recordDeviceDetail0.DeviceType == 88498)
            {
                FormStatisticsM01_2 formStatisticsM01_2 = new FormStatisticsM01_2(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId), DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId), SettingLanguage.Language);
                formStatisticsM01_2.Show();
            }
            this.Refresh();
        }

        #endregion

        #region " Notify Icon, Show Ballon Tip "
        /// <summary>
        /// Opens the device status dialog modally; nothing is reloaded afterwards.
        /// </summary>
        private void deviceStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceStatus formDeviceStatus = new FormDeviceStatus();
            formDeviceStatus.ShowDialog();
        }

        /// <summary>
        /// Handles the form's Resize and also a single click on the tray icon. When the saved state
        /// was Minimized and the window no longer is, the folder selection is reloaded so the grid
        /// catches up on ticks skipped while minimized. The new state is saved afterwards.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            if (_formWindowsState == FormWindowState.Minimized && WindowState != FormWindowState.Minimized)
            {
                _formWindowsState = this.WindowState;
                treeViewFolders_AfterSelect(null, null);
            }
            _formWindowsState = this.WindowState;
            // A minimized window is hidden, leaving only the tray icon, and a summary balloon tip
            // is shown.
            if (FormMain.FormWindowsState == FormWindowState.Minimized)
            {
                this.Hide();
                ShowBalloonTip();
                return;
            }
            else if (WindowState == FormWindowState.Maximized)
            {
                InitAppearance();
            }
            else
            {
                InitAppearance();
            }
        }

        /// <summary>
        /// Restores the window from the tray. Setting WindowState after Show raises Resize, where
        /// the change away from Minimized reloads the folder grid.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Shown when the window hides to the tray. The counts come from CalculateFolderStatus for
        /// record 1 through ref parameters that start at zero. The total is their sum: 2 alarms, 1
        /// warning and 5 info give 8. Each count is followed by the IDS_DEVICE_FOUND text, and the
        /// tip uses a 3000 ms timeout.
        /// </summary>
        private void ShowBalloonTip()
        {
            int errorCount = 0;
            int warningCount = 0;
            int infoCount = 0;
            Utility.CalculateFolderStatus(1, ref errorCount, ref warningCount, ref infoCount);

            notifyIcon1.BalloonTipTitle = ProductInfo.NAME;
            notifyIcon1.BalloonTipText = Language.getInstance().GetString("IDS_TOTAL") + " : " + (errorCount + warningCount + infoCount).ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipText += Language.getInstance().GetString("IDS_ALARM") + " : " + errorCount.ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipText += Language.getInstance().GetString("IDS_WARNING") + " : " + warningCount.ToString() + Language.getInstance().GetString("IDS_DEVICE_FOUND");
            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
            notifyIcon1.ShowBalloonTip(3000);
        }

        /// <summary>
        /// Called on each tick. It shows a tip only when CheckDeviceAlarms returns true, using the
        /// Alarm, Warning and Normal counts left in utilityNotifyIcon, with a total of all three.
        /// It uses a 300 ms timeout instead of the 3000 ms in ShowBalloonTip.
        /// </summary>
        private void AutoShowBallonTip()
        {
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
        /// <summary>
        /// Tray menu Open does the same as double-clicking the tray icon.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            notifyIcon1_MouseDoubleClick(null, null);
        }

        /// <summary>
        /// Tray menu Exit runs the full shutdown, the same as the Exit item in the Device menu.
        /// </summary>
        private void exit2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormMain_FormClosed(sender, null);
        }

        /// <summary>
        /// A close started by the user, such as the title-bar close button, is cancelled, and the
        /// window hides to the tray with a balloon tip. Any other reason lets the form close,
        /// including the Application.Exit call in FormMain_FormClosed.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                ShowBalloonTip();
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// The About, person and e-mail list dialogs below open modally, and nothing on the main
        /// window is refreshed after they close.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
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

        /// <summary>
        /// After the SQL Server dialog closes, the tick handler runs at once so the grid reflects
        /// the new settings without waiting for the timer. It still respects waitFlag and the
        /// minimized check.
        /// </summary>
        private void sqlServerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSqlServerSettings formSqlServerSettings = new FormSqlServerSettings();
            formSqlServerSettings.ShowDialog();
            timerScreenRefresh_Tick(null, null);
        }

        private void databaseBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void databaseRestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switching tabs reloads the tree of the tab now shown; the grid is refilled only when a
        /// node gets selected.
        /// </summary>
        private void tabControlDeviceExplorer_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshLeftSide();
        }

        /// <summary>
        /// A host selection shows the node text as the path and starts a grid fill. Unlike folders,
        /// no record is marked, and later timer ticks do not reload this grid.
        /// </summary>
        private void treeViewHosts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            textBoxPath.Text = treeViewHosts.SelectedNode.Text;
            _fillDeviceListThread = new Thread(FillDeviceListThreadSafe);
            _fillDeviceListThread.Start();
        }

        /// <summary>
        /// The host tree uses the same highlight scheme as the folder tree: cleared before the
        /// selection moves, caption colour while focused, grey after focus leaves.
        /// </summary>
        private void treeViewHosts_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (treeViewHosts.SelectedNode != null)
            {
                treeViewHosts.SelectedNode.BackColor = Color.Transparent;
            }
        }

        private void treeViewHosts_Enter(object sender, EventArgs e)
        {
            if (treeViewHosts.SelectedNode != null)
            {
                treeViewHosts.SelectedNode.BackColor = SystemColors.ActiveCaption;
            }
        }

        private void treeViewHosts_Leave(object sender, EventArgs e)
        {
            if (treeViewHosts.SelectedNode != null)
            {
                treeViewHosts.SelectedNode.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Decides whether this machine owns the device. The host id stored for the device must
        /// equal the id of the host record found by this machine's MAC address. When GetMacAddress
        /// returns null or an empty string, currentHostId stays 0, so the result is true only for a
        /// device whose stored host id is also 0.
        /// </summary>
        private bool isOwner(int deviceId)
        {
            int hostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(deviceId);
            int currentHostId = 0;
            string macAddress = RecordHost.GetMacAddress();
            if (macAddress != null)
            {
                if (macAddress != "")
                {
                    currentHostId = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(macAddress).RecordId;
                }
            }
            return hostId == currentHostId;
        }

        /// <summary>
        /// Attaches help texts to the two trees and the grid. Whether they appear is decided in
        /// InitAppearance through toolTipFormMain.Active.
        /// </summary>
        private void InitToolTipFormMain()
        {
            HelpTexts helpTexts = new HelpTexts();
            toolTipFormMain.ToolTipTitle = "Help";
            toolTipFormMain.ToolTipIcon = ToolTipIcon.Info;
            toolTipFormMain.SetToolTip(treeViewFolders, helpTexts.helpTreeViewFolders);
            toolTipFormMain.SetToolTip(dataGridViewFolders, helpTexts.helpDataGridViewFolders);
            toolTipFormMain.SetToolTip(treeViewHosts, helpTexts.helpTreeViewHosts);
        }

        /// <summary>
        /// Hover effect for the three header labels: underline on enter, regular on leave. The
        /// face, size and character set stay the same, and each call creates a new Font.
        /// </summary>
        private void labelDevice_MouseEnter(object sender, EventArgs e)
        {
            labelDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
        }

        private void labelDevice_MouseLeave(object sender, EventArgs e)
        {
            labelDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(162)));
        }

        private void labelSettings_MouseEnter(object sender, EventArgs e)
        {
            labelSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
        }

        private void labelSettings_MouseLeave(object sender, EventArgs e)
        {
            labelSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(162)));
        }

        private void labelHelp_MouseEnter(object sender, EventArgs e)
        {
            labelHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
        }

        private void labelHelp_MouseLeave(object sender, EventArgs e)
        {
            labelHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(162)));
        }

        /// <summary>
        /// A left click opens the label's menu directly beneath it, at point (0, label height)
        /// relative to the label. The Settings and Help labels below work the same way.
        /// </summary>
        private void labelDevice_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                contextMenuStripLabelDevice.Show(labelDevice, new System.Drawing.Point(0, labelDevice.Height));
            }
        }

        private void labelSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                contextMenuStripLabelSettings.Show(labelSettings, new System.Drawing.Point(0, labelSettings.Height));
            }
        }

        private void labelHelp_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                contextMenuStripLabelHelp.Show(labelHelp, new System.Drawing.Point(0, labelHelp.Height));
            }
        }

        /// <summary>
        /// Wired to the Software Settings item. After the dialog closes, the column layout, texts
        /// and energy label are rebuilt from the settings, and the folder selection is reloaded to
        /// refill the grid.
        /// </summary>
        private void appearanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSoftwareSettings formSoftwareSettings = new FormSoftwareSettings();
            formSoftwareSettings.ShowDialog();
            InitAppearance();
            SetText();
            SetLabelEnergyReportInfo();
            treeViewFolders_AfterSelect(null, null);
        }

        /// <summary>
        /// Shows the grid columns listed in SettingAppearance.SelectedColumns and hides the rest.
        /// Each shown column gets an equal slice of the grid width. The Folder image column and the
        /// hidden FOLDER_ID and DEVICE_ID columns are not touched here.
        /// </summary>
        private void InitAppearance()
        {
            int totalFixedWidth = 24;
            int connectionFixedWidth = 20;

            SettingAppearance settingAppearance = SettingAppearance.getInstance();

            // Tool tips are switched on or off on every call, so a settings change takes effect on
            // the next resize or settings dialog.
            toolTipFormMain.Active = settingAppearance.ShowInfoToolTips;

            float columnCount = 0;
            foreach (string item in settingAppearance.SelectedColumns)
            {
                if (item == "DESCRIPTION" || item == "V" || item == "I" || item == "COS")
                {
                    columnCount += 3;
                    continue;
                }
                else if (item == "CONNECTION")
                {
                    continue;
                }

                columnCount++;
            }

            int innerTotalFixedWidth;

            // Always holds back 24 pixels, plus 20 for the connection column when it is shown.
            if (settingAppearance.SelectedColumns.Contains("CONNECTION") == true)
            {
                innerTotalFixedWidth = totalFixedWidth + connectionFixedWidth;
            }
            else
            {
                innerTotalFixedWidth = totalFixedWidth;
            }

            // Example: a grid 736 wide with CONNECTION, DESCRIPTION, V and TAP selected has 3+3+1
            // = 7 slots. Then (736 - 44) / 7 = 98.86, which truncates to 98. Description gets 294
            // and V1, V2, V3 and TAP get 98 each.
            int columnWidth = (int)((dataGridViewFolders.Width - innerTotalFixedWidth) / columnCount);
            if (settingAppearance.SelectedColumns.Contains("CONNECTION") == true)
            {
                DeviceConnectionStatus.Visible = true;
            }
            else
            {
                DeviceConnectionStatus.Visible = false;
            }

            // Description is a single column that is given three slots, matching the three counted
            // for it above.
            if (settingAppearance.SelectedColumns.Contains("DESCRIPTION") == true)
            {
                Description.Visible = true;
                Description.Width = columnWidth * 3;
            }
            else
            {
                Description.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("CAPACITIVERATE") == true)
            {
                CapacitiveRate.Visible = true;
                CapacitiveRate.Width = columnWidth;
            }
            else
            {
                CapacitiveRate.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("INDUCTIVERATE") == true)
            {
                InductiveRate.Visible = true;
                InductiveRate.Width = columnWidth;
            }
            else
            {
                InductiveRate.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("IMP_TCRE") == true)
            {
                ImportTotalCapacitiveReactiveEnergy.Visible = true;
                ImportTotalCapacitiveReactiveEnergy.Width = columnWidth;
            }
            else
            {
                ImportTotalCapacitiveReactiveEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("IMP_TIRE") == true)
            {
                ImportTotalInductiveReactiveEnergy.Visible = true;
                ImportTotalInductiveReactiveEnergy.Width = columnWidth;
            }
            else
            {
                ImportTotalInductiveReactiveEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("IMP_TPAE") == true)
            {
                ImportTotalPositiveActiveEnergy.Visible = true;
                ImportTotalPositiveActiveEnergy.Width = columnWidth;
            }
            else
            {
                ImportTotalPositiveActiveEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("IMP_TAPE") == true)
            {
                ImportTotalAppearedEnergy.Visible = true;
                ImportTotalAppearedEnergy.Width = columnWidth;
            }
            else
            {
                ImportTotalAppearedEnergy.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("EXP_TCRE") == true)
            {
                ExportTotalCapacitiveReactiveEnergy.Visible = true;
                ExportTotalCapacitiveReactiveEnergy.Width = columnWidth;
            }
            else
            {
                ExportTotalCapacitiveReactiveEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("EXP_TIRE") == true)
            {
                ExportTotalInductiveReactiveEnergy.Visible = true;
                ExportTotalInductiveReactiveEnergy.Width = columnWidth;
            }
            else
            {
                ExportTotalInductiveReactiveEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("EXP_TPAE") == true)
            {
                ExportTotalPositiveActiveEnergy.Visible = true;
                ExportTotalPositiveActiveEnergy.Width = columnWidth;
            }
            else
            {
                ExportTotalPositiveActiveEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("EXP_TAPE") == true)
            {
                ExportTotalAppearedEnergy.Visible = true;
                ExportTotalAppearedEnergy.Width = columnWidth;
            }
            else
            {
                ExportTotalAppearedEnergy.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("TCP") == true)
            {
                TotalCapacitivePower.Visible = true;
                TotalCapacitivePower.Width = columnWidth;
            }
            else
            {
                TotalCapacitivePower.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("TIP") == true)
            {
                TotalInductivePower.Visible = true;
                TotalInductivePower.Width = columnWidth;
            }
            else
            {
                TotalInductivePower.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("TAP") == true)
            {
                TotalActivePower.Visible = true;
                TotalActivePower.Width = columnWidth;
            }
            else
            {
                TotalActivePower.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("AP") == true)
            {
                SumAppearentPower.Visible = true;
                SumAppearentPower.Width = columnWidth;
            }
            else
            {
                SumAppearentPower.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("V") == true)
            {
                Phase1Voltage.Visible = Phase2Voltage.Visible = Phase3Voltage.Visible = true;
                Phase1Voltage.Width = Phase2Voltage.Width = Phase3Voltage.Width = columnWidth;
            }
            else
            {
                Phase1Voltage.Visible = Phase2Voltage.Visible = Phase3Voltage.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("I") == true)
            {
                Phase1Current.Visible = Phase2Current.Visible = Phase3Current.Visible = true;
                Phase1Current.Width = Phase2Current.Width = Phase3Current.Width = columnWidth;
            }
            else
            {
                Phase1Current.Visible = Phase2Current.Visible = Phase3Current.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("COS") == true)
            {
                Phase1CosPhi.Visible = Phase2CosPhi.Visible = Phase3CosPhi.Visible = true;
                Phase1CosPhi.Width = Phase2CosPhi.Width = Phase3CosPhi.Width = columnWidth;
            }
            else
            {
                Phase1CosPhi.Visible = Phase2CosPhi.Visible = Phase3CosPhi.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("ALARM") == true)
            {
                Alarm.Visible = true;
                Alarm.Width = columnWidth;
            }
            else
            {
                Alarm.Visible = false;
            }

            if (settingAppearance.SelectedColumns.Contains("WARNING") == true)
            {
                Warning.Visible = true;
                Warning.Width = columnWidth;
            }
            else
            {
                Warning.Visible = false;
            }
            if (settingAppearance.SelectedColumns.Contains("NORMAL") == true)
            {
                Normal.Visible = true;
                Normal.Width = columnWidth;
            }
            else
            {
                Normal.Visible = false;
            }
        }

        /// <summary>
        /// Writes the energy report date range into labelEnergyReportInfo. It replaces [START_DATE]
        /// and [FINISH_DATE] in the IDS_ENERGY_REPORT_FOR text, both formatted as dd.MM.yyyy. The
        /// finish is always now; the start depends on SettingAppearance.Interval.
        /// </summary>
        private void SetLabelEnergyReportInfo()
        {
            DateTime recordDateTime = DateTime.Now;
            DateTime recordFinishDateTime = recordDateTime;
            DateTime recordStartDateTime = recordDateTime;
            switch (SettingAppearance.getInstance().Interval)
            {
                // DAILY, WEEKLY and MONTHLY step back one day, seven days or one calendar month
                // from now.
                case "DAILY":
                    recordStartDateTime = recordFinishDateTime.AddDays(-1);
                    break;
                case "WEEKLY":
                    recordStartDateTime = recordFinishDateTime.AddDays(-7);
                    break;
                case "MONTHLY":
                    recordStartDateTime = recordFinishDateTime.AddMonths(-1);
                    break;
                // CIRCLE starts the range on StartDay of the current cycle. With StartDay 15 on
                // day 10 at 14:30, the start moves back one month and then forward 5 days, landing
                // on day 15 of the previous month. Its hour and minute are then cut to 00:00.
                case "CIRCLE":
                    if (recordDateTime.Day < SettingAppearance.getInstance().StartDay)
                    {
                        recordStartDateTime = recordStartDateTime.AddMonths(-1);
                        recordStartDateTime = recordStartDateTime.AddDays(SettingAppearance.getInstance().StartDay - recordDateTime.Day);
                        recordStartDateTime = recordStartDateTime.AddHours(-1 * recordStartDateTime.Hour);
                        recordStartDateTime = recordStartDateTime.AddMinutes(-1 * recordStartDateTime.Minute);
                    }
                    else
                    {
                        // On or after StartDay the start moves back within this month: day 20 with
                        // StartDay 15 adds -5 days. The time of day is kept, but only the date is
                        // displayed.
                        recordStartDateTime = recordStartDateTime.AddDays(SettingAppearance.getInstance().StartDay - recordDateTime.Day);
                    }
                    break;
                // Any other Interval leaves start equal to finish, so the label shows today's date
                // twice.
                default:
                    break;
            }
            labelEnergyReportInfo.Text = Language.getInstance().GetString("IDS_ENERGY_REPORT_FOR").
                Replace("[START_DATE]", recordStartDateTime.ToString("dd.MM.yyyy")).
                Replace("[FINISH_DATE]", recordFinishDateTime.ToString("dd.MM.yyyy"));
        }

        /// <summary>
        /// Column widths are derived from the grid width, so they are recomputed on every grid
        /// resize.
        /// </summary>
        private void dataGridViewFolders_Resize(object sender, EventArgs e)
        {
            InitAppearance();
        }

        /// <summary>
        /// Opens the event definition dialog modally after the row check, the ownership check and a
        /// non-null detail record. Only type 88503 has a dialog; other types get the
        /// IDS_WARNING_FUTURE_IMPLEMENT warning and return before Refresh.
        /// </summary>
        private void eventDefineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }
            if (isOwner(deviceId) == false)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_OWNER_EVENT_DEFINE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RecordDeviceDetail0 recordDeviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
            if (recordDeviceDetail0 == null)
            {
                return;
            }
            if (recordDeviceDetail0.DeviceType == 88503)
            {
                FormEventDefineEA formEventDefine = new FormEventDefineEA(deviceId);
                formEventDefine.ShowDialog();
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_FUTURE_IMPLEMENT"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Refresh();
        }

        /// <summary>
        /// Opens the event viewer modeless for a type 88503 device. It makes the same row and
        /// detail-record checks as the definition handler but no ownership check.
        /// </summary>
        private void eventViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }
            RecordDeviceDetail0 recordDeviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
            if (recordDeviceDetail0 == null)
            {
                return;
            }
            if (recordDeviceDetail0.DeviceType == 88503)
            {
                FormEventViewerEA formEventViewerEA = new FormEventViewerEA(deviceId);
                formEventViewerEA.Show();
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_FUTURE_IMPLEMENT"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Refresh();
        }

        /// <summary>
        /// Alarm definition uses the same checks as event definition, with its own owner warning
        /// text, and opens its dialog modally.
        /// </summary>
        private void alarmDefineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }
            if (isOwner(deviceId) == false)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_OWNER_ALARM_DEFINE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RecordDeviceDetail0 recordDeviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
            if (recordDeviceDetail0 == null)
            {
                return;
            }
            if (recordDeviceDetail0.DeviceType == 88503)
            {
                FormAlarmDefinitionEA formAlarmDefinitionEA = new FormAlarmDefinitionEA(deviceId);
                formAlarmDefinitionEA.ShowDialog();
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_FUTURE_IMPLEMENT"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Refresh();
        }


        /// <summary>
        /// The alarm viewer, unlike the event viewer, requires ownership. The viewer opens
        /// modeless, so the main window stays usable.
        /// </summary>
        private void alarmViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewFolders.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int folderId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["FOLDER_ID"].Value.ToString());
            if (folderId != -1)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_SELECT_ONE_RECORDED_DEVICE"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int deviceId = Int32.Parse(dataGridViewFolders.SelectedRows[0].Cells["DEVICE_ID"].Value.ToString());
            if (deviceId == -1)
            {
                return;
            }
            if (isOwner(deviceId) == false)
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_OWNER_ALARM_VIEWER"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RecordDeviceDetail0 recordDeviceDetail0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
            if (recordDeviceDetail0 == null)
            {
                return;
            }
            if (recordDeviceDetail0.DeviceType == 88503)
            {
                FormAlarmViewerEA formAlarmViewerEA = new FormAlarmViewerEA(deviceId);
                formAlarmViewerEA.Show();
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("IDS_WARNING_FUTURE_IMPLEMENT"), Language.getInstance().GetString("IDS_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Refresh();
        }


        /// <summary>
        /// Opens device owner settings modally; host assignments changed there affect later isOwner
        /// results.
        /// </summary>
        private void deviceOwnerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDeviceOwnerSettings formDeviceOwnerSettings = new FormDeviceOwnerSettings();
            formDeviceOwnerSettings.ShowDialog();
        }

        #region " Init Properties   "
        /// <summary>
        /// Applies localized texts to the window, tray icon, menus, tabs and grid headers. The
        /// header-label menus read language.RM with the current Culture, and the rest use
        /// Language.GetString. The window title adds ProductInfo.VERSION to the name, while the
        /// tray icon shows the name only.
        /// </summary>
        private void SetText()
        {
            Language language = Language.getInstance();
            this.Text = ProductInfo.NAME + " " + ProductInfo.VERSION;
            notifyIcon1.Text = ProductInfo.NAME;
            labelDevice.Text = language.RM.GetString("IDS_DEVICE", language.Culture) as string; 
            addDeviceToolStripMenuItem.Text = language.RM.GetString("IDS_ADD_DEVICE", language.Culture) as string;
            updateDeviceToolStripMenuItem.Text = language.RM.GetString("IDS_EDIT_DEVICE", language.Culture) as string; 
            deleteDeviceToolStripMenuItem.Text = language.RM.GetString("IDS_DELETE_DEVICE", language.Culture) as string; 
            deviceStatusToolStripMenuItem.Text = language.RM.GetString("IDS_DEVICE_STATUS", language.Culture) as string; 
            commonReportToolStripMenuItem.Text = language.RM.GetString("IDS_COMMON_REPORT", language.Culture) as string; 
            exitToolStripMenuItem.Text = language.RM.GetString("IDS_EXIT", language.Culture) as string;
            labelSettings.Text = language.RM.GetString("IDS_SETTINGS", language.Culture) as string;
            folderSettingsToolStripMenuItem.Text = language.RM.GetString("IDS_FOLDERS", language.Culture) as string; 
            databaseSettingToolStripMenuItem.Text = language.RM.GetString("IDS_DATABASE_SETTINGS", language.Culture) as string; 
            databaseBackupToolStripMenuItem.Text = language.RM.GetString("IDS_BACKUP", language.Culture) as string; 
            databaseRestoreToolStripMenuItem.Text = language.RM.GetString("IDS_RESTORE", language.Culture) as string; 
            sqlServerSettingsToolStripMenuItem.Text = language.RM.GetString("IDS_SQL_SERVER_SETTINGS", language.Culture) as string; 
            emailSettingToolStripMenuItem.Text = language.RM.GetString("IDS_EMAIL_SETTING", language.Culture) as string; 
            persons1ToolStripMenuItem.Text = language.RM.GetString("IDS_LISTED_PERSON", language.Culture) as string; 
            persons2ToolStripMenuItem.Text = language.RM.GetString("IDS_LISTED_PERSON2", language.Culture) as string; 
            emailsToolStripMenuItem.Text = language.RM.GetString("IDS_LISTED_EMAILS", language.Culture) as string; 
            deviceOwnerSettingsToolStripMenuItem.Text = language.RM.GetString("IDS_DEVICE_OWNER_SETTINGS", language.Culture) as string; 
            softwareSettingsToolStripMenuItem.Text = language.RM.GetString("IDS_SOFTWARE_SETTINGS", language.Culture) as string; 
            labelHelp.Text = language.RM.GetString("IDS_HELP", language.Culture) as string; 
            helpsToolStripMenuItem.Text = language.RM.GetString("IDS_USERS_MANUAL", language.Culture) as string; 
            aboutToolStripMenuItem.Text = language.RM.GetString("IDS_ABOUT", language.Culture) as string; 
            connectToolStripMenuItem.Text = Language.getInstance().GetString("IDS_CONNECT");
            statisticsToolStripMenuItem.Text = Language.getInstance().GetString("IDS_STATISTICS");
            eventViewToolStripMenuItem.Text = Language.getInstance().GetString("IDS_EVENT_VIEWER");
            eventDefineToolStripMenuItem.Text = Language.getInstance().GetString("IDS_EVENT_DEFINITION");
            alarmViewToolStripMenuItem.Text = Language.getInstance().GetString("IDS_ALARM_VIEWER");
            alarmDefineToolStripMenuItem.Text = Language.getInstance().GetString("IDS_ALARM_DEFINITION");
            labelPath.Text = Language.getInstance().GetString("IDS_PATH");
            tabPageFolders.Text = Language.getInstance().GetString("IDS_FOLDERS");
            tabPageHosts.Text = Language.getInstance().GetString("IDS_HOSTS");
            Description.HeaderText = Language.getInstance().GetString("IDS_DESCRIPTION");
            CapacitiveRate.HeaderText = "C" + Language.getInstance().GetString("IDS_RATE");
            InductiveRate.HeaderText = "I" + Language.getInstance().GetString("IDS_RATE");
            Alarm.HeaderText = Language.getInstance().GetString("IDS_ALARM");
            Warning.HeaderText = Language.getInstance().GetString("IDS_WARNING");
            Normal.HeaderText = Language.getInstance().GetString("IDS_NORMAL");
            openToolStripMenuItem.Text = Language.getInstance().GetString("IDS_OPEN");
            exit2ToolStripMenuItem.Text = Language.getInstance().GetString("IDS_EXIT");
        }

        /// <summary>
        /// Reloads only the tree on the active tab. The other tab's tree is refilled when it is
        /// selected, through tabControlDeviceExplorer_SelectedIndexChanged.
        /// </summary>
        private void RefreshLeftSide()
        {
            if (tabControlDeviceExplorer.SelectedTab.Name == "tabPageFolders")
            {
                utilityTreeViewFolders.FillTreeViewFolders();
            }
            else if (tabControlDeviceExplorer.SelectedTab.Name == "tabPageHosts")
            {
                utilityTreeViewHosts.FillTreeViewHosts();
            }
        }
        #endregion

        /// <summary>
        /// Common reports and virtual device settings open modeless, and the trees are not reloaded
        /// when they close.
        /// </summary>
        private void commonReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCommonReports formCommonReports = new FormCommonReports();
            formCommonReports.Show();
        }

        private void virtualDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormVirtualDeviceSettings formVirtualDeviceSettings = new FormVirtualDeviceSettings();
            formVirtualDeviceSettings.Show();
        }
    }
}
