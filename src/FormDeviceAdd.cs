/*
 * Runs a three-step wizard that adds a device. Step 1 takes a serial or Ethernet address and tests
 * it by reading a header from the device, step 2 takes a description and a folder, and step 3
 * takes a start time and a collection interval and then saves. The three stage group boxes share
 * one position and size, and InitScreen chooses which one is visible, so the Next, Back and Cancel
 * buttons of each stage move between them. Each step fills its own record fields, and
 * btnSave_Click combines them into a DeviceInfo for a device object chosen by the type read in
 * step 1. Next on step 1 is enabled only by a successful test, so rdd0 and its DeviceType are set
 * before step 3 can save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace Norvavan.Tracking
{
    public class FormDeviceAdd : Form
    {
        /// <summary>
        /// Built by btnTest_Click from the step 1 controls; its DeviceType and ModbusVersion are
        /// filled in later from the device header.
        /// </summary>
        private RecordDeviceDetail0 rdd0;
        /// <summary>
        /// The form passes itself to FormDeviceModbusCode, and btnTest_Click reads rdd3 again after
        /// that dialog closes, so this property is how access codes can reach the form.
        /// </summary>
        internal RecordDeviceDetail3 Rdd3
        {
            get { return rdd3; }
            set { rdd3 = value; }
        }
        /// <summary>
        /// rdd1 is set in step 2, and rdd2 and rddf are set in step 3; rdd3 stays null unless
        /// access codes were supplied, and is then defaulted at save.
        /// </summary>
        private RecordDeviceDetail1 rdd1;
        private RecordDeviceDetail2 rdd2;
        private RecordDeviceDetail3 rdd3;
        private RecordDeviceDatabaseFile rddf;
        private DeviceController deviceController;
        private UtilityTreeViewFolders operationsTreeView;
        /// <summary>
        /// deviceController is created before the controls. InitializeComponent must run before
        /// SetText and the tree helper, because both touch controls. KeyPreview lets the form's
        /// KeyPress handler see Escape before the focused control does.
        /// </summary>
        public FormDeviceAdd()
        {
            deviceController = new DeviceController();
            this.InitializeComponent();
            SetText();
            operationsTreeView = new UtilityTreeViewFolders(this.treeViewFolders);
            InitScreen(1);
            this.KeyPreview = true;
        }

        /// <summary>
        /// Validates only the fields of the chosen transport, then builds rdd0 and tries to read a
        /// header and write a device id. If that fails, it can retry once through the access-code
        /// dialog. Only a full success with a recognised header and type enables Next; every other
        /// path ends in an error message.
        /// </summary>
        private void btnTest_Click(Object sender, EventArgs e)
        {
            if (radioButtonSerialPort.Checked)
            {
                if (this.comboBoxComPorts.SelectedIndex == -1)
                {
                    MessageBox.Show(Language.getInstance().GetString("Enter_Com_Port"),
                        Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (this.comboBoxBoudrate.SelectedIndex == -1)
                {
                    MessageBox.Show(Language.getInstance().GetString("Enter_Baud_Rate"),
                         Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
            }
            else if (radioButtonEthernet.Checked)
            {
                if (!ipControlTextBox1.Valid())
                {
                    MessageBox.Show(Language.getInstance().GetString("Enter_Valid_Ip"),
                     Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
            }

            // Transport is 0 for serial and 1 for Ethernet, and fields of the other transport get
            // "" or 0. The baud rate falls back to 9600 when nothing is selected, as on the
            // Ethernet path. The order fits a byte because its control's maximum is 255.
            rdd0 = new RecordDeviceDetail0(
                this.radioButtonSerialPort.Checked ? (byte)0 : (byte)1,
                this.radioButtonSerialPort.Checked ? (this.comboBoxComPorts.SelectedItem == null ? "" : this.comboBoxComPorts.SelectedItem.ToString()) : "",
                this.radioButtonEthernet.Checked ? this.ipControlTextBox1.Text : "",
                this.radioButtonEthernet.Checked ? (int)this.numericUpDownPort.Value : 0x00,
                this.comboBoxBoudrate.SelectedItem == null ? 9600 : int.Parse(this.comboBoxBoudrate.SelectedItem.ToString()),
                (byte)this.numericUpDownDeviceOrder.Value,
                0, 0);


            // A false result from AddressConflinct means the address is already in use, so the
            // test stops before any device traffic.
            if (!deviceController.AddressConflinct(rdd0))
            {
                MessageBox.Show(Language.getInstance().GetString("This_Device_Address_Has_Been_Configured"),
                   Language.getInstance().GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

                return;
            }


            // isOk records a readable header, isOk1 a successful id write, and isNew whether the
            // user chose the access-code retry; the messages at the end depend on all three.
            bool isOk = false;
            bool isOk1 = false;
            bool isNew = false;

            int[] list = null;
            DeviceCommunicationV18 deviceCommunicationV18 = new DeviceCommunicationV18(rdd0);
            // The progress form runs on its own thread while ReadHeader blocks this one; AbordFlag
            // is set once the read has returned.
            FormProgressBar prog = new FormProgressBar();
            Thread thr = new Thread(new ThreadStart(prog.Run));
            thr.Start();

            list = deviceCommunicationV18.ReadHeader();

            prog.AbordFlag = true;
            WindowState = FormWindowState.Normal;
            // A null list means no header was read. Words 6 and 7 form the id as high and low
            // halves; for example, 0x0001 and 0x0002 give 0x00010002, or 65538.
            if (list != null)
            {
                isOk = true;
                int id = list[6];
                id = id << 16;
                id += list[7];

                isOk1 = deviceCommunicationV18.WriteDeviceId(id);
            }

            if (!isOk || !isOk1)
            {
                // Reached when either the read or the id write failed. Answering No leaves isOk
                // false and isNew false, which leads to the short error message.
                DialogResult dr = MessageBox.Show(Language.getInstance().GetString("Do_You_Want_Configure_Modbus"),
                Language.getInstance().GetString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    FormDeviceModbusCode formDeviceModbusCode = new FormDeviceModbusCode(this, null);
                    formDeviceModbusCode.ShowDialog();

                    // A null rdd3 after the dialog means no codes were supplied, so the retry is
                    // treated as a failed read.
                    if (rdd3 != null)
                    {
                        FormProgressBar prog1 = new FormProgressBar();
                        Thread thr1 = new Thread(new ThreadStart(prog1.Run));
                        thr1.Start();

                        // The read code is written before the header is read again. If read
                        // protection is inactive, isOk keeps its first value, so a header that was
                        // already read is used for the id write.
                        if (rdd3.ReadActive == 1)
                        {
                            deviceCommunicationV18.WriteReadCode(rdd3.ReadCode);
                            list = deviceCommunicationV18.ReadHeader();
                            if (list != null)
                                isOk = true;
                            else
                                isOk = false;
                        }

                        if (isOk)
                        {
                            // The write code is sent only after the header read has succeeded, and
                            // before the id is written again.
                            if (rdd3.WriteActive == 1)
                            {
                                deviceCommunicationV18.WriteWriteCode(rdd3.WriteCode);
                            }

                            int id = list[6];
                            id = id << 16;
                            id += list[7];

                            isOk1 = deviceCommunicationV18.WriteDeviceId(id);
                        }
                        prog1.AbordFlag = true;
                    }
                    else
                        isOk = false;

                    isNew = true;
                }
                else
                {
                    isOk = false;
                    isNew = false;
                }

            }

            // Only isOk and isOk1 together lead into this branch, and it always returns, so the
            // handshake error messages below are shown only on failure.
            if (isOk)
            {
                if (isOk1)
                {
                    // Header words 0 and 1 must equal these fixed values before the type is
                    // trusted; any other pair ends in the communication error.
                    if (list[0] == 0x0365 && list[1] == 0x1D0C)
                    {

                        MessageBox.Show(Language.getInstance().GetString("This_Device_Description_Has_Been_Configure"),
                                Language.getInstance().GetString("Ok"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // The type is built from words 2 and 3 the same way as the id; for
                        // example, 0x0001 and 0x582F give 0x1582F, which btnSave_Click turns into
                        // a DeviceV18.
                        int type = list[2];
                        type = type << 16;
                        type += list[3];
                        int modelId = list[5];
                        this.rdd0.DeviceType = type;

                        // Only 0x159BA and the types listed in the next branch enable Next;
                        // 0x159B2 and unknown types show a message and leave Next disabled.
                        if (this.rdd0.DeviceType == 0x159B2)
                        {

                            MessageBox.Show(Language.getInstance().GetString("Device_Is_Invalid"),
                              Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                        else if (this.rdd0.DeviceType == 0x159BA)
                        {

                            MessageBox.Show(Language.getInstance().GetString("D_Model_Is_Not_Defined"),
                              Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            btnTest.Enabled = false;
                            btnNext.Enabled = true;

                        }
                        else if (this.rdd0.DeviceType == 0x15824 ||
                              this.rdd0.DeviceType == 0x1582F ||
                              this.rdd0.DeviceType == 0x159B7 ||
                              this.rdd0.DeviceType == 0x159BA)
                        {

                            btnTest.Enabled = false;
                            btnNext.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("640005-Unknown Device !");
                        }

                        // The model lookup uses word 5 and the type. It runs for every type
                        // reaching here, even those that leave Next disabled, and copies the
                        // model's program version into rdd0.
                        ModelInfo modelInfo = Builder.ModelFinder(modelId, this.rdd0.DeviceType); ;

                        this.rdd0.ModbusVersion = modelInfo.ProgramVersion;


                    }
                    else
                        MessageBox.Show("640001-Communication Error !");

                    return;
                }
            }

            if (isNew)
            {

                // After the access-code retry, the message adds a line for each part that still
                // failed: the handshake, the unique id, or both.
                MessageBox.Show(Language.getInstance().GetString("D_Modbus_Handshake_Invalid") +
                    "\r\n" + 
                    Language.getInstance().GetString("Re_Check")+
                    "\r\n" + 
                    (isOk ? "" : Language.getInstance().GetString("Handshake_Problem")) +
                    (isOk1 ? "" : Language.getInstance().GetString("Unique_Id_Problem")),
                             Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
                MessageBox.Show(Language.getInstance().GetString("D_Modbus_Handshake_Invalid"),
                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

        }

        private void btnNext_Click(Object sender, EventArgs e)
        {
            InitScreen(2);
        }
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnBack_Click(Object sender, EventArgs e)
        {
            InitScreen(1);
        }

        /// <summary>
        /// Step 2 requires a non-blank description and a selected folder. The node's Name is parsed
        /// as the folder number, so folder nodes must carry numeric names.
        /// </summary>
        private void btnNext2_Click(Object sender, EventArgs e)
        {
            if (this.txtBoxDescription.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("Please_enter_a_Description"),
                    Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (this.treeViewFolders.SelectedNode == null)
            {
                MessageBox.Show(Language.getInstance().GetString("Select_Device_Folder_First"),
                   Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            this.rdd1 = new RecordDeviceDetail1(
                this.txtBoxDescription.Text,
                int.Parse(this.treeViewFolders.SelectedNode.Name));

            InitScreen(3);

        }
        private void btnCancel2_Click(Object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnBack2_Click(Object sender, EventArgs e)
        {
            InitScreen(2);
        }
        /// <summary>
        /// Builds the remaining records, picks a device class from the type found in step 1, adds
        /// it through DeviceController and closes on success. Any exception shows the failure text
        /// with its message appended and leaves the form open on step 3.
        /// </summary>
        private void btnSave_Click(Object sender, EventArgs e)
        {
            // The mask starts as "00", so stripping blanks and zeros rejects an all-zero interval;
            // "050" becomes "5" and passes.
            if (this.maskedTextBoxInterval.Text.Trim().Trim('0') == "")
            {
                MessageBox.Show(this.Text = Language.getInstance().GetString("Please_Enter_an_Interval"),
                    this.Text = Language.getInstance().GetString("Error") ,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            DateTime dt1 = this.dateTimePickerStartTime.Value;
            DateTime dt2 = DateTime.Now;

            try
            {
                // The interval comes from a mask of up to five digits, so it parses to an int
                // between 1 and 99999. The two fixed dates of 2000-01-01 are passed as initial
                // values.
                rdd2 = new RecordDeviceDetail2(
                    int.Parse(this.maskedTextBoxInterval.Text.Trim()),
                    dt1, new DateTime(2000, 01, 01, 00, 00, 00),
                    new DateTime(2000, 01, 01, 00, 00, 00), dt1, 0, 1); ;

                // The database file record takes the current year and time of the save, not the
                // chosen start time.
                rddf = new RecordDeviceDatabaseFile(dt2.Year, dt2);
                // A device that answered without access codes is stored with both protections off.
                if (rdd3 == null)
                    rdd3 = new RecordDeviceDetail3(0, 0, 0, 0, 0);

                IDevice device = null;

                // Types 0x159B7 and 0x159BA both map to DeviceEA. Any type not listed here leaves
                // device null.
                if (this.rdd0.DeviceType == 0x1582F)
                {
                    device = new DeviceV18(
                      new DeviceInfo(this.rdd0, this.rdd1, this.rdd2, this.rdd3, this.rddf));
                }
                else if (this.rdd0.DeviceType == 0x15824)
                {
                    device = new DeviceV12(
                      new DeviceInfo(this.rdd0, this.rdd1, this.rdd2, this.rdd3, this.rddf));
                }
                else if (this.rdd0.DeviceType == 0x159B7)
                {
                    device = new DeviceEA(
                      new DeviceInfo(this.rdd0, this.rdd1, this.rdd2, this.rdd3, this.rddf));
                }
                else if (this.rdd0.DeviceType == 0x159BA)
                {
                    device = new DeviceEA(
                      new DeviceInfo(this.rdd0, this.rdd1, this.rdd2, this.rdd3, this.rddf));
                }
                else if (this.rdd0.DeviceType == 0x159B2)
                {
                    device = new DeviceM01(
                      new DeviceInfo(this.rdd0, this.rdd1, this.rdd2, this.rdd3, this.rddf));
                }

                FormProgressBar prog = new FormProgressBar();
                Thread thr = new Thread(new ThreadStart(prog.Run));
                thr.Start();
                DeviceController.AddDevice(device);
                prog.AbordFlag = true;

                MessageBox.Show(this.Text = Language.getInstance().GetString("Device_Added_Successfully"),
              this.Text=Language.getInstance().GetString("Ok"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Set only after AddDevice returned without throwing, just before the form closes.
                MDIParent.ChangeFlag = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Text=Language.getInstance().GetString("Adding_Device_Is_Failed")+ ex.Message,
                 this.Text = Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        private void btnCancel3_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs whenever this button's Checked state changes in either direction, and returns the
        /// wizard to step 1 so the new transport must be tested again.
        /// </summary>
        private void radioButtonSerialPort_CheckedChanged(Object sender, EventArgs e)
        {
            this.groupBoxSerailPort.Enabled = true;
            this.groupBoxEthernet.Enabled = false;
            this.InitScreen(1);
        }
        private void radioButtonEthernet_CheckedChanged(Object sender, EventArgs e)
        {
            this.groupBoxSerailPort.Enabled = false;
            this.groupBoxEthernet.Enabled = true;
            this.InitScreen(1);
        }
        /// <summary>
        /// Rebuilds the list from the ports present now, so ports attached after the form opened
        /// appear once step 1 is shown again.
        /// </summary>
        private void FillComboBoxComboBoxComPorts()
        {
            this.comboBoxComPorts.Items.Clear();

            string[] items = SerialPort.GetPortNames();

            foreach (string portName in items)
            {
                this.comboBoxComPorts.Items.Add(portName);
            }
        }
        /// <summary>
        /// Modes other than 1, 2 and 3 change nothing. Mode 1 disables Next and re-enables Test, so
        /// any return to step 1 needs a new test. Mode 2 reloads the folder tree on each visit, so
        /// a previous selection is lost.
        /// </summary>
        private void InitScreen(int mode)
        {
            if (mode == 1)
            {
                this.btnNext.Enabled = false;
                this.btnTest.Enabled = true;
                this.FillComboBoxComboBoxComPorts();
                this.groubBoxStage1.Visible = true;
                this.groubBoxStage2.Visible = false;
                this.groubBoxStage3.Visible = false;
            }
            else if (mode == 2)
            {

                this.operationsTreeView.FillTreeViewFolders();
                this.groubBoxStage1.Visible = false;
                this.groubBoxStage2.Visible = true;
                this.groubBoxStage3.Visible = false;
            }
            else if (mode == 3)
            {
                this.dateTimePickerStartTime.CustomFormat = "yy/MM/dd HH:mm:ss";
                this.groubBoxStage1.Visible = false;
                this.groubBoxStage2.Visible = false;
                this.groubBoxStage3.Visible = true;
            }
        }

        /// <summary>
        /// Character 27 is Escape, which closes the wizard from any step.
        /// </summary>
        private void FormDeviceAdd_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
                this.Close();
            
        }

        /// <summary>
        /// The step titles are built as the translated word for step followed by the step number.
        /// COM, IP, Port, Ethernet and Test keep fixed text in every language.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Add_Device");

            this.groubBoxStage1.Text = Language.getInstance().GetString("Step") + " " + 1;
            this.radioButtonSerialPort.Text = Language.getInstance().GetString("Serial_Port");
            this.lblCom.Text = "COM";
            this.lblBaudRate.Text = Language.getInstance().GetString("lblBaudRate");
            this.radioButtonEthernet.Text = "Ethernet";
            this.lblIp.Text = "IP";
            this.lblPort.Text = "Port";
            this.lblDeviceOrder.Text = Language.getInstance().GetString("lblDeviceOrder");
            this.btnTest.Text = "Test";
            this.btnNext.Text = Language.getInstance().GetString("Next");
            this.btnCancel.Text = Language.getInstance().GetString("Cancel");

            this.groubBoxStage2.Text = Language.getInstance().GetString("Step") + " " + 2;
            this.lblDescription.Text = Language.getInstance().GetString("lblDescription");
            this.labelFolders.Text = Language.getInstance().GetString("Device_Folder");
            this.btnBack.Text = Language.getInstance().GetString("Back");
            this.btnNext2.Text = Language.getInstance().GetString("Next");
            this.btnCancel2.Text = Language.getInstance().GetString("Cancel");

            this.groubBoxStage3.Text = Language.getInstance().GetString("Step") + " " + 3;
            this.lblStartTime.Text = Language.getInstance().GetString("lblStartTime");
            this.lblInterval.Text = Language.getInstance().GetString("lblInterval");
            this.labelMin.Text = Language.getInstance().GetString("Min.");
            this.btnBack2.Text = Language.getInstance().GetString("Back");
            this.btnSave.Text = Language.getInstance().GetString("Save");
            this.btnCancel3.Text = Language.getInstance().GetString("Cancel");
        }

        /// <summary>
        /// Disposes the designer container and then the base form, which in turn disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and places every control. The three stage boxes share the location (12, 12) and
        /// the size 367×310, which is what lets InitScreen treat them as pages. The baud list holds
        /// only numeric strings, which btnTest_Click parses with int.Parse. The interval mask
        /// "00000" with a blank prompt character limits input to five digits.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groubBoxStage1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.numericUpDownDeviceOrder = new System.Windows.Forms.NumericUpDown();
            this.lblDeviceOrder = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxEthernet = new System.Windows.Forms.GroupBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblIp = new System.Windows.Forms.Label();
            this.radioButtonEthernet = new System.Windows.Forms.RadioButton();
            this.groupBoxSerailPort = new System.Windows.Forms.GroupBox();
            this.comboBoxComPorts = new System.Windows.Forms.ComboBox();
            this.lblCom = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.comboBoxBoudrate = new System.Windows.Forms.ComboBox();
            this.radioButtonSerialPort = new System.Windows.Forms.RadioButton();
            this.groubBoxStage2 = new System.Windows.Forms.GroupBox();
            this.labelFolders = new System.Windows.Forms.Label();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.btnCancel2 = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext2 = new System.Windows.Forms.Button();
            this.txtBoxDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.groubBoxStage3 = new System.Windows.Forms.GroupBox();
            this.maskedTextBoxInterval = new System.Windows.Forms.MaskedTextBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.btnCancel3 = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnBack2 = new System.Windows.Forms.Button();
            this.lblInterval = new System.Windows.Forms.Label();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.ipControlTextBox1 = new Norvavan.Tracking.IPControlTextBox();
            this.groubBoxStage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceOrder)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxEthernet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.groupBoxSerailPort.SuspendLayout();
            this.groubBoxStage2.SuspendLayout();
            this.groubBoxStage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groubBoxStage1
            // 
            this.groubBoxStage1.Controls.Add(this.btnCancel);
            this.groubBoxStage1.Controls.Add(this.btnNext);
            this.groubBoxStage1.Controls.Add(this.btnTest);
            this.groubBoxStage1.Controls.Add(this.numericUpDownDeviceOrder);
            this.groubBoxStage1.Controls.Add(this.lblDeviceOrder);
            this.groubBoxStage1.Controls.Add(this.groupBox1);
            this.groubBoxStage1.Location = new System.Drawing.Point(12, 12);
            this.groubBoxStage1.Name = "groubBoxStage1";
            this.groubBoxStage1.Size = new System.Drawing.Size(367, 310);
            this.groubBoxStage1.TabIndex = 0;
            this.groubBoxStage1.TabStop = false;
            this.groubBoxStage1.Text = "Step 1";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 271);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(184, 271);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 6;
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
            this.numericUpDownDeviceOrder.Location = new System.Drawing.Point(90, 219);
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
            this.lblDeviceOrder.Text = "Device Order";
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
            this.groupBoxEthernet.Controls.Add(this.ipControlTextBox1);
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
            9761,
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
            // lblIp
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.Location = new System.Drawing.Point(7, 18);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(16, 13);
            this.lblIp.TabIndex = 0;
            this.lblIp.Text = "IP";
            // 
            // radioButtonEthernet
            // 
            this.radioButtonEthernet.AutoSize = true;
            this.radioButtonEthernet.Location = new System.Drawing.Point(6, 96);
            this.radioButtonEthernet.Name = "radioButtonEthernet";
            this.radioButtonEthernet.Size = new System.Drawing.Size(65, 17);
            this.radioButtonEthernet.TabIndex = 2;
            this.radioButtonEthernet.TabStop = true;
            this.radioButtonEthernet.Text = "Ethernet";
            this.radioButtonEthernet.UseVisualStyleBackColor = true;
            this.radioButtonEthernet.CheckedChanged += new System.EventHandler(this.radioButtonEthernet_CheckedChanged);
            // 
            // groupBoxSerailPort
            // 
            this.groupBoxSerailPort.Controls.Add(this.comboBoxComPorts);
            this.groupBoxSerailPort.Controls.Add(this.lblCom);
            this.groupBoxSerailPort.Controls.Add(this.lblBaudRate);
            this.groupBoxSerailPort.Controls.Add(this.comboBoxBoudrate);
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
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(176, 21);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(51, 13);
            this.lblBaudRate.TabIndex = 3;
            this.lblBaudRate.Text = "Baudrate";
            // 
            // comboBoxBoudrate
            // 
            this.comboBoxBoudrate.FormattingEnabled = true;
            this.comboBoxBoudrate.Items.AddRange(new object[] {
            "9600",
            "28800",
            "57600",
            "115200",
            "119600",
            "230400",
            "300000",
            "345600",
            "460800",
            "500000",
            "691200",
            "921600"});
            this.comboBoxBoudrate.Location = new System.Drawing.Point(233, 17);
            this.comboBoxBoudrate.Name = "comboBoxBoudrate";
            this.comboBoxBoudrate.Size = new System.Drawing.Size(95, 21);
            this.comboBoxBoudrate.TabIndex = 4;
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
            // groubBoxStage2
            // 
            this.groubBoxStage2.Controls.Add(this.labelFolders);
            this.groubBoxStage2.Controls.Add(this.treeViewFolders);
            this.groubBoxStage2.Controls.Add(this.btnCancel2);
            this.groubBoxStage2.Controls.Add(this.btnBack);
            this.groubBoxStage2.Controls.Add(this.btnNext2);
            this.groubBoxStage2.Controls.Add(this.txtBoxDescription);
            this.groubBoxStage2.Controls.Add(this.lblDescription);
            this.groubBoxStage2.Location = new System.Drawing.Point(12, 12);
            this.groubBoxStage2.Name = "groubBoxStage2";
            this.groubBoxStage2.Size = new System.Drawing.Size(367, 310);
            this.groubBoxStage2.TabIndex = 1;
            this.groubBoxStage2.TabStop = false;
            this.groubBoxStage2.Text = "Step 2";
            // 
            // labelFolders
            // 
            this.labelFolders.AutoSize = true;
            this.labelFolders.Location = new System.Drawing.Point(22, 74);
            this.labelFolders.Name = "labelFolders";
            this.labelFolders.Size = new System.Drawing.Size(47, 13);
            this.labelFolders.TabIndex = 2;
            this.labelFolders.Text = "Folders:";
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Location = new System.Drawing.Point(72, 72);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.Size = new System.Drawing.Size(272, 167);
            this.treeViewFolders.TabIndex = 3;
            // 
            // btnCancel2
            // 
            this.btnCancel2.Location = new System.Drawing.Point(269, 271);
            this.btnCancel2.Name = "btnCancel2";
            this.btnCancel2.Size = new System.Drawing.Size(75, 23);
            this.btnCancel2.TabIndex = 6;
            this.btnCancel2.Text = "Cancel";
            this.btnCancel2.UseVisualStyleBackColor = true;
            this.btnCancel2.Click += new System.EventHandler(this.btnCancel2_Click);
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
            this.btnNext2.Location = new System.Drawing.Point(188, 271);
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
            // groubBoxStage3
            // 
            this.groubBoxStage3.Controls.Add(this.maskedTextBoxInterval);
            this.groubBoxStage3.Controls.Add(this.labelMin);
            this.groubBoxStage3.Controls.Add(this.btnCancel3);
            this.groubBoxStage3.Controls.Add(this.btnSave);
            this.groubBoxStage3.Controls.Add(this.btnBack2);
            this.groubBoxStage3.Controls.Add(this.lblInterval);
            this.groubBoxStage3.Controls.Add(this.dateTimePickerStartTime);
            this.groubBoxStage3.Controls.Add(this.lblStartTime);
            this.groubBoxStage3.Location = new System.Drawing.Point(12, 12);
            this.groubBoxStage3.Name = "groubBoxStage3";
            this.groubBoxStage3.Size = new System.Drawing.Size(367, 310);
            this.groubBoxStage3.TabIndex = 2;
            this.groubBoxStage3.TabStop = false;
            this.groubBoxStage3.Text = "Step 3";
            // 
            // maskedTextBoxInterval
            // 
            this.maskedTextBoxInterval.Location = new System.Drawing.Point(130, 73);
            this.maskedTextBoxInterval.Mask = "00000";
            this.maskedTextBoxInterval.Name = "maskedTextBoxInterval";
            this.maskedTextBoxInterval.PromptChar = ' ';
            this.maskedTextBoxInterval.Size = new System.Drawing.Size(200, 20);
            this.maskedTextBoxInterval.TabIndex = 3;
            this.maskedTextBoxInterval.Text = "00";
            this.maskedTextBoxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextBoxInterval.ValidatingType = typeof(int);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(333, 80);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(22, 13);
            this.labelMin.TabIndex = 7;
            this.labelMin.Text = "Min.";
            // 
            // btnCancel3
            // 
            this.btnCancel3.Location = new System.Drawing.Point(265, 278);
            this.btnCancel3.Name = "btnCancel3";
            this.btnCancel3.Size = new System.Drawing.Size(75, 23);
            this.btnCancel3.TabIndex = 6;
            this.btnCancel3.Text = "Cancel";
            this.btnCancel3.UseVisualStyleBackColor = true;
            this.btnCancel3.Click += new System.EventHandler(this.btnCancel3_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(184, 278);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnBack2
            // 
            this.btnBack2.Location = new System.Drawing.Point(103, 278);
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
            this.lblInterval.Text = "Collect  Interval(H)";
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(130, 29);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerStartTime.TabIndex = 1;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(12, 33);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(85, 13);
            this.lblStartTime.TabIndex = 0;
            this.lblStartTime.Text = "Start Time";
            // 
            // ipControlTextBox1
            // 
            this.ipControlTextBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ipControlTextBox1.BackColor = System.Drawing.Color.White;
            this.ipControlTextBox1.BorderColor = System.Drawing.Color.LightBlue;
            this.ipControlTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipControlTextBox1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipControlTextBox1.ForeColor = System.Drawing.Color.Black;
            this.ipControlTextBox1.IP = " . . . ";
            this.ipControlTextBox1.Location = new System.Drawing.Point(30, 14);
            this.ipControlTextBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ipControlTextBox1.Name = "ipControlTextBox1";
            this.ipControlTextBox1.OctetValueMAX = 255;
            this.ipControlTextBox1.OctetValueMIN = 0;
            this.ipControlTextBox1.Size = new System.Drawing.Size(175, 20);
            this.ipControlTextBox1.TabIndex = 1;
            // 
            // FormDeviceAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 330);
            this.Controls.Add(this.groubBoxStage3);
            this.Controls.Add(this.groubBoxStage2);
            this.Controls.Add(this.groubBoxStage1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDeviceAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Device";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormDeviceAdd_KeyPress);
            this.groubBoxStage1.ResumeLayout(false);
            this.groubBoxStage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDeviceOrder)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxEthernet.ResumeLayout(false);
            this.groupBoxEthernet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.groupBoxSerailPort.ResumeLayout(false);
            this.groupBoxSerailPort.PerformLayout();
            this.groubBoxStage2.ResumeLayout(false);
            this.groubBoxStage2.PerformLayout();
            this.groubBoxStage3.ResumeLayout(false);
            this.groubBoxStage3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-owned container and control fields; InitializeComponent assigns all of them
        /// before any handler can run.
        /// </summary>
        private IContainer components;
        private GroupBox groubBoxStage1;
        private GroupBox groubBoxStage2;
        private GroupBox groubBoxStage3;
        private GroupBox groupBox1;
        private RadioButton radioButtonEthernet;
        private GroupBox groupBoxSerailPort;
        private ComboBox comboBoxComPorts;
        private Label lblCom;
        private RadioButton radioButtonSerialPort;
        private GroupBox groupBoxEthernet;
        private IPControlTextBox ipControlTextBox1;
        private Label lblIp;
        private Label lblPort;
        private Label lblDeviceOrder;
        private NumericUpDown numericUpDownPort;
        private NumericUpDown numericUpDownDeviceOrder;
        private Button btnCancel;
        private Button btnNext;
        private Button btnTest;
        private ComboBox comboBoxBoudrate;
        private Label lblBaudRate;
        private Label lblDescription;
        private TextBox txtBoxDescription;
        private Button btnCancel2;
        private Button btnBack;
        private Button btnNext2;
        private Button btnBack2;
        private Label lblInterval;
        private DateTimePicker dateTimePickerStartTime;
        private Label lblStartTime;
        private Button btnCancel3;
        private Button btnSave;
        private Label labelMin;
        private Label labelFolders;
        private TreeView treeViewFolders;

        private MaskedTextBox maskedTextBoxInterval;
        #endregion
    }
}
