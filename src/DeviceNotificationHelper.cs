/*
 * Gathers text lines for active events and alarms into one pending message, then reports that
 * message to the user. The addEvent and addAlarm overloads skip records whose Active flag is not
 * 1. For other records they append a formatted line to the shared msg field and may play a system
 * sound. The caller then calls notifyUserOfEvent or notifyUserOfAlarm, which pushes the gathered
 * text to the main window's status and, if the setting is on, to a self-closing message box.
 * Private helpers turn numeric type codes into localized names and limit texts.
 */
using Norvavan.Tracking.Gui;
using System;
using System.Media;

namespace Norvavan.Tracking
{
    class DeviceNotificationHelper
    {
        /// <summary>
        /// Pending notification text shared by every add and notify method. Lines are joined with
        /// CRLF, and the field starts empty so the first add writes no leading separator.
        /// </summary>
        string msg;
        public DeviceNotificationHelper()
        {
            // Starting empty means the notify methods do nothing until an active record is added,
            // because they test msg.Length.
            msg = "";
        }

        public void addEvent(RecordEvent_1_2_RuleEA d)
        {
            // Only Active == 1 counts. A record with 0 or any other value adds no text and plays
            // no sound.
            if (d.Active == 1)
            {
                // Because of Trim, a msg that holds only whitespace is overwritten rather than
                // appended to, so the text never starts with a blank line. Example: after one
                // event msg is "1: ...", and a second active event makes it "1: ...\r\n2: ...".
                if (msg.Trim().Length > 0)
                {
                    msg = $"{msg}\r\n{eventMsg(d)}";
                }
                else
                {
                    msg = $"{eventMsg(d)}";
                }
                // The sound plays once per active record, so a batch of three active events plays
                // it three times.
                if (SettingAppearance.getInstance().EventSound)
                {
                    SystemSounds.Exclamation.Play();
                }
            }
        }

        /// <summary>
        /// Same steps as the other overload, but it uses the two-limit event line.
        /// </summary>
        public void addEvent(RecordEvent_3_4_RuleEA d)
        {
            if (d.Active == 1)
            {
                if (msg.Trim().Length > 0)
                {
                    msg = $"{msg}\r\n{eventMsg(d)}";
                }
                else
                {
                    msg = $"{eventMsg(d)}";
                }
                if (SettingAppearance.getInstance().EventSound)
                {
                    SystemSounds.Exclamation.Play();
                }
            }
        }

        /// <summary>
        /// d is a caller-supplied label that appears both in the status text and in the dialog
        /// title. Nothing happens when msg is empty, and msg is only read here, not changed.
        /// </summary>
        public void notifyUserOfEvent(string d)
        {
            if (msg.Length > 0)
            {
                // The status text has three lines: the localized heading, the label, then all
                // gathered lines.
                string str = $"{Language.getInstance().GetString("Events")}\n{d}\n{msg}";
                MDIParent.cbUpdateStatus(str);
                if (SettingAppearance.getInstance().EventNotification)
                {
                    // Shown only when the setting is on, while the status update above always runs
                    // once msg is non-empty. 10000 is passed as the third argument of the custom
                    // message box.
                    AutoClosingMessageBox.Show($"{msg}", $"{Language.getInstance().GetString("New_Events")} - {d}", 10000);
                }
            }
        }

        /// <summary>
        /// Alarms follow the event pattern, but they check AlarmSound and play Beep instead of
        /// Exclamation.
        /// </summary>
        public void addAlarm(RecordPhaseAlarmsEA d, RecordAlarmDefinitionEA e)
        {
            if (d.Active == 1)
            {
                if (msg.Trim().Length > 0)
                {
                    msg = $"{msg}\r\n{alarmMsg(d, e)}";
                }
                else
                {
                    msg = $"{alarmMsg(d, e)}";
                }
                if (SettingAppearance.getInstance().AlarmSound)
                {
                    SystemSounds.Beep.Play();
                }
            }
        }

        /// <summary>
        /// Global alarms take the same steps as phase alarms. Only the line format differs, through
        /// the global alarmMsg overload.
        /// </summary>
        public void addAlarm(RecordGlobalAlarmsEA d, RecordAlarmDefinitionEA e)
        {
            if (d.Active == 1)
            {
                if (msg.Trim().Length > 0)
                {
                    msg = $"{msg}\r\n{alarmMsg(d, e)}";
                }
                else
                {
                    msg = $"{alarmMsg(d, e)}";
                }
                if (SettingAppearance.getInstance().AlarmSound)
                {
                    SystemSounds.Beep.Play();
                }
            }
        }

