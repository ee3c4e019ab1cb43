namespace Norvavan.Tracking
{
    /// <summary>
    /// Text keys of the device lists for Language.GetString, and the names they log under.
    /// </summary>
    public static class NorvavanLanguage
    {
        /// <summary>
        /// Each value is the key passed to Language.GetString and also the wording of the text, so
        /// editing the sentence changes the key as well as the text. Lookups match on the value,
        /// not on the constant name.
        /// </summary>
        public const string Warning = "Warning";
        public const string Alarm = "Alarm";
        public const string Normal = "Normal";
        public const string TotalActivePower = "Total Active Power";
        /// <summary>
        /// The name says "Rate" but the key is "Total Reactive Power". Callers get the text of the
        /// value.
        /// </summary>
        public const string TotalRateReactivePower = "Total Reactive Power";
        public const string SelectSingleDevice = "Please select a single device.";
        public const string ConfirmDeviceDelete = "The device and all its recorded data will be deleted. Do you want to continue?";
        public const string NotAuthorized = "Only the computer that owns this device can update it.";
        public const string NotAuthorizedDeleteDevice = "Only the computer that owns this device can delete it.";
        public const string NotAuthorizedConnectDevice = "Only the computer that owns this device can connect to it.";
        public const string NotAuthorizedSetEventDefine = "Only the computer that owns this device can define its events.";
        public const string NotAuthorizedSetAlarmDefine = "Only the computer that owns this device can define its alarms.";
        /// <summary>
        /// The four NotAuthorizedCandidate* names do not follow their texts. NotAuthorizedCandidate
        /// holds the event-viewing message, and NotAuthorizedCandidateGateway holds the
        /// alarm-viewing one. Check the value before choosing a constant.
        /// </summary>
        public const string NotAuthorizedCandidate = "Event viewing is not available for this device type.";
        public const string NotAuthorizedCandidateEvent = "Event definition is not available for this device type.";
        public const string NotAuthorizedCandidateGateway = "Alarm viewing is not available for this device type.";
        public const string NotAuthorizedCandidateGatewayAlarm = "Alarm definition is not available for this device type.";

        /// <summary>
        /// Menu and column captions. Each name is made from the form or control and the menu item
        /// that shows it.
        /// </summary>
        public const string FormDeviceList_SetText_Description = "Description";
        public const string MDIParent_ObjectExplorer_connectToolStripMenuItem_Click = "Connect";
        public const string DeviceListControl_contextMenuStripDevice_statisticsToolStripMenuItem = "Statistics";
        public const string MDIParent_ObjectExplorer_EventViewToolStripMenuItem = "Event Viewer";
        public const string MDIParent_ObjectExplorer_EventDefineToolStripMenuItem = "Event Definition";
        public const string MDIParent_ObjectExplorer_AlarmViewToolStripMenuItem = "Alarm Viewer";
        public const string MDIParent_ObjectExplorer_AlarmDefineToolStripMenuItem = "Alarm Definition";
        public const string MDIParent_ObjectExplorer_PenaltyControlToolStripMenuItem = "Penalty Control";
        public const string DeviceListControl_contextMenuStripDevice_updateDeviceToolStripMenuItem = "Update Device";
        public const string DeviceListControl_contextMenuStripDevice_deleteDeviceToolStripMenuItem = "Delete Device";

        // Log source and action names.
        public const string FormDeviceList_Class_Name = "FormDeviceList";
        /// <summary>
        /// These values are written to the log, not translated. They are plain strings rather than
        /// nameof, so renaming a handler does not update its entry here.
        /// </summary>
        public const string FormDeviceList_CompletedDeviceListCount = "CompletedDeviceListCount";
        public const string FormDeviceList_FillDataGridView_Begin = "FillDataGridView begin";
        public const string FormDeviceList_FillDataGridView_Finish = "FillDataGridView finish";
        public const string FormDeviceList_FillDataGridViewByHost_Begin = "FillDataGridViewByHost begin";
        public const string FormDeviceList_FillDataGridViewByHost_Finish = "FillDataGridViewByHost finish";
        public const string FormDeviceList_UpdateDataGridView_Begin = "UpdateDataGridView begin";
        public const string FormDeviceList_UpdateDataGridView_Finish = "UpdateDataGridView finish";
        /// <summary>
        /// The value keeps the handler's spelling, including the "1" in
        /// PenaltyControlToolStripMenuItem1_Click, so log lines match the method name.
        /// </summary>
        public const string FormDeviceList_StatisticsToolStripMenuItem_Click = "statisticsToolStripMenuItem_Click";
        public const string FormDeviceList_eventViewToolStripMenuItem_Click = "eventViewToolStripMenuItem_Click";
        public const string FormDeviceList_eventDefineToolStripMenuItem_Click = "eventDefineToolStripMenuItem_Click";
        public const string FormDeviceList_alarmViewToolStripMenuItem_Click = "alarmViewToolStripMenuItem_Click";
        public const string FormDeviceList_alarmDefineToolStripMenuItem_Click = "alarmDefineToolStripMenuItem_Click";
        public const string FormDeviceList_PenaltyControlToolStripMenuItem1_Click = "PenaltyControlToolStripMenuItem1_Click";
    }
}
