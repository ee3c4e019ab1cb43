namespace Norvavan.Tracking
{
    /// <summary>
    /// Column ids of the device lists as stored in SettingAppearance.SelectedColumns.
    /// </summary>
    public static class Labels
    {
        public const string DeviceConnectionStatus = "CONNECTION";
        public const string Description = "DESCRIPTION";
        public const string RateTotalCapacitive = "CAPACITIVERATE";
        public const string RateTotalInductive = "INDUCTIVERATE";
        public const string ImportReactiveCapacitive = "IMP_TCRE";
        public const string ImportReactiveInductive = "IMP_TIRE";
        public const string ImportPositiveActiveEnergy = "IMP_TPAE";
        public const string ImportAppearedEnergy = "IMP_TAPE";
        public const string ExportReactiveCapacitive = "EXP_TCRE";
        public const string ExportReactiveInductive = "EXP_TIRE";
        public const string ExportPositiveActiveEnergy = "EXP_TPAE";
        public const string ExportAppearedEnergy = "EXP_TAPE";
        public const string TotalCapacitivePower = "TCP";
        public const string TotalInductivePower = "TIP";
        public const string TotalActivePower = "TAP";
        public const string SumAppearentPower = "AP";
        public const string Voltage = "V";
        public const string Amper = "I";
        public const string CosPhi = "COS";
        /// <summary>
        /// These three name status image columns, not measured values.
        /// </summary>
        public const string Alarm_image = "ALARM";
        public const string Warning_image = "WARNING";
        public const string Normal_image = "NORMAL";
    }
}