        private string alarmMsg(RecordGlobalAlarmsEA d, RecordAlarmDefinitionEA e)
        {
            // Global alarms carry no phase, so the line starts with the limit text and has no
            // "phase:" prefix. The EA global bits 1, 2, 4 (capacitive, inductive, phase sequence)
            // are the phase codes 0x08, 0x10, 0x20 shifted right by three, whose limits they share.
            return string.Format("{0} {1}", alarmValueAsString(d.AlarmType << 3, e), globalAlarmName(d.AlarmType));
        }

        /// <summary>
        /// A phase alarm line is the phase order, a colon, the limit text for the alarm code, then
        /// the alarm's localized name.
        /// </summary>
        private string alarmMsg(RecordPhaseAlarmsEA d, RecordAlarmDefinitionEA e)
        {
            return string.Format("{0}: {1} {2}", d.PhaseOrder, alarmValueAsString(d.AlarmType, e), phaseAlarmName(d.AlarmType));
        }

        /// <summary>
        /// Mirrors notifyUserOfEvent, using the alarm heading, the alarm title and the
        /// AlarmNotification setting.
        /// </summary>
        public void notifyUserOfAlarm(string d)
        {
            if (msg.Length > 0)
            {
                string str = $"{Language.getInstance().GetString("Alarms")}\n{d}\n{msg}";
                MDIParent.cbUpdateStatus(str);
                if (SettingAppearance.getInstance().AlarmNotification)
                {
                    AutoClosingMessageBox.Show($"{msg}", $"{Language.getInstance().GetString("New_Alarms")} - {d}", 10000);
                }
            }
        }

        /// <summary>
        /// Maps the unshifted global alarm code to a localized name. Any code not listed falls back
        /// to "Other".
        /// </summary>
        private string globalAlarmName(int d)
        {
            switch (d)
            {
                case (int)AlarmDefinitions.GlobalAlarms.VoltageUnderBound:
                    return Language.getInstance().GetString("Under_voltage_alarm");
                case (int)AlarmDefinitions.GlobalAlarms.OverCurrent:
                    return Language.getInstance().GetString("Over_current_alarm");
                case (int)AlarmDefinitions.GlobalAlarms.OverHarmonic:
                    return Language.getInstance().GetString("Over_harmonic_alarm");
                default:
                    return Language.getInstance().GetString("Other");
            }
        }

        /// <summary>
        /// Maps phase alarm codes to localized names. The THD and harmonic cases append fixed
        /// English text to a localized prefix, and unknown codes give "Other".
        /// </summary>
        private string phaseAlarmName(int d)
        {
            switch (d)
            {
                case (int)AlarmDefinitions.PhaseAlarms.VoltageOverBound:
                    return Language.getInstance().GetString("Over_voltage_line_alarm");
                case (int)AlarmDefinitions.PhaseAlarms.VoltageUnderBound:
                    return Language.getInstance().GetString("Under_voltage_line_alarm");
                case (int)AlarmDefinitions.PhaseAlarms.CurrentOverBound:
                    return Language.getInstance().GetString("Over_current_line_alarm");
                case (int)AlarmDefinitions.PhaseAlarms.ActivePowerLossAlarm:
                    return Language.getInstance().GetString("Active_power_loss_alarm");
                case (int)AlarmDefinitions.PhaseAlarms.CapOutOfBounds:
                    return Language.getInstance().GetString("Capacitive_alarm");
                case (int)AlarmDefinitions.PhaseAlarms.InductOutOfBounds:
                    return Language.getInstance().GetString("Inductive_alarm");
                case (int)AlarmDefinitions.PhaseAlarms.OverTHDVoltage:
                    return Language.getInstance().GetString("High_voltage") + " Total Harmonic Distortion (THD) alarm";
                case (int)AlarmDefinitions.PhaseAlarms.OverHarmonicVoltage:
                    return Language.getInstance().GetString("High_voltage") + " Harmonic alarm";
                case (int)AlarmDefinitions.PhaseAlarms.OverTHDCurrent:
                    return Language.getInstance().GetString("High_current") + " Total Harmonic Distortion (THD) alarm";
                case (int)AlarmDefinitions.PhaseAlarms.OverHarmonicCurrent:
                    return Language.getInstance().GetString("High_current") + " Harmonic alarm";
                default:
                    return Language.getInstance().GetString("Other");
            }
        }

