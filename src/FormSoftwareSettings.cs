using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Appearance, notification and polling settings. OK writes them to the settings file and
    /// lets MainController read the thread counts again.
    /// </summary>
    public class FormSoftwareSettings : Form
    {
        // Column ids in the order of the device list columns.
        private static readonly string[] Columns = {
            Labels.DeviceConnectionStatus, Labels.Description, Labels.RateTotalCapacitive, Labels.RateTotalInductive,
            Labels.ImportReactiveCapacitive, Labels.ImportReactiveInductive, Labels.ImportPositiveActiveEnergy, Labels.ImportAppearedEnergy,
            Labels.ExportReactiveCapacitive, Labels.ExportReactiveInductive, Labels.ExportPositiveActiveEnergy, Labels.ExportAppearedEnergy,
            Labels.TotalCapacitivePower, Labels.TotalInductivePower, Labels.TotalActivePower, Labels.SumAppearentPower,
            Labels.Voltage, Labels.Amper, Labels.CosPhi, Labels.Alarm_image, Labels.Warning_image, Labels.Normal_image };
        private static readonly string[] ColumnNames = {
            "Connection", "Description", "Capacitive Rate", "Inductive Rate",
            "Import Capacitive Reactive Energy", "Import Inductive Reactive Energy", "Import Active Energy", "Import Apparent Energy",
            "Export Capacitive Reactive Energy", "Export Inductive Reactive Energy", "Export Active Energy", "Export Apparent Energy",
            "Total Capacitive Power", "Total Inductive Power", "Total Active Power", "Apparent Power",
            "Voltage", "Current", "Cos Phi", "Alarm", "Warning", "Normal" };
        private static readonly string[] Intervals = { "DAILY", "WEEKLY", "MONTHLY", "CIRCLE" };
        private static readonly string[] LanguageNames = { "Türkçe", "English", "Русский", "العربية" };

        public FormSoftwareSettings()
        {
            InitializeComponent();
            SetText();
            LoadSettings();
        }

        private void LoadSettings()
        {
            SettingAppearance appearance = SettingAppearance.getInstance();
            SettingAdvanced advanced = SettingAdvanced.getInstance();
            for (int i = 0; i < Columns.Length; i++)
            {
                checkedListBoxColumns.Items.Add(Language.getInstance().GetString(ColumnNames[i]), appearance.SelectedColumns.Contains(Columns[i]));
            }
            comboBoxInterval.Items.AddRange(Intervals);
            comboBoxInterval.SelectedIndex = Math.Max(0, Array.IndexOf(Intervals, appearance.Interval));
            numericUpDownStartDay.Value = Math.Min(Math.Max(appearance.StartDay, 1), 31);
            numericUpDownDeviceListCount.Value = Math.Min(Math.Max(appearance.DeviceListCount, 1), 10);
            comboBoxLanguage.Items.AddRange(LanguageNames);
            comboBoxLanguage.SelectedIndex = (SettingLanguage.Language >= 0 && SettingLanguage.Language < LanguageNames.Length) ? SettingLanguage.Language : 1;
            checkBoxShowInfoToolTips.Checked = appearance.ShowInfoToolTips;
            checkBoxShowObjectExplorer.Checked = appearance.ShowObjectExplorer;
            checkBoxEventNotification.Checked = appearance.EventNotification;
            checkBoxEventSound.Checked = appearance.EventSound;
            checkBoxAlarmNotification.Checked = appearance.AlarmNotification;
            checkBoxAlarmSound.Checked = appearance.AlarmSound;
            checkBoxPenaltyControlNotification.Checked = appearance.PenaltyControlNotification;
            numericUpDownInstantMaxThreadCount.Value = Math.Min(Math.Max(advanced.InstantMaxThreadCount, 0), 100);
            numericUpDownNormalMaxThreadCount.Value = Math.Min(Math.Max(advanced.NormalMaxThreadCount, 0), 100);
            numericUpDownScreenRefreshPeriod.Value = Math.Min(Math.Max(advanced.ScreenRefreshPeriod, 1), 3600);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<string> selectedColumns = new List<string>();
            for (int i = 0; i < Columns.Length; i++)
            {
                if (checkedListBoxColumns.GetItemChecked(i))
                {
                    selectedColumns.Add(Columns[i]);
                }
            }
            // The lists share their width among the selected columns other than the connection
            // column, so at least one of those must be chosen.
            if (selectedColumns.Count == 0 || (selectedColumns.Count == 1 && selectedColumns[0] == Labels.DeviceConnectionStatus))
            {
                MessageBox.Show(this, Language.getInstance().GetString("Please select at least one column."), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SettingAppearance appearance = SettingAppearance.getInstance();
            SettingAdvanced advanced = SettingAdvanced.getInstance();
            appearance.SelectedColumns = selectedColumns;
            appearance.Interval = Intervals[comboBoxInterval.SelectedIndex];
            appearance.StartDay = (int)numericUpDownStartDay.Value;
            appearance.DeviceListCount = (int)numericUpDownDeviceListCount.Value;
            appearance.ShowInfoToolTips = checkBoxShowInfoToolTips.Checked;
            appearance.ShowObjectExplorer = checkBoxShowObjectExplorer.Checked;
            appearance.EventNotification = checkBoxEventNotification.Checked;
            appearance.EventSound = checkBoxEventSound.Checked;
            appearance.AlarmNotification = checkBoxAlarmNotification.Checked;
            appearance.AlarmSound = checkBoxAlarmSound.Checked;
            appearance.PenaltyControlNotification = checkBoxPenaltyControlNotification.Checked;
            advanced.InstantMaxThreadCount = (int)numericUpDownInstantMaxThreadCount.Value;
            advanced.NormalMaxThreadCount = (int)numericUpDownNormalMaxThreadCount.Value;
            advanced.ScreenRefreshPeriod = (int)numericUpDownScreenRefreshPeriod.Value;
            if (comboBoxLanguage.SelectedIndex != SettingLanguage.Language)
            {
                SettingLanguage.Language = comboBoxLanguage.SelectedIndex;
            }
            SettingFile.Update();
            MainController.getInstance().UpdateMaxThreadCounts();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetText()
        {
            Language language = Language.getInstance();
            Text = language.GetString("IDS_SOFTWARE_SETTINGS");
            groupBoxAppearance.Text = language.GetString("Appearance");
            groupBoxAdvanced.Text = language.GetString("Advanced");
            labelColumns.Text = language.GetString("Columns") + " :";
            labelInterval.Text = language.GetString("Energy report interval") + " :";
            labelStartDay.Text = language.GetString("Start day") + " :";
            labelDeviceListCount.Text = language.GetString("Device list count") + " :";
            labelLanguage.Text = language.GetString("Language") + " :";
            checkBoxShowInfoToolTips.Text = language.GetString("Show info tooltips");
            checkBoxShowObjectExplorer.Text = language.GetString("Show object explorer");
            checkBoxEventNotification.Text = language.GetString("Event notification");
            checkBoxEventSound.Text = language.GetString("Event sound");
            checkBoxAlarmNotification.Text = language.GetString("Alarm notification");
            checkBoxAlarmSound.Text = language.GetString("Alarm sound");
            checkBoxPenaltyControlNotification.Text = language.GetString("Penalty control notification");
            labelInstantMaxThreadCount.Text = language.GetString("Instant value threads") + " :";
            labelNormalMaxThreadCount.Text = language.GetString("Reading threads") + " :";
            labelScreenRefreshPeriod.Text = language.GetString("Screen refresh period (s)") + " :";
            buttonOk.Text = language.GetString("41|&Ok");
            buttonCancel.Text = language.GetString("Cancel");
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox groupBoxAppearance;
        private System.Windows.Forms.Label labelColumns;
        private System.Windows.Forms.CheckedListBox checkedListBoxColumns;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.ComboBox comboBoxInterval;
        private System.Windows.Forms.Label labelStartDay;
        private System.Windows.Forms.NumericUpDown numericUpDownStartDay;
        private System.Windows.Forms.Label labelDeviceListCount;
        private System.Windows.Forms.NumericUpDown numericUpDownDeviceListCount;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.CheckBox checkBoxShowInfoToolTips;
        private System.Windows.Forms.CheckBox checkBoxShowObjectExplorer;
        private System.Windows.Forms.CheckBox checkBoxEventNotification;
        private System.Windows.Forms.CheckBox checkBoxEventSound;
        private System.Windows.Forms.CheckBox checkBoxAlarmNotification;
        private System.Windows.Forms.CheckBox checkBoxAlarmSound;
        private System.Windows.Forms.CheckBox checkBoxPenaltyControlNotification;
        private System.Windows.Forms.GroupBox groupBoxAdvanced;
        private System.Windows.Forms.Label labelInstantMaxThreadCount;
        private System.Windows.Forms.NumericUpDown numericUpDownInstantMaxThreadCount;
        private System.Windows.Forms.Label labelNormalMaxThreadCount;
        private System.Windows.Forms.NumericUpDown numericUpDownNormalMaxThreadCount;
        private System.Windows.Forms.Label labelScreenRefreshPeriod;
        private System.Windows.Forms.NumericUpDown numericUpDownScreenRefreshPeriod;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.groupBoxAppearance = new System.Windows.Forms.GroupBox();
            this.labelColumns = new System.Windows.Forms.Label();
            this.checkedListBoxColumns = new System.Windows.Forms.CheckedListBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.comboBoxInterval = new System.Windows.Forms.ComboBox();
            this.labelStartDay = new System.Windows.Forms.Label();
            this.numericUpDownStartDay = new System.Windows.Forms.NumericUpDown();
            this.labelDeviceListCount = new System.Windows.Forms.Label();
            this.numericUpDownDeviceListCount = new System.Windows.Forms.NumericUpDown();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.checkBoxShowInfoToolTips = new System.Windows.Forms.CheckBox();
            this.checkBoxShowObjectExplorer = new System.Windows.Forms.CheckBox();
            this.checkBoxEventNotification = new System.Windows.Forms.CheckBox();
            this.checkBoxEventSound = new System.Windows.Forms.CheckBox();
            this.checkBoxAlarmNotification = new System.Windows.Forms.CheckBox();
            this.checkBoxAlarmSound = new System.Windows.Forms.CheckBox();
            this.checkBoxPenaltyControlNotification = new System.Windows.Forms.CheckBox();
            this.groupBoxAdvanced = new System.Windows.Forms.GroupBox();
            this.labelInstantMaxThreadCount = new System.Windows.Forms.Label();
            this.numericUpDownInstantMaxThreadCount = new System.Windows.Forms.NumericUpDown();
            this.labelNormalMaxThreadCount = new System.Windows.Forms.Label();
            this.numericUpDownNormalMaxThreadCount = new System.Windows.Forms.NumericUpDown();
            this.labelScreenRefreshPeriod = new System.Windows.Forms.Label();
            this.numericUpDownScreenRefreshPeriod = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxAppearance.SuspendLayout();
            this.groupBoxAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAppearance
            // 
            this.groupBoxAppearance.Controls.Add(this.labelColumns);
            this.groupBoxAppearance.Controls.Add(this.checkedListBoxColumns);
            this.groupBoxAppearance.Controls.Add(this.labelInterval);
            this.groupBoxAppearance.Controls.Add(this.comboBoxInterval);
            this.groupBoxAppearance.Controls.Add(this.labelStartDay);
            this.groupBoxAppearance.Controls.Add(this.numericUpDownStartDay);
            this.groupBoxAppearance.Controls.Add(this.labelDeviceListCount);
            this.groupBoxAppearance.Controls.Add(this.numericUpDownDeviceListCount);
            this.groupBoxAppearance.Controls.Add(this.labelLanguage);
            this.groupBoxAppearance.Controls.Add(this.comboBoxLanguage);
            this.groupBoxAppearance.Controls.Add(this.checkBoxShowInfoToolTips);
            this.groupBoxAppearance.Controls.Add(this.checkBoxShowObjectExplorer);
            this.groupBoxAppearance.Controls.Add(this.checkBoxEventNotification);
            this.groupBoxAppearance.Controls.Add(this.checkBoxEventSound);
            this.groupBoxAppearance.Controls.Add(this.checkBoxAlarmNotification);
            this.groupBoxAppearance.Controls.Add(this.checkBoxAlarmSound);
            this.groupBoxAppearance.Controls.Add(this.checkBoxPenaltyControlNotification);
            this.groupBoxAppearance.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAppearance.Name = "groupBoxAppearance";
            this.groupBoxAppearance.Size = new System.Drawing.Size(560, 300);
            this.groupBoxAppearance.TabIndex = 0;
            this.groupBoxAppearance.TabStop = false;
            this.labelColumns.AutoSize = true;
            this.labelColumns.Location = new System.Drawing.Point(10, 22);
            this.labelColumns.Name = "labelColumns";
            this.checkedListBoxColumns.CheckOnClick = true;
            this.checkedListBoxColumns.Location = new System.Drawing.Point(10, 40);
            this.checkedListBoxColumns.Name = "checkedListBoxColumns";
            this.checkedListBoxColumns.Size = new System.Drawing.Size(250, 250);
            this.checkedListBoxColumns.TabIndex = 0;
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new System.Drawing.Point(275, 25);
            this.labelInterval.Name = "labelInterval";
            this.comboBoxInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInterval.Location = new System.Drawing.Point(440, 22);
            this.comboBoxInterval.Name = "comboBoxInterval";
            this.comboBoxInterval.Size = new System.Drawing.Size(110, 21);
            this.comboBoxInterval.TabIndex = 1;
            this.labelStartDay.AutoSize = true;
            this.labelStartDay.Location = new System.Drawing.Point(275, 52);
            this.labelStartDay.Name = "labelStartDay";
            this.numericUpDownStartDay.Location = new System.Drawing.Point(440, 50);
            this.numericUpDownStartDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDownStartDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownStartDay.Name = "numericUpDownStartDay";
            this.numericUpDownStartDay.Size = new System.Drawing.Size(110, 20);
            this.numericUpDownStartDay.TabIndex = 2;
            this.labelDeviceListCount.AutoSize = true;
            this.labelDeviceListCount.Location = new System.Drawing.Point(275, 79);
            this.labelDeviceListCount.Name = "labelDeviceListCount";
            this.numericUpDownDeviceListCount.Location = new System.Drawing.Point(440, 77);
            this.numericUpDownDeviceListCount.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownDeviceListCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownDeviceListCount.Name = "numericUpDownDeviceListCount";
            this.numericUpDownDeviceListCount.Size = new System.Drawing.Size(110, 20);
            this.numericUpDownDeviceListCount.TabIndex = 3;
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(275, 106);
            this.labelLanguage.Name = "labelLanguage";
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.Location = new System.Drawing.Point(440, 104);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(110, 21);
            this.comboBoxLanguage.TabIndex = 4;
            this.checkBoxShowInfoToolTips.AutoSize = true;
            this.checkBoxShowInfoToolTips.Location = new System.Drawing.Point(275, 135);
            this.checkBoxShowInfoToolTips.Name = "checkBoxShowInfoToolTips";
            this.checkBoxShowInfoToolTips.TabIndex = 5;
            this.checkBoxShowObjectExplorer.AutoSize = true;
            this.checkBoxShowObjectExplorer.Location = new System.Drawing.Point(275, 158);
            this.checkBoxShowObjectExplorer.Name = "checkBoxShowObjectExplorer";
            this.checkBoxShowObjectExplorer.TabIndex = 6;
            this.checkBoxEventNotification.AutoSize = true;
            this.checkBoxEventNotification.Location = new System.Drawing.Point(275, 181);
            this.checkBoxEventNotification.Name = "checkBoxEventNotification";
            this.checkBoxEventNotification.TabIndex = 7;
            this.checkBoxEventSound.AutoSize = true;
            this.checkBoxEventSound.Location = new System.Drawing.Point(275, 204);
            this.checkBoxEventSound.Name = "checkBoxEventSound";
            this.checkBoxEventSound.TabIndex = 8;
            this.checkBoxAlarmNotification.AutoSize = true;
            this.checkBoxAlarmNotification.Location = new System.Drawing.Point(275, 227);
            this.checkBoxAlarmNotification.Name = "checkBoxAlarmNotification";
            this.checkBoxAlarmNotification.TabIndex = 9;
            this.checkBoxAlarmSound.AutoSize = true;
            this.checkBoxAlarmSound.Location = new System.Drawing.Point(275, 250);
            this.checkBoxAlarmSound.Name = "checkBoxAlarmSound";
            this.checkBoxAlarmSound.TabIndex = 10;
            this.checkBoxPenaltyControlNotification.AutoSize = true;
            this.checkBoxPenaltyControlNotification.Location = new System.Drawing.Point(275, 273);
            this.checkBoxPenaltyControlNotification.Name = "checkBoxPenaltyControlNotification";
            this.checkBoxPenaltyControlNotification.TabIndex = 11;
            // 
            // groupBoxAdvanced
            // 
            this.groupBoxAdvanced.Controls.Add(this.labelInstantMaxThreadCount);
            this.groupBoxAdvanced.Controls.Add(this.numericUpDownInstantMaxThreadCount);
            this.groupBoxAdvanced.Controls.Add(this.labelNormalMaxThreadCount);
            this.groupBoxAdvanced.Controls.Add(this.numericUpDownNormalMaxThreadCount);
            this.groupBoxAdvanced.Controls.Add(this.labelScreenRefreshPeriod);
            this.groupBoxAdvanced.Controls.Add(this.numericUpDownScreenRefreshPeriod);
            this.groupBoxAdvanced.Location = new System.Drawing.Point(12, 318);
            this.groupBoxAdvanced.Name = "groupBoxAdvanced";
            this.groupBoxAdvanced.Size = new System.Drawing.Size(560, 100);
            this.groupBoxAdvanced.TabIndex = 1;
            this.groupBoxAdvanced.TabStop = false;
            this.labelInstantMaxThreadCount.AutoSize = true;
            this.labelInstantMaxThreadCount.Location = new System.Drawing.Point(10, 22);
            this.labelInstantMaxThreadCount.Name = "labelInstantMaxThreadCount";
            this.numericUpDownInstantMaxThreadCount.Location = new System.Drawing.Point(200, 20);
            this.numericUpDownInstantMaxThreadCount.Name = "numericUpDownInstantMaxThreadCount";
            this.numericUpDownInstantMaxThreadCount.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownInstantMaxThreadCount.TabIndex = 0;
            this.labelNormalMaxThreadCount.AutoSize = true;
            this.labelNormalMaxThreadCount.Location = new System.Drawing.Point(10, 48);
            this.labelNormalMaxThreadCount.Name = "labelNormalMaxThreadCount";
            this.numericUpDownNormalMaxThreadCount.Location = new System.Drawing.Point(200, 46);
            this.numericUpDownNormalMaxThreadCount.Name = "numericUpDownNormalMaxThreadCount";
            this.numericUpDownNormalMaxThreadCount.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownNormalMaxThreadCount.TabIndex = 1;
            this.labelScreenRefreshPeriod.AutoSize = true;
            this.labelScreenRefreshPeriod.Location = new System.Drawing.Point(10, 74);
            this.labelScreenRefreshPeriod.Name = "labelScreenRefreshPeriod";
            this.numericUpDownScreenRefreshPeriod.Location = new System.Drawing.Point(200, 72);
            this.numericUpDownScreenRefreshPeriod.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDownScreenRefreshPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownScreenRefreshPeriod.Name = "numericUpDownScreenRefreshPeriod";
            this.numericUpDownScreenRefreshPeriod.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownScreenRefreshPeriod.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(416, 428);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(497, 428);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormSoftwareSettings
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 463);
            this.Controls.Add(this.groupBoxAppearance);
            this.Controls.Add(this.groupBoxAdvanced);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSoftwareSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBoxAppearance.ResumeLayout(false);
            this.groupBoxAppearance.PerformLayout();
            this.groupBoxAdvanced.ResumeLayout(false);
            this.groupBoxAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
