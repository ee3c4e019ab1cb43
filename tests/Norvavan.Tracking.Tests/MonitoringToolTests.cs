using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class MonitoringToolTests : DeviceTestBase
    {
        [Fact]
        public void CapacitorDetectionOfAV12ShowsThePhaseCapacitorsAndEndsManualMode()
        {
            DeviceStandIn device = Start("V12");
            // Current transformer factor 1000 (1 kvar a unit); phase reactive powers 10, 20, 40.
            device.Set("0x1000 1000", "0x100B 10 20 40");
            RecordDeviceDetail0 rdd0 = Add("V12", device.Port).Info.rdd0;
            string result = null;
            using (Form monitor = Builder.CreateFormMonitoring(rdd0.Id))
            {
                monitor.Show();
                // The wizard is answered once the device reports the manual mode it was put in.
                Dialogs.Answer(() => Dialogs.Call(monitor, "buttonCapacitorDetect_Click"), form =>
                {
                    // Until the device reports manual mode, the wizard is declined and tried again
                    // on the next tick.
                    if (form is FormCapacitorDetect && FormMonitoringV12._manuelModBit)
                    {
                        Dialogs.Get<RadioButton>(form, "radioButton2").Checked = true;
                        Dialogs.Click(form, "button1");
                    }
                    else if (form is FormPowerWindow)
                        Dialogs.Click(form, "buttonOk");
                    else if (form is FormCapacitorResult)
                    {
                        result = Dialogs.Get<Label>(form, "labelResult").Text;
                        Dialogs.Click(form, "buttonOk");
                    }
                    else
                        return false;
                    return true;
                });
                // Detection must leave the monitor enabled again.
                Assert.True(monitor.Enabled);
                // Manual mode (register 12293) is switched off by the next refresh.
                DateTime end = DateTime.Now.AddSeconds(5);
                // This waits up to 5 s while pumping messages, so the monitor's own refresh can
                // run.
                while (new DeviceCommunicationV12(rdd0).ReadSteps()[5] != 0 && DateTime.Now < end)
                    Application.DoEvents();
                Assert.Equal(0, new DeviceCommunicationV12(rdd0).ReadSteps()[5]);
            }
            // Total 70 with spreads 30 and 10: single-phase share 61 %, three-phase 70 * 39 % = 27,
            // 9 a phase taken off each phase.
            Assert.Equal(new[] { "1", "11", "31", "27" }, Regex.Matches(result, @"(-?\d+) kvar").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void PulseOutputSettingsAreWrittenAndReadBack()
        {
            DeviceCommunicationEA communication = new DeviceCommunicationEA(Add("EA", Start("EA").Port).Info.rdd0);
            using (FormPulseOut form = new FormPulseOut(communication))
            {
                form.Show();
                // Choosing output and energy type reads the device and refills the combo boxes, so
                // it has to come before they are set.
                Select(form, 1, 1);
                Dialogs.Get<ComboBox>(form, "comboBoxPulseType").SelectedIndex = 1;
                Dialogs.Get<ComboBox>(form, "comboBoxPulseRate").SelectedIndex = 3;
                Dialogs.Get<ComboBox>(form, "comboBoxPulseWidth").SelectedIndex = 4;
                Dialogs.Get<ComboBox>(form, "comboBoxPulseRange").SelectedIndex = 5;
                Dialogs.Answer(() => Dialogs.Call(form, "buttonApply_Click"), f => false);
            }
            // A new form reads the values back from the device, not from the first form.
            using (FormPulseOut form = new FormPulseOut(communication))
            {
                form.Show();
                Select(form, 1, 1);
                Assert.Equal(new[] { 1, 3, 4, 5 }, new[] { "comboBoxPulseType", "comboBoxPulseRate", "comboBoxPulseWidth", "comboBoxPulseRange" }
                    .Select(box => Dialogs.Get<ComboBox>(form, box).SelectedIndex));
            }
        }

        [Fact]
        public void PulseOutputsOfAnAnalyserThatStopsAnsweringEndWithAFailure()
        {
            DeviceStandIn device = Start("EA");
            DeviceCommunicationEA communication = new DeviceCommunicationEA(Add("EA", device.Port).Info.rdd0);
            // The device stops before the status is read, so the read and Apply both meet no
            // answer.
            device.Dispose();
            // Apply polls the get/set status until it passes 3; only 6 is a success.
            int status = communication._poReadGetSetCOnfig();
            Assert.True(status > 3 && status != 6);
            using (FormPulseOut form = new FormPulseOut(communication))
            {
                form.Show();
                Select(form, 0, 0);
                Dialogs.Answer(() => Dialogs.Call(form, "buttonApply_Click"), f => false);
            }
        }

        [Fact]
        public void PulseOutputsOfADeviceThatNeverEndsTheSetEndWithAnErrorAfterTenSeconds()
        {
            // A V12 holds the pulse output registers (output 1, energy type 1 read back) but
            // carries out no get or set, so the status stays as written; it turns 6, a success,
            // only 15 s after Apply, past the 100 polls 100 ms apart that Apply waits for.
            DeviceStandIn device = Start("V12");
            device.Set("0x8023 1 1 0 0 0 0");
            DeviceCommunicationEA communication = new DeviceCommunicationEA(Add("V12", device.Port).Info.rdd0);
            string shown = null;
            using (FormPulseOut form = new FormPulseOut(communication))
            {
                form.Show();
                Select(form, 0, 0);
                // At 15 s the timer sets 0x8022 to 6. That is past the roughly 10 s Apply waits,
                // so the timer is disposed once Apply has given up.
                using (new System.Threading.Timer(_ => device.Set("0x8022 6"), null, 15000, Timeout.Infinite))
                    Dialogs.Answer(() => Dialogs.Call(form, "buttonApply_Click"), f =>
                    {
                        // Only the first message text is kept; later boxes do not overwrite it.
                        shown = shown ?? Dialogs.Get<string>(f, "msgbox_text");
                        return false;
                    });
            }
            Assert.Equal("Operation error.", shown);
        }

        [Fact]
        public void RelaySettingOfAMultiser02IsWrittenAndReadBack()
        {
            DeviceStandIn device = Start("EA");
            device.Set("5 513   # program version of a Multiser02");
            int id = Add("EA", device.Port).Info.rdd0.Id;
            using (Form monitor = Builder.CreateFormMonitoring(id))
            {
                monitor.Show();
                // Relay 2 is chosen before the dialog opens, and the dialog works on that relay.
                Dialogs.Get<NumericUpDown>(monitor, "numericUpDownRelay").Value = 2;
                // Position and access status of relay 2 set to 1, then, once stored and read back, the
                // dialog is closed.
                int step = 0;
                Dialogs.Answer(() => Dialogs.Call(monitor, "buttonRelaySettings_Click"), form =>
                {
                    // step 0 sets the values and applies them. step 1 waits for the message box
                    // that Apply shows, which is declined here so it gets OK. step 2 closes the
                    // dialog.
                    if (form.GetType().Name == "MessageBoxForm" && step == 1)
                        step = 2;
                    // The panel is disabled while the dialog reads the device; nothing is done
                    // until it is enabled.
                    if (!(form is FormRelaySettingsM02) || !Dialogs.Get<Panel>(form, "panelRelaySettings").Enabled)
                        return false;
                    if (step == 0)
                    {
                        Dialogs.Get<ComboBox>(form, "comboBoxPosition").SelectedIndex = 1;
                        Dialogs.Get<ComboBox>(form, "comboBoxAccessStatus").SelectedIndex = 1;
                        Dialogs.Click(form, "buttonApply");
                        step = 1;
                    }
                    else if (step == 2)
                        form.Close();
                    // The dialog counts as answered only when it is closed, so it is offered again
                    // on every tick until then.
                    return step == 2;
                });
                int[] shown = null;
                // Opening the dialog again reads the stored values from the device.
                Dialogs.Answer(() => Dialogs.Call(monitor, "buttonRelaySettings_Click"), form =>
                {
                    if (!(form is FormRelaySettingsM02) || !Dialogs.Get<Panel>(form, "panelRelaySettings").Enabled)
                        return false;
                    shown = new[] { Dialogs.Get<ComboBox>(form, "comboBoxPosition").SelectedIndex, Dialogs.Get<ComboBox>(form, "comboBoxAccessStatus").SelectedIndex };
                    form.Close();
                    return true;
                });
                Assert.Equal(new[] { 1, 1 }, shown);
            }
        }

        /// <summary>
        /// Chooses the pulse output and energy type, upon which the form reads the device.
        /// </summary>
        private static void Select(FormPulseOut form, int output, int energyType)
        {
            Dialogs.Get<ComboBox>(form, "comboBoxPulseOuts").SelectedIndex = output;
            // Setting the energy type makes the form read the device. Any message box that read
            // shows gets OK.
            Dialogs.Answer(() => Dialogs.Get<ComboBox>(form, "comboBoxEnergyType").SelectedIndex = energyType, f => false);
        }
    }
}