        private int alarmValue(int d, RecordAlarmDefinitionEA e)
        {
            int value = -1;
            switch (d)
            {
                case (int)AlarmDefinitions.PhaseAlarms.VoltageOverBound:
                    value = e.SetOverVoltage;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.VoltageUnderBound:
                    value = e.SetUnderVoltage;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.CurrentOverBound:
                    value = e.SetOverCurrent;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.ActivePowerLossAlarm:
                    value = -1;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.CapOutOfBounds:
                    value = -2;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.InductOutOfBounds:
                    value = -3;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverTHDVoltage:
                    value = e.SetOverTHDV;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverHarmonicVoltage:
                    value = e.SetOverHDV;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverTHDCurrent:
                    value = e.SetOverTHDC;
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverHarmonicCurrent:
                    value = e.SetOverHDC;
                    break;
                default:
                    value = -4;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Builds the limit text for a phase alarm code from the alarm definition. Voltage and
        /// current limits get a localized unit suffix, capacitive and inductive bounds are printed
        /// without a unit, and an unlisted code yields the localized "Other".
        /// </summary>
        private string alarmValueAsString(int d, RecordAlarmDefinitionEA e)
        {
            // Kept only for the active power loss alarm, which has no stored limit.
            string value = "N/A";
            switch (d)
            {
                case (int)AlarmDefinitions.PhaseAlarms.VoltageOverBound:
                    value = $"{e.SetOverVoltage} {Language.getInstance().GetString("UNIT_V")}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.VoltageUnderBound:
                    value = $"{e.SetUnderVoltage} {Language.getInstance().GetString("UNIT_V")}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.CurrentOverBound:
                    value = $"{e.SetOverCurrent} {Language.getInstance().GetString("UNIT_A")}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.ActivePowerLossAlarm:
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.CapOutOfBounds:
                    value = $"{e.SetMaxCapacitiveBound}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.InductOutOfBounds:
                    value = $"{e.SetMaxInductiveBound}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverTHDVoltage:
                    value = $"{e.SetOverTHDV} {Language.getInstance().GetString("UNIT_V")}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverHarmonicVoltage:
                    value = $"{e.SetOverHDV} {Language.getInstance().GetString("UNIT_V")}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverTHDCurrent:
                    value = $"{e.SetOverTHDC} {Language.getInstance().GetString("UNIT_V")}";
                    break;
                case (int)AlarmDefinitions.PhaseAlarms.OverHarmonicCurrent:
                    value = $"{e.SetOverHDC} {Language.getInstance().GetString("UNIT_V")}";
                    break;
                default:
                    value = Language.getInstance().GetString("Other");
                    break;
            }
            return value;
        }

        private string eventMsg(RecordEvent_1_2_RuleEA d)
        {
            // Phase is stored zero-based and shown one-based, so Phase 0 prints as "1:". Rule1 is
            // followed by GetUnit2 with no space between them, then by GetUnitName.
            return string.Format("{0}: {1} {2}{3}", d.Phase + 1, eventTypeName(d.Type), string.Concat(d.Rule1, Utility.GetUnit2(d.Unit)), Utility.GetUnitName(d.Unit));
        }

        private string eventMsg(RecordEvent_3_4_RuleEA d)
        {
            // Two-limit events show both Rule1 and Rule4, each followed by GetUnit2, separated by
            // " - ", with GetUnitName once at the end.
            return string.Format("{0}: {1} {2} - {3}{4}", d.Phase + 1, eventTypeName(d.Type), string.Concat(d.Rule1, Utility.GetUnit2(d.Unit)), string.Concat(d.Rule4, Utility.GetUnit2(d.Unit)), Utility.GetUnitName(d.Unit));
        }

        /// <summary>
        /// Maps the event type byte to a localized name by checking it against the rule constants
        /// of PAC3200_1_2_Spec, for both record kinds. Other values give "Other".
        /// </summary>
        private string eventTypeName(byte d)
        {
            string name;
            switch (d)
            {
                case (byte)PAC3200_1_2_Spec.employmentType.EVENT_RULE_OVER:
                    name = Language.getInstance().GetString("Over_value_event");
                    break;
                case (byte)PAC3200_1_2_Spec.employmentType.EVENT_RULE_UNDER:
                    name = Language.getInstance().GetString("Under_value_event");
                    break;
                case (byte)PAC3200_1_2_Spec.employmentType.EVENT_RULE_RATE_CHANGE:
                    name = Language.getInstance().GetString("Freq_change_event");
                    break;
                case (byte)PAC3200_1_2_Spec.employmentType.EVENT_RULE_RANGE_MATCH:
                    name = Language.getInstance().GetString("Out_of_range_event");
                    break;
                default:
                    name = Language.getInstance().GetString("Other");
                    break;
            }
            return name;
        }
    }
}
