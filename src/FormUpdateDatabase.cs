/*
 * Lists the devices whose detail record carries one of a fixed set of ModbusVersion values,
 * showing each device's description. Clicking the button or double-clicking an item maps the
 * selected description back to a device and opens FormSynchronizingDatabase modally with that
 * device's address, port, order and id. The same devices list drives both the filling and the
 * lookup, so when descriptions repeat, the first matching device wins.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Norvavan.Tracking;

namespace Norvavan.Tracking
{
    public class FormUpdateDatabase : Form
    {

        /// <summary>
        /// The Language singleton, cached once and used by SetText and the error messages.
        /// </summary>
        private Language __language;

        private List<DeviceDataDetails> devices;
        /// <summary>
        /// Set on each button click or double-click, before the synchronizing dialog opens.
        /// </summary>
        private DeviceDataDetails selectedDevice;

        private IContainer components;
        private ListBox listBox1;
        private Button button1;
        private Label label1;

        public FormUpdateDatabase(List<DeviceDataDetails> devices)
        {
            __language = Language.getInstance();

            this.devices = devices;
            InitializeComponent();
            SetText();

            // The wait cursor covers the list fill, which runs one database lookup per device.
            this.Cursor = Cursors.WaitCursor;
            updateDeviceList();
            this.Cursor = Cursors.Default;
        }

        private void SetText()
        {
            this.Text = __language.RM.GetString("FormUpdateDatabase.Text", __language.Culture);
            label1.Text = __language.RM.GetString("FormUpdateDatabase.Label1.Text", __language.Culture);
            button1.Text = __language.RM.GetString("FormUpdateDatabase.Button1.Text", __language.Culture);
        }

        /// <summary>
        /// Selects the first item only when at least one device qualified; otherwise SelectedItem
        /// stays null.
        /// </summary>
        private void updateDeviceList()
        {
            bool deviceAdded = false;

            RecordDeviceDetail0 rdd0;

            foreach (DeviceDataDetails device in devices)
            {
                // Devices without a detail record are skipped, as are those deviceHasSDCard
                // rejects.
                rdd0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device.rec1.DeviceId);

                if (rdd0 != null && deviceHasSDCard(rdd0))
                {
                    listBox1.Items.Add(device.rec1.Description);
                    deviceAdded = true;
                }
            }

            if (deviceAdded)
            {
                listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns true only for the six ModbusVersion values listed; any other value leaves the
        /// device out of the list.
        /// </summary>
        private bool deviceHasSDCard(RecordDeviceDetail0 device)
        {
            return
                (device.ModbusVersion == 513 ||
                device.ModbusVersion == 514 ||
                device.ModbusVersion == 515 ||
                device.ModbusVersion == 516 ||
                device.ModbusVersion == 517 ||
                device.ModbusVersion == 577);
        }

        /// <summary>
        /// findSelectedDevice runs inside the try, so a missing selection (which matches nothing
        /// and throws) shows the not-found message and is logged with id -1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            selectedDevice = null;

            try
            {
                selectedDevice = findSelectedDevice();
                FormSynchronizingDatabase form =
                    new FormSynchronizingDatabase(selectedDevice.rec0.IpAddress, selectedDevice.rec0.Port, selectedDevice.rec0.DeviceOrder, selectedDevice.rec1.DeviceId);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(__language.RM.GetString("FormUpdateDatabase.Cihaz_Bulunamadi", __language.Culture));
                Logger.getInstance().Error(-1, "FormUpdateDatabase.button1_Click", "Bilinmeyen bir hata oluştu.", ex.Message);
            }
        }

        /// <summary>
        /// Compares each description with the selected object and returns the first match. It
        /// throws when nothing matches, and both callers rely on that to signal a missing device.
        /// </summary>
        private DeviceDataDetails findSelectedDevice()
        {
            foreach (DeviceDataDetails device in devices)
            {
                if (device.rec1.Description.Equals(listBox1.SelectedItem))
                {
                    return device;
                }
            }

            throw new Exception("Cihaz Bulunamadı.");
        }

        /// <summary>
        /// A null selection returns early. Items come from these same descriptions, so a selection
        /// normally finds its device, and the try covers only the dialog.
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox1.SelectedItem == null)
            {
                return;
            }

            selectedDevice = findSelectedDevice();

            try
            {
                FormSynchronizingDatabase form =
                    new FormSynchronizingDatabase(selectedDevice.rec0.IpAddress, selectedDevice.rec0.Port, selectedDevice.rec0.DeviceOrder, selectedDevice.rec1.DeviceId);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(__language.RM.GetString("FormUpdateDatabase.Cihaz_Bulunamadi", __language.Culture));
                // Here selectedDevice is already set, so its rec0 Id is logged instead of -1.
                Logger.getInstance().Error(selectedDevice.rec0.Id, "FormUpdateDatabase.button1_Click", "Bilinmeyen bir hata oluştu.", ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpdateDatabase));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 35);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(387, 121);
            this.listBox1.TabIndex = 1;
            this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(157, 162);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Cihaza Bağlan";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(387, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "SDCard da listelenen kayıtlardan arşivlenmemiş olanlar listelenmektedir:";
            // 
            // FormUpdateDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 194);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(427, 233);
            this.MinimumSize = new System.Drawing.Size(427, 233);
            this.Name = "FormUpdateDatabase";
            this.Text = "FormUpdateDatabase";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
