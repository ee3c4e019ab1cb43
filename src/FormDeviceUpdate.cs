/*
 * Implements a three-step form that edits one stored device's settings, with one group box per
 * step. Step 1 picks a serial or TCP/IP connection, tests it against the device, and only after a
 * passing test enables the Save that copies the tested values into rdd0. Step 2 edits rdd1
 * (description and folder), and step 3 edits rdd2 (next access time and interval). InitScreen
 * shows one step at a time and can reload its fields from _device.Info. Every save writes the
 * record to DatabaseDeviceMaster and then to the device's own DbDevice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormDeviceUpdate : Form
    {
        /// <summary>
        /// Holds designer components; Dispose releases it together with the form.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The three stage group boxes share one location and size, so InitScreen decides which
        /// step is seen by visibility alone.
        /// </summary>
        private GroupBox groubBoxStage1;

        private Button btnNext;

        private Button btnTest;

        private ComboBox comboBoxBoudrate;

        private Label lblBaudRate;

        private NumericUpDown numericUpDownDeviceOrder;

        private Label lblDeviceOrder;

        private GroupBox groupBox1;

        private GroupBox groupBoxEthernet;

        private NumericUpDown numericUpDownPort;

        private Label lblPort;

        private IPControlTextBox ıpControlTextBox1;

        private Label lblIp;

        private RadioButton radioButtonEthernet;

        private GroupBox groupBoxSerailPort;

        private ComboBox comboBoxComPorts;

        private Label lblCom;

        private RadioButton radioButtonSerialPort;

        private GroupBox groubBoxStage2;

        private Label labelFolders;

        private TreeView treeViewFolders;

        private Button btnBack;

        private Button btnNext2;

        private TextBox txtBoxDescription;

        private Label lblDescription;

        private GroupBox groubBoxStage3;

        private MaskedTextBox maskedTextBoxInterval;

        private Label labelMin;

        private Button buttonnSave3;

        private Button btnBack2;

        private Label lblInterval;

        private DateTimePicker dateTimePickerNextTime;

        private Label lblNextTime;

        private Button buttonSave;

        private Button buttonSave2;

        private Button buttonExit;

        /// <summary>
        /// Created from the id passed to the constructor; every step reads its fields from
        /// _device.Info and writes its edits back to it.
        /// </summary>
        private IDevice _device;

        /// <summary>
        /// Connection settings built by btnTest_Click; buttonSave_Click copies them into
        /// _device.Info.rdd0, and Save is only enabled after a test has built them.
        /// </summary>
        private RecordDeviceDetail0 rdd0;

        /// <summary>
        /// Wraps treeViewFolders; it refills the folder tree each time step 2 is shown and
        /// reselects the folder after a step-2 save.
        /// </summary>
        private UtilityTreeViewFolders operationsTreeView;

        /// <summary>
        /// Used here only for the address conflict check before a test.
        /// </summary>
        private DeviceController deviceController;

        internal IDevice Device
        {
            get
            {
                return this._device;
            }
            set
            {
                this._device = value;
            }
        }

        public FormDeviceUpdate(int deviceId)
        {
            // The device must exist before InitScreen(1, true), because FillScreen1 reads
            // _device.Info.rdd0.
            _device = Builder.CreateDeviceObject(deviceId);
            deviceController = new DeviceController();
            this.InitializeComponent();
            this.SetText();
            // Needs treeViewFolders, so it can only be built after InitializeComponent.
            this.operationsTreeView = new UtilityTreeViewFolders(this.treeViewFolders);
            this.InitScreen(1, true);
            // Lets the form see key presses before the focused control, so
            // FormDeviceUpdate_KeyPress can close the form on Escape.
            base.KeyPreview = true;
        }

        /// <summary>
        /// Validates the chosen connection, rejects settings already used by another device, then
        /// talks to the device: send optional Modbus codes, read the header, and write back the id
        /// taken from it. On failure it offers one retry with codes from FormDeviceModbusCode, and
        /// on success it checks product code and id before enabling Save.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {

            // Only the selected transport is validated; if neither radio button is checked, no
            // check runs.
            if (radioButtonSerialPort.Checked)
            {
                if (comboBoxComPorts.SelectedIndex == -1)
                {
                    MessageBox.Show(Language.getInstance().GetString("Lütfen seri port seçiniz..."), Language.getInstance().GetString("Uyarı"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (comboBoxBoudrate.SelectedIndex == -1)
                {
                    MessageBox.Show(Language.getInstance().GetString("Lütfen baudrate seçiniz..."), Language.getInstance().GetString("Uyarı"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else if (radioButtonEthernet.Checked)
            {
                if (!this.ıpControlTextBox1.Valid())
                {
                    MessageBox.Show(Language.getInstance().GetString("Lütfen geçerli bir ipadres giriniz..."), Language.getInstance().GetString("Uyarı"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // IpSelection is 0 for serial and 1 otherwise. COM name, IP and port are filled only
            // for their own transport, but the baud rate is parsed whenever a combo item is
            // selected. The device order fits a byte because its spinner's maximum is 255.
            this.rdd0 = new RecordDeviceDetail0(this.radioButtonSerialPort.Checked ? (byte)0 : (byte)1, this.radioButtonSerialPort.Checked ? (this.comboBoxComPorts.SelectedItem == null ? "" : this.comboBoxComPorts.SelectedItem.ToString()) : "", this.radioButtonEthernet.Checked ? this.ıpControlTextBox1.Text : "", this.radioButtonEthernet.Checked ? ((int)this.numericUpDownPort.Value) : 0, this.comboBoxBoudrate.SelectedItem == null ? 0 : int.Parse(this.comboBoxBoudrate.SelectedItem.ToString()), (byte)this.numericUpDownDeviceOrder.Value, 0, 0);
            // A false result from AddressConflinct is treated as a conflict and stops the test
            // here.
            bool hasConflict = !this.deviceController.AddressConflinct(this._device, this.rdd0);
            if (hasConflict)
            {
                MessageBox.Show(Language.getInstance().GetString("Girdiğiniz ip adresi veya seri port konfigürasyonu daha önceden cihaza atanmış...."), Language.getInstance().GetString("Dikkat"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                bool headerRead = false;
                bool idWritten = false;
                int[] header = null;
                DeviceCommunicationV18 deviceCommunication = new DeviceCommunicationV18(this.rdd0);
                FormProgressBar formProgressBar = new FormProgressBar();
                // The progress form runs on its own thread while this handler blocks on device
                // I/O; its AbordFlag is set once the header read returns.
                Thread thread = new Thread(new ThreadStart(formProgressBar.Run));
                thread.Start();
                // rdd3 is optional. When present, the read code and write code are each sent
                // before the header read, and only if their Active flag equals 1.
                bool hasModbusCodes = this._device.Info.rdd3 != null;
                if (hasModbusCodes)
                {
                    bool readCodeActive = this._device.Info.rdd3.ReadActive == 1;
                    if (readCodeActive)
                    {
                        deviceCommunication.WriteReadCode(this._device.Info.rdd3.ReadCode);
                    }
                    bool writeCodeActive = this._device.Info.rdd3.WriteActive == 1;
                    if (writeCodeActive)
                    {
                        deviceCommunication.WriteWriteCode(this._device.Info.rdd3.WriteCode);
                    }
                }
                header = deviceCommunication.ReadHeader();
                formProgressBar.AbordFlag = true;
                bool headerReceived = header != null;
                if (headerReceived)
                {
                    headerRead = true;
                    // The id is two 16-bit header words joined high-first. For example,
                    // header[6]=1 and header[7]=2 gives (1<<16)+2 = 65538.
                    int deviceId = header[6];
                    deviceId <<= 16;
                    deviceId += header[7];
                    idWritten = deviceCommunication.WriteDeviceId(deviceId);
                }
                // Either a missing header or a failed id write counts as failure and leads to the
                // retry offer.
                bool failed = !headerRead || !idWritten;
                if (failed)
                {
                    DialogResult dialogResult = MessageBox.Show(Language.getInstance().GetString("Cihaz ile iletşime geçilemedi. Farklı seçenekler denemek ister misiniz ?"), Language.getInstance().GetString("Bağlantı başarız..."), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    bool retry = dialogResult == DialogResult.Yes;
                    if (retry)
                    {
                        // The dialog is modal, so _device.Info.rdd3 is checked again only after it
                        // closes.
                        FormDeviceModbusCode formDeviceModbusCode = new FormDeviceModbusCode(null, this);
                        formDeviceModbusCode.ShowDialog();
                        bool hasCodes = this._device.Info.rdd3 != null;
                        if (hasCodes)
                        {
                            FormProgressBar retryProgressBar = new FormProgressBar();
                            Thread retryThread = new Thread(new ThreadStart(retryProgressBar.Run));
                            retryThread.Start();
                            // If ReadActive is not 1, the header is not re-read, and headerRead
                            // and header keep their first-attempt values.
                            bool retryReadActive = this._device.Info.rdd3.ReadActive == 1;
                            if (retryReadActive)
                            {
                                deviceCommunication.WriteReadCode(this._device.Info.rdd3.ReadCode);
                                header = deviceCommunication.ReadHeader();
                                bool retryHeaderReceived = header != null;
                                if (retryHeaderReceived)
                                {
                                    headerRead = true;
                                }
                                else
                                {
                                    headerRead = false;
                                }
                            }
                            bool retryWriteActive = this._device.Info.rdd3.WriteActive == 1;
                            if (retryWriteActive)
                            {
                                // A write may reuse the first header. For example, the header was
                                // read but the id write failed, and the new codes have
                                // ReadActive=0 and WriteActive=1: the old header[6] and header[7]
                                // are rewritten as the id.
                                bool canWrite = headerRead;
                                if (canWrite)
                                {
                                    deviceCommunication.WriteWriteCode(this._device.Info.rdd3.WriteCode);
                                    int retryDeviceId = header[6];
                                    retryDeviceId <<= 16;
                                    retryDeviceId += header[7];
                                    idWritten = deviceCommunication.WriteDeviceId(retryDeviceId);

                                }
                            }
                            retryProgressBar.AbordFlag = true;
                        }
                        else
                        {
                            // No codes after the dialog counts as a failed header read, so the
                            // report below names that reason.
                            headerRead = false;
                        }
                    }
                    else
                    {
                        // Declining the retry also forces the header-read reason into the report.
                        headerRead = false;
                    }
                }
                bool succeeded = headerRead && idWritten;
                if (!succeeded)
                {
                    // The message lists one line for each failed part, header read or id write.
                    MessageBox.Show(Language.getInstance().GetString("Cihaz denemesi başarısız oldu.") + "\n\n" + Language.getInstance().GetString("Nedeni : ") + "\n" + (headerRead ? "" : Language.getInstance().GetString("\t>Slave adresi hatalı\n")) + (idWritten ? "" : Language.getInstance().GetString("\t>Cihaz id hatalı\n")), Language.getInstance().GetString("Bağlantı başarız..."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                RecordHeader recordHeader;
                try
                {
                    // A fresh header is read and parsed. Any exception from reading or building
                    // RecordHeader lands in the catch and ends the test.
                    recordHeader = new RecordHeader(DateTime.Now, deviceCommunication.ReadHeader());
                    MessageBox.Show(Language.getInstance().GetString("Cihazla İletşim başarılı bir şekilde kuruldu"), Language.getInstance().GetString("Bilgi"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch
                {
                    MessageBox.Show(Language.getInstance().GetString("Cihaz denemesi başarısız oldu."), Language.getInstance().GetString("Bağlantı başarız..."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // A product code that differs from the stored DeviceType ends the test with Save
                // still disabled.
                bool wrongProduct = this._device.Info.rdd0.DeviceType != (long)((ulong)recordHeader.ProductCode);
                if (wrongProduct)
                {
                    MessageBox.Show(Language.getInstance().GetString("Cihaz bulundu fakat ürün kodu hatalı"), Language.getInstance().GetString("Bağlantı başarız..."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // When the device's user-defined number differs from the stored Id, the stored
                    // Id is written to the device.
                    bool wrongId = this._device.Info.rdd0.Id != (long)((ulong)recordHeader.UserDefineNumber);
                    if (wrongId)
                    {
                        deviceCommunication.WriteDeviceId(this._device.Info.rdd0.Id);
                    }
                    // After a passing test, Test is disabled and Save enabled. Switching transport
                    // calls InitScreen(1, false), which restores both, so a changed setting needs
                    // a new test.
                    this.btnTest.Enabled = false;
                    this.buttonSave.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Switching transport fires both radio handlers. Each enables only its own group and
        /// resets step 1 without reloading saved values.
        /// </summary>
        private void radioButtonSerialPort_CheckedChanged(object sender, System.EventArgs e)
        {
            this.groupBoxSerailPort.Enabled = true;
            this.groupBoxEthernet.Enabled = false;
            this.InitScreen(1, false);
        }

        private void radioButtonEthernet_CheckedChanged(object sender, System.EventArgs e)
        {
            this.groupBoxSerailPort.Enabled = false;
            this.groupBoxEthernet.Enabled = true;
            this.InitScreen(1, false);
        }

        /// <summary>
        /// Copies only the tested connection fields into the stored rdd0; Id and DeviceType are
        /// left as they were.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            this._device.Info.rdd0.IpSelection = this.rdd0.IpSelection;
            this._device.Info.rdd0.ComAddress = this.rdd0.ComAddress;
            this._device.Info.rdd0.IpAddress = this.rdd0.IpAddress;
            this._device.Info.rdd0.Port = this.rdd0.Port;
            this._device.Info.rdd0.DeviceOrder = this.rdd0.DeviceOrder;
            this._device.Info.rdd0.BaudRate = this.rdd0.BaudRate;
            try
            {
                // The Modbus version comes from the model found by the device Id. A throw here or
                // in any update lands in the catch.
                ModelInfo modelInfo = Builder.ModelFinder(this._device.Info.rdd0.Id);
                this._device.Info.rdd0.ModbusVersion = modelInfo.ProgramVersion;
                // The same record goes first to the master database and then to the device's own
                // database.
                DatabaseDeviceMaster.getInstance().tableDevicesDetails0.UpdateRecord(this._device.Info.rdd0);
                this._device.DbDevice.tableDevicesDetails0.UpdateRecord(this._device.Info.rdd0);
                bool hasModbusCodes = this._device.Info.rdd3 != null;
                if (hasModbusCodes)
                {
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails3.UpdateRecord(this._device.Info.rdd3);
                    // The device database gets rdd3 with DeviceId set to 1, and the in-memory
                    // value is then restored. For example, 42 is saved as 1 and reads back as 42.
                    int deviceId = this._device.Info.rdd3.DeviceId;
                    this._device.Info.rdd3.DeviceId = 1;
                    this._device.DbDevice.tableDevicesDetails3.UpdateRecord(this._device.Info.rdd3);
                    this._device.Info.rdd3.DeviceId = deviceId;
                }
                MessageBox.Show(Language.getInstance().GetString("Cihaz bilgileri başarılı bir şekilde güncellendi..."), Language.getInstance().GetString("Bilgi"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The flag is set only when every update succeeded.
                MDIParent.ChangeFlag = true;
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString("Cihaz bilgileri güncellenirken sorun oluştu."), Language.getInstance().GetString("HATA"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Step 1 is reset without reloading, which disables Save again; another save needs
            // another test.
            this.InitScreen(1, false);
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Reloads the description from rdd1 when step 2 is entered.
            this.InitScreen(2, true);
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Returning reloads step 1 from the stored rdd0, so unsaved connection edits are
            // replaced.
            this.InitScreen(1, true);
        }

        private void btnNext2_Click(object sender, System.EventArgs e)
        {
            // Reloads the next time and interval from rdd2 when step 3 is entered.
            this.InitScreen(3, true);
        }

        /// <summary>
        /// Requires a description that is not blank or whitespace-only, and a selected folder,
        /// before saving rdd1.
        /// </summary>
        private void buttonSave2_Click(object sender, System.EventArgs e)
        {
            if (this.txtBoxDescription.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("Lütfen cihaz açıklama giriniz."), Language.getInstance().GetString("Uyarı"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                bool noFolder = this.treeViewFolders.SelectedNode == null;
                if (noFolder)
                {
                    MessageBox.Show(Language.getInstance().GetString("Lütfen bir dosya seçiniz"), Language.getInstance().GetString("Uyarı"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this._device.Info.rdd1.Description = this.txtBoxDescription.Text;
                    // The selected node's Name must hold an integer folder id. It is parsed before
                    // the try, so a non-numeric name is not caught there.
                    this._device.Info.rdd1.FolderId = int.Parse(this.treeViewFolders.SelectedNode.Name);
                    try
                    {
                        DatabaseDeviceMaster.getInstance().tableDevicesDetails1.UpdateRecord(this._device.Info.rdd1);
                        this._device.DbDevice.tableDevicesDetails1.UpdateRecord(this._device.Info.rdd1);
                        this.operationsTreeView.SetSelectedRecord(this._device.Info.rdd1.FolderId);
                        MessageBox.Show(Language.getInstance().GetString("Cihaz bilgileri başarılı bir şekilde güncellendi..."), Language.getInstance().GetString("Bilgi"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        MDIParent.ChangeFlag = true;
                    }
                    catch
                    {
                        MessageBox.Show(Language.getInstance().GetString("Cihaz bilgileri güncellenirken sorun oluştu."), Language.getInstance().GetString("HATA"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // Reshows step 2 without reloading, so the typed description stays while the
                    // tree is refilled.
                    this.InitScreen(2, false);
                }
            }
        }

        private void btnBack2_Click(object sender, System.EventArgs e)
        {
            // Goes back without reloading the description, though the folder tree is refilled.
            this.InitScreen(2, false);
        }

        private void buttonnSave3_Click(object sender, System.EventArgs e)
        {

            // Trimming spaces, then zeros, rejects "", "0" and "0000", but keeps "10" because "1"
            // remains.
            if (this.maskedTextBoxInterval.Text.Trim().Trim('0') == "")
            {
                MessageBox.Show(this.Text = Language.getInstance().GetString("Zaman aralığı mutlaka girilmelidir."), this.Text = Language.getInstance().GetString("Uyarı"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The picker value is stored as the next access time.
                this._device.Info.rdd2.NextAccess = this.dateTimePickerNextTime.Value;
                // The mask "9999" allows at most four digits, so the interval is 1 to 9999
                // minutes. A blank or zero entry is caught above.
                this._device.Info.rdd2.Interval = int.Parse(this.maskedTextBoxInterval.Text.Replace(" ", ""));
                try
                {
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(this._device.Info.rdd2);
                    this._device.DbDevice.tableDevicesDetails2.UpdateRecord(this._device.Info.rdd2);
                    MessageBox.Show(Language.getInstance().GetString("Cihaz bilgileri başarılı bir şekilde güncellendi..."), Language.getInstance().GetString("Bilgi"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch
                {
                    MessageBox.Show(Language.getInstance().GetString("Cihaz bilgileri güncellenirken sorun oluştu."), Language.getInstance().GetString("HATA"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Reshows step 3 without reloading the fields just saved.
                this.InitScreen(3, false);
            }
        }
        /// <summary>
        /// Rebuilds the list from the ports present now, which also clears any selection; callers
        /// must select a port afterwards.
        /// </summary>
        private void FillComboBoxComboBoxComPorts()
        {
            this.comboBoxComPorts.Items.Clear();
            string[] portNames = SerialPort.GetPortNames();
            for (int i = 0; i < portNames.Length; i++)
            {
                string item = portNames[i];
                this.comboBoxComPorts.Items.Add(item);
            }
        }

        /// <summary>
        /// Accepts stage 1, 2 or 3; any other value changes nothing. The fill flag chooses whether
        /// fields are reloaded from _device.Info.
        /// </summary>
        private void InitScreen(int stage, bool fill)
        {
            bool isStage1 = stage == 1;
            if (isStage1)
            {
                // Each time step 1 is shown, Save is disabled and Test enabled, so saving always
                // follows a fresh test.
                this.buttonSave.Enabled = false;
                this.btnTest.Enabled = true;
                this.FillComboBoxComboBoxComPorts();
                this.groubBoxStage1.Visible = true;
                this.groubBoxStage2.Visible = false;
                this.groubBoxStage3.Visible = false;
                bool fillStage1 = fill;
                if (fillStage1)
                {
                    this.FillScreen1();
                }
            }
            else
            {
                bool isStage2 = stage == 2;
                if (isStage2)
                {
                    this.groubBoxStage1.Visible = false;
                    this.groubBoxStage2.Visible = true;
                    this.groubBoxStage3.Visible = false;
                    // The tree is refilled whenever step 2 is shown, even without fill.
                    this.operationsTreeView.FillTreeViewFolders();
                    bool fillStage2 = fill;
                    if (fillStage2)
                    {
                        this.FillScreen2();
                    }
                    this.treeViewFolders.Focus();
                }
                else
                {
                    bool isStage3 = stage == 3;
                    if (isStage3)
                    {
                        // The designer sets Format to Custom; this pattern shows day, month, year,
                        // hours and minutes.
                        this.dateTimePickerNextTime.CustomFormat = "dd/MM/yyyy HH:mm";
                        this.groubBoxStage1.Visible = false;
                        this.groubBoxStage2.Visible = false;
                        this.groubBoxStage3.Visible = true;
                        bool fillStage3 = fill;
                        if (fillStage3)
                        {
                            this.FillScreen3();
                        }
                    }
                }
            }
        }

        private void FillScreen1()
        {
            // IpSelection 0 means serial; any other value is shown as TCP/IP.
            bool isSerial = this._device.Info.rdd0.IpSelection == 0;
            if (isSerial)
            {
                // Checking the radio button first fires its handler, which refills the COM list.
                // Selecting the saved port afterwards keeps that refill from clearing it.
                this.radioButtonSerialPort.Checked = true;
                this.comboBoxComPorts.SelectedItem = this._device.Info.rdd0.ComAddress;
            }
            else
            {
                this.radioButtonEthernet.Checked = true;
                this.ıpControlTextBox1.Text = this._device.Info.rdd0.IpAddress;
                // NumericUpDown.Value throws outside the spinner's range; the designer range is 0
                // to 65535.
                this.numericUpDownPort.Value = this._device.Info.rdd0.Port;
            }
            this.numericUpDownDeviceOrder.Value = this._device.Info.rdd0.DeviceOrder;
            // Baud items are strings, so the stored rate is matched by its text. For example, 9600
            // selects "9600".
            this.comboBoxBoudrate.SelectedItem = this._device.Info.rdd0.BaudRate.ToString();
        }

        private void FillScreen2()
        {
            this.txtBoxDescription.Text = this._device.Info.rdd1.Description;
        }

        private void FillScreen3()
        {
            this.dateTimePickerNextTime.Value = this._device.Info.rdd2.NextAccess;
            // The mask allows four digits, so intervals up to 9999 fit.
            this.maskedTextBoxInterval.Text = this._device.Info.rdd2.Interval.ToString();
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FormDeviceUpdate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is the Escape key; KeyPreview delivers it here from any focused
            // control.
            bool isEscape = e.KeyChar == '\u001b';
            if (isEscape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Translates captions through Language. COM, TCP/IP, IP, Port and Test stay fixed, and
        /// step titles join the step number with a translated suffix.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Cihaz Ayarları");
            this.groubBoxStage1.Text = "1 " + Language.getInstance().GetString(" / 3 Adım");
            this.radioButtonSerialPort.Text = Language.getInstance().GetString("Serial Port RTU");
            this.lblCom.Text = "COM";
            this.lblBaudRate.Text = Language.getInstance().GetString("Buadrate:");
            this.radioButtonEthernet.Text = "TCP/IP";
            this.lblIp.Text = "IP";
            this.lblPort.Text = "Port";
            this.lblDeviceOrder.Text = Language.getInstance().GetString("Cihaz Bekleme Sırası");
            this.btnTest.Text = "Test";
            this.buttonSave.Text = Language.getInstance().GetString("Kaydet");
            this.btnNext.Text = Language.getInstance().GetString("Devam");
            this.groubBoxStage2.Text = "2 " + Language.getInstance().GetString(" / 3 Adım");
            this.lblDescription.Text = Language.getInstance().GetString("Açıklama");
            this.labelFolders.Text = Language.getInstance().GetString("Klasörler");
            this.btnBack.Text = Language.getInstance().GetString("Geri");
            this.buttonSave2.Text = Language.getInstance().GetString("Kaydet");
            this.btnNext2.Text = Language.getInstance().GetString("Devam");
            this.groubBoxStage3.Text = "3 " + Language.getInstance().GetString(" / 3 Adım");
            this.lblNextTime.Text = Language.getInstance().GetString("Sonraki Ölçüm Zamanı");
            this.lblInterval.Text = Language.getInstance().GetString("Ölçüm Aralığı");
            this.labelMin.Text = Language.getInstance().GetString("Dakika");
            this.btnBack2.Text = Language.getInstance().GetString("Geri");
            this.buttonnSave3.Text = Language.getInstance().GetString("Kaydet");
            this.buttonExit.Text = Language.getInstance().GetString("Çıkış");
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            bool disposeComponents = disposing && this.components != null;
            if (disposeComponents)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls: the three overlapping step boxes, the baud list, port
        /// range 0 to 65535, device order 0 to 255, and a four-digit interval mask.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groubBoxStage1 = new System.Windows.Forms.GroupBox();
            this.groubBoxStage2 = new System.Windows.Forms.GroupBox();
            this.buttonSave2 = new System.Windows.Forms.Button();
            this.labelFolders = new System.Windows.Forms.Label();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext2 = new System.Windows.Forms.Button();
            this.txtBoxDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.numericUpDownDeviceOrder = new System.Windows.Forms.NumericUpDown();
            this.lblDeviceOrder = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxEthernet = new System.Windows.Forms.GroupBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.ıpControlTextBox1 = new Norvavan.Tracking.IPControlTextBox();
            this.lblIp = new System.Windows.Forms.Label();
            this.radioButtonEthernet = new System.Windows.Forms.RadioButton();
            this.groupBoxSerailPort = new System.Windows.Forms.GroupBox();
            this.comboBoxComPorts = new System.Windows.Forms.ComboBox();
            this.lblCom = new System.Windows.Forms.Label();
            this.comboBoxBoudrate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.radioButtonSerialPort = new System.Windows.Forms.RadioButton();
            this.groubBoxStage3 = new System.Windows.Forms.GroupBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.maskedTextBoxInterval = new System.Windows.Forms.MaskedTextBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.buttonnSave3 = new System.Windows.Forms.Button();
            this.btnBack2 = new System.Windows.Forms.Button();
            this.lblInterval = new System.Windows.Forms.Label();
            this.dateTimePickerNextTime = new System.Windows.Forms.DateTimePicker();
            this.lblNextTime = new System.Windows.Forms.Label();
            this.groubBoxStage1.SuspendLayout();
            this.groubBoxStage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceOrder)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxEthernet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.groupBoxSerailPort.SuspendLayout();
            this.groubBoxStage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groubBoxStage1
            // 
            this.groubBoxStage1.Controls.Add(this.buttonSave);
            this.groubBoxStage1.Controls.Add(this.btnNext);
            this.groubBoxStage1.Controls.Add(this.btnTest);
            this.groubBoxStage1.Controls.Add(this.numericUpDownDeviceOrder);
            this.groubBoxStage1.Controls.Add(this.lblDeviceOrder);
            this.groubBoxStage1.Controls.Add(this.groupBox1);
            this.groubBoxStage1.Location = new System.Drawing.Point(12, 12);
            this.groubBoxStage1.Name = "groubBoxStage1";
            this.groubBoxStage1.Size = new System.Drawing.Size(375, 310);
            this.groubBoxStage1.TabIndex = 1;
            this.groubBoxStage1.TabStop = false;
            this.groubBoxStage1.Text = "1/ Step";
            // 
            // groubBoxStage2
            // 
            this.groubBoxStage2.Controls.Add(this.buttonSave2);
            this.groubBoxStage2.Controls.Add(this.labelFolders);
            this.groubBoxStage2.Controls.Add(this.treeViewFolders);
            this.groubBoxStage2.Controls.Add(this.btnBack);
            this.groubBoxStage2.Controls.Add(this.btnNext2);
            this.groubBoxStage2.Controls.Add(this.txtBoxDescription);
            this.groubBoxStage2.Controls.Add(this.lblDescription);
            this.groubBoxStage2.Location = new System.Drawing.Point(12, 12);
            this.groubBoxStage2.Name = "groubBoxStage2";
            this.groubBoxStage2.Size = new System.Drawing.Size(375, 310);
            this.groubBoxStage2.TabIndex = 2;
            this.groubBoxStage2.TabStop = false;
            this.groubBoxStage2.Text = "2/ Step";
            // 
            // buttonSave2
            // 
            this.buttonSave2.Location = new System.Drawing.Point(188, 271);
            this.buttonSave2.Name = "buttonSave2";
            this.buttonSave2.Size = new System.Drawing.Size(75, 23);
            this.buttonSave2.TabIndex = 7;
            this.buttonSave2.Text = "Save";
            this.buttonSave2.UseVisualStyleBackColor = true;
            this.buttonSave2.Click += new System.EventHandler(this.buttonSave2_Click);
            // 
            // labelFolders
            // 
            this.labelFolders.AutoSize = true;
            this.labelFolders.Location = new System.Drawing.Point(22, 74);
            this.labelFolders.Name = "labelFolders";
            this.labelFolders.Size = new System.Drawing.Size(47, 13);
            this.labelFolders.TabIndex = 2;
            this.labelFolders.Text = "Folders";
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Location = new System.Drawing.Point(72, 72);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.Size = new System.Drawing.Size(272, 167);
            this.treeViewFolders.TabIndex = 3;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(107, 271);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext2
            // 
            this.btnNext2.Location = new System.Drawing.Point(269, 271);
            this.btnNext2.Name = "btnNext2";
            this.btnNext2.Size = new System.Drawing.Size(75, 23);
            this.btnNext2.TabIndex = 5;
            this.btnNext2.Text = "Next";
            this.btnNext2.UseVisualStyleBackColor = true;
            this.btnNext2.Click += new System.EventHandler(this.btnNext2_Click);
            // 
            // txtBoxDescription
            // 
            this.txtBoxDescription.Location = new System.Drawing.Point(72, 30);
            this.txtBoxDescription.Name = "txtBoxDescription";
            this.txtBoxDescription.Size = new System.Drawing.Size(272, 20);
            this.txtBoxDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(19, 33);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(36, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(184, 271);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(265, 271);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(103, 271);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // numericUpDownDeviceOrder
            // 
            this.numericUpDownDeviceOrder.Location = new System.Drawing.Point(98, 222);
            this.numericUpDownDeviceOrder.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownDeviceOrder.Name = "numericUpDownDeviceOrder";
            this.numericUpDownDeviceOrder.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownDeviceOrder.TabIndex = 2;
            this.numericUpDownDeviceOrder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDeviceOrder
            // 
            this.lblDeviceOrder.AutoSize = true;
            this.lblDeviceOrder.Location = new System.Drawing.Point(12, 223);
            this.lblDeviceOrder.Name = "lblDeviceOrder";
            this.lblDeviceOrder.Size = new System.Drawing.Size(71, 13);
            this.lblDeviceOrder.TabIndex = 1;
            this.lblDeviceOrder.Text = "DeviceOrder :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBoxEthernet);
            this.groupBox1.Controls.Add(this.radioButtonEthernet);
            this.groupBox1.Controls.Add(this.groupBoxSerailPort);
            this.groupBox1.Controls.Add(this.radioButtonSerialPort);
            this.groupBox1.Location = new System.Drawing.Point(6, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(361, 180);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBoxEthernet
            // 
            this.groupBoxEthernet.Controls.Add(this.numericUpDownPort);
            this.groupBoxEthernet.Controls.Add(this.lblPort);
            this.groupBoxEthernet.Controls.Add(this.ıpControlTextBox1);
            this.groupBoxEthernet.Controls.Add(this.lblIp);
            this.groupBoxEthernet.Location = new System.Drawing.Point(6, 117);
            this.groupBoxEthernet.Name = "groupBoxEthernet";
            this.groupBoxEthernet.Size = new System.Drawing.Size(350, 45);
            this.groupBoxEthernet.TabIndex = 3;
            this.groupBoxEthernet.TabStop = false;
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(271, 13);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownPort.TabIndex = 3;
            this.numericUpDownPort.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(238, 18);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port";
            // 
            // ıpControlTextBox1
            // 
            this.ıpControlTextBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ıpControlTextBox1.BackColor = System.Drawing.Color.White;
            this.ıpControlTextBox1.BorderColor = System.Drawing.Color.LightBlue;
            this.ıpControlTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ıpControlTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ıpControlTextBox1.ForeColor = System.Drawing.Color.Black;
            this.ıpControlTextBox1.IP = "...";
            this.ıpControlTextBox1.Location = new System.Drawing.Point(30, 14);
            this.ıpControlTextBox1.Margin = new System.Windows.Forms.Padding(4);
            this.ıpControlTextBox1.Name = "ıpControlTextBox1";
            this.ıpControlTextBox1.OctetValueMAX = 255;
            this.ıpControlTextBox1.OctetValueMIN = 0;
            this.ıpControlTextBox1.Size = new System.Drawing.Size(175, 20);
            this.ıpControlTextBox1.TabIndex = 1;
            // 
            // lblIp
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.Location = new System.Drawing.Point(7, 18);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(16, 13);
            this.lblIp.TabIndex = 0;
            this.lblIp.Text = "Ip :";
            // 
            // radioButtonEthernet
            // 
            this.radioButtonEthernet.AutoSize = true;
            this.radioButtonEthernet.Location = new System.Drawing.Point(6, 96);
            this.radioButtonEthernet.Name = "radioButtonEthernet";
            this.radioButtonEthernet.Size = new System.Drawing.Size(59, 17);
            this.radioButtonEthernet.TabIndex = 2;
            this.radioButtonEthernet.TabStop = true;
            this.radioButtonEthernet.Text = "TCP/IP";
            this.radioButtonEthernet.UseVisualStyleBackColor = true;
            this.radioButtonEthernet.CheckedChanged += new System.EventHandler(this.radioButtonEthernet_CheckedChanged);
            // 
            // groupBoxSerailPort
            // 
            this.groupBoxSerailPort.Controls.Add(this.comboBoxComPorts);
            this.groupBoxSerailPort.Controls.Add(this.lblCom);
            this.groupBoxSerailPort.Controls.Add(this.comboBoxBoudrate);
            this.groupBoxSerailPort.Controls.Add(this.lblBaudRate);
            this.groupBoxSerailPort.Location = new System.Drawing.Point(6, 31);
            this.groupBoxSerailPort.Name = "groupBoxSerailPort";
            this.groupBoxSerailPort.Size = new System.Drawing.Size(350, 45);
            this.groupBoxSerailPort.TabIndex = 1;
            this.groupBoxSerailPort.TabStop = false;
            // 
            // comboBoxComPorts
            // 
            this.comboBoxComPorts.FormattingEnabled = true;
            this.comboBoxComPorts.Location = new System.Drawing.Point(50, 15);
            this.comboBoxComPorts.Name = "comboBoxComPorts";
            this.comboBoxComPorts.Size = new System.Drawing.Size(121, 21);
            this.comboBoxComPorts.TabIndex = 1;
            // 
            // lblCom
            // 
            this.lblCom.AutoSize = true;
            this.lblCom.Location = new System.Drawing.Point(7, 18);
            this.lblCom.Name = "lblCom";
            this.lblCom.Size = new System.Drawing.Size(31, 13);
            this.lblCom.TabIndex = 0;
            this.lblCom.Text = "COM";
            // 
            // comboBoxBoudrate
            // 
            this.comboBoxBoudrate.FormattingEnabled = true;
            this.comboBoxBoudrate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "43000",
            "56000",
            "57600",
            "115200",
            "128000",
            "256000"});
            this.comboBoxBoudrate.Location = new System.Drawing.Point(233, 15);
            this.comboBoxBoudrate.Name = "comboBoxBoudrate";
            this.comboBoxBoudrate.Size = new System.Drawing.Size(95, 21);
            this.comboBoxBoudrate.TabIndex = 4;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(176, 19);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(51, 13);
            this.lblBaudRate.TabIndex = 3;
            this.lblBaudRate.Text = "Buadrate:";
            // 
            // radioButtonSerialPort
            // 
            this.radioButtonSerialPort.AutoSize = true;
            this.radioButtonSerialPort.Location = new System.Drawing.Point(7, 15);
            this.radioButtonSerialPort.Name = "radioButtonSerialPort";
            this.radioButtonSerialPort.Size = new System.Drawing.Size(65, 17);
            this.radioButtonSerialPort.TabIndex = 0;
            this.radioButtonSerialPort.TabStop = true;
            this.radioButtonSerialPort.Text = "Serial Port";
            this.radioButtonSerialPort.UseVisualStyleBackColor = true;
            this.radioButtonSerialPort.CheckedChanged += new System.EventHandler(this.radioButtonSerialPort_CheckedChanged);
            // 
            // groubBoxStage3
            // 
            this.groubBoxStage3.Controls.Add(this.buttonExit);
            this.groubBoxStage3.Controls.Add(this.maskedTextBoxInterval);
            this.groubBoxStage3.Controls.Add(this.labelMin);
            this.groubBoxStage3.Controls.Add(this.buttonnSave3);
            this.groubBoxStage3.Controls.Add(this.btnBack2);
            this.groubBoxStage3.Controls.Add(this.lblInterval);
            this.groubBoxStage3.Controls.Add(this.dateTimePickerNextTime);
            this.groubBoxStage3.Controls.Add(this.lblNextTime);
            this.groubBoxStage3.Location = new System.Drawing.Point(12, 12);
            this.groubBoxStage3.Name = "groubBoxStage3";
            this.groubBoxStage3.Size = new System.Drawing.Size(375, 310);
            this.groubBoxStage3.TabIndex = 3;
            this.groubBoxStage3.TabStop = false;
            this.groubBoxStage3.Text = "3/ Step";
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(269, 271);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 8;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // maskedTextBoxInterval
            // 
            this.maskedTextBoxInterval.Location = new System.Drawing.Point(115, 76);
            this.maskedTextBoxInterval.Mask = "9999";
            this.maskedTextBoxInterval.Name = "maskedTextBoxInterval";
            this.maskedTextBoxInterval.PromptChar = ' ';
            this.maskedTextBoxInterval.Size = new System.Drawing.Size(229, 20);
            this.maskedTextBoxInterval.TabIndex = 3;
            this.maskedTextBoxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextBoxInterval.ValidatingType = typeof(int);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(345, 82);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(22, 13);
            this.labelMin.TabIndex = 7;
            this.labelMin.Text = "Min";
            // 
            // buttonnSave3
            // 
            this.buttonnSave3.Location = new System.Drawing.Point(188, 271);
            this.buttonnSave3.Name = "buttonnSave3";
            this.buttonnSave3.Size = new System.Drawing.Size(75, 23);
            this.buttonnSave3.TabIndex = 5;
            this.buttonnSave3.Text = "Save";
            this.buttonnSave3.UseVisualStyleBackColor = true;
            this.buttonnSave3.Click += new System.EventHandler(this.buttonnSave3_Click);
            // 
            // btnBack2
            // 
            this.btnBack2.Location = new System.Drawing.Point(107, 271);
            this.btnBack2.Name = "btnBack2";
            this.btnBack2.Size = new System.Drawing.Size(75, 23);
            this.btnBack2.TabIndex = 4;
            this.btnBack2.Text = "Back";
            this.btnBack2.UseVisualStyleBackColor = true;
            this.btnBack2.Click += new System.EventHandler(this.btnBack2_Click);
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(12, 80);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(71, 13);
            this.lblInterval.TabIndex = 2;
            this.lblInterval.Text = "Measure Time :";
            // 
            // dateTimePickerNextTime
            // 
            this.dateTimePickerNextTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerNextTime.Location = new System.Drawing.Point(115, 29);
            this.dateTimePickerNextTime.Name = "dateTimePickerNextTime";
            this.dateTimePickerNextTime.Size = new System.Drawing.Size(229, 20);
            this.dateTimePickerNextTime.TabIndex = 1;
            // 
            // lblNextTime
            // 
            this.lblNextTime.AutoSize = true;
            this.lblNextTime.Location = new System.Drawing.Point(12, 33);
            this.lblNextTime.Name = "lblNextTime";
            this.lblNextTime.Size = new System.Drawing.Size(107, 13);
            this.lblNextTime.TabIndex = 0;
            this.lblNextTime.Text = "Next Measure Time";
            // 
            // FormDeviceUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 331);
            this.Controls.Add(this.groubBoxStage2);
            this.Controls.Add(this.groubBoxStage3);
            this.Controls.Add(this.groubBoxStage1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDeviceUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Settings";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormDeviceUpdate_KeyPress);
            this.groubBoxStage1.ResumeLayout(false);
            this.groubBoxStage1.PerformLayout();
            this.groubBoxStage2.ResumeLayout(false);
            this.groubBoxStage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceOrder)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxEthernet.ResumeLayout(false);
            this.groupBoxEthernet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.groupBoxSerailPort.ResumeLayout(false);
            this.groupBoxSerailPort.PerformLayout();
            this.groubBoxStage3.ResumeLayout(false);
            this.groubBoxStage3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
