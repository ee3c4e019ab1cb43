using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Live-values window shared by the FormMonitoring* forms: every two seconds the device is read
    /// on a worker thread through its DeviceCommunication class and the values are shown in a grid
    /// (one row per quantity, columns L1, L2, L3 and Total).
    /// </summary>
    public abstract class FormMonitoringBase : Form
    {
        protected RecordDeviceDetail0 _rdd0;
        protected RecordDeviceDetail1 _rdd1;
        protected int _language;

        /// <summary>
        /// Held for every exchange with the device, so the worker and the settings dialogs never
        /// talk to it at the same time.
        /// </summary>
        protected readonly object _ioLock = new object();

        private bool _reading;

        private IContainer components;
        private System.Windows.Forms.Timer timerRefresh;
        protected DataGridView dataGridViewValues;
        protected Label labelStatus;
        protected FlowLayoutPanel panelButtons;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnL1;
        private DataGridViewTextBoxColumn ColumnL2;
        private DataGridViewTextBoxColumn ColumnL3;
        private DataGridViewTextBoxColumn ColumnTotal;

        protected FormMonitoringBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the device, the title and the row captions, then starts the refresh timer.
        /// </summary>
        protected void Init(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language, string[] rowNames)
        {
            _rdd0 = rdd0;
            _rdd1 = rdd1;
            _language = language;
            Text = rdd1.Description + " - " + Language.getInstance().GetString("Monitoring");
            ColumnName.HeaderText = "";
            ColumnTotal.HeaderText = Language.getInstance().GetString("Total");
            foreach (string name in rowNames)
            {
                // The four value cells start empty until the first successful read.
                dataGridViewValues.Rows.Add(Language.getInstance().GetString(name), "", "", "", "");
            }
            labelStatus.Text = Language.getInstance().GetString("Connecting...");
            timerRefresh.Start();
            // The first read starts at once instead of waiting 2 s for the first tick.
            timerRefresh_Tick(null, null);
        }

        /// <summary>
        /// Reads the device; runs on a worker thread with _ioLock held. Null means no answer.
        /// </summary>
        protected abstract int[] ReadValues();

        /// <summary>
        /// Shows a successful read; runs on the UI thread.
        /// </summary>
        protected abstract void ShowValues(int[] values);

        /// <summary>
        /// Runs on the worker thread before each read, without _ioLock held (queued writes).
        /// </summary>
        protected virtual void BeforeRead()
        {
        }

        /// <summary>
        /// Row captions of ShowStandard, in row order.
        /// </summary>
        protected static readonly string[] StandardRows = new string[] { "Voltage (V)", "Current (A)", "Active power (kW)", "Reactive power (kvar)", "Cos φ", "Inductive power (kvar)", "Capacitive power (kvar)", "Apparent power (kVA)" };

        /// <summary>
        /// Fills the StandardRows: u, i, p, q and cos hold L1..L3.
        /// </summary>
        protected internal void ShowStandard(double[] u, double[] i, double[] p, double[] q, double[] cos, double totalActive, double totalInductive, double totalCapacitive, double totalApparent)
        {
            // The grid must hold the eight StandardRows, and u, i, p, q and cos need at least
            // three elements each.
            SetRow(0, u[0], u[1], u[2]);
            SetRow(1, i[0], i[1], i[2]);
            SetRow(2, p[0], p[1], p[2]);
            // This must come after SetRow, which writes "" into the Total cell.
            SetTotal(2, totalActive);
            SetRow(3, q[0], q[1], q[2]);
            SetRow(4, cos[0], cos[1], cos[2]);
            // These rows carry only a total and leave the L1..L3 cells empty.
            SetRow(5, "", "", "", Math.Round(totalInductive, 2).ToString());
            SetRow(6, "", "", "", Math.Round(totalCapacitive, 2).ToString());
            SetRow(7, "", "", "", Math.Round(totalApparent, 2).ToString());
        }

        protected void SetRow(int row, string l1, string l2, string l3, string total)
        {
            DataGridViewRow r = dataGridViewValues.Rows[row];
            // Cell 0 holds the row caption and is never overwritten.
            r.Cells[1].Value = l1;
            r.Cells[2].Value = l2;
            r.Cells[3].Value = l3;
            r.Cells[4].Value = total;
        }

        protected void SetRow(int row, double l1, double l2, double l3)
        {
            // Values are rounded to two decimals, e.g. 229.456 → "229.46", and formatted with the
            // current culture.
            SetRow(row, Math.Round(l1, 2).ToString(), Math.Round(l2, 2).ToString(), Math.Round(l3, 2).ToString(), "");
        }

        protected void SetTotal(int row, double total)
        {
            dataGridViewValues.Rows[row].Cells[4].Value = Math.Round(total, 2).ToString();
        }

        /// <summary>
        /// Registers above 32767 hold negative values.
        /// </summary>
        protected static int Signed(int v)
        {
            // Treats the value as a 16-bit two's-complement number, e.g. 65535 → -1, 32768 →
            // -32768, 32767 stays 32767.
            return v > 32767 ? v - 65536 : v;
        }

        protected Button AddButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.Text = Language.getInstance().GetString(text);
            button.Click += click;
            panelButtons.Controls.Add(button);
            // The panel stays hidden until the first button is added, so forms without buttons
            // show no empty strip.
            panelButtons.Visible = true;
            return button;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // A tick is skipped while the previous read is still pending, so a slow device never
            // gets overlapping reads.
            if (_reading)
                return;
            _reading = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(ReadWorker));
        }

        private void ReadWorker(object state)
        {
            int[] values = null;
            try
            {
                // This is called outside _ioLock, so queued writes can take the lock themselves.
                BeforeRead();
                lock (_ioLock)
                {
                    values = ReadValues();
                }
            }
            catch (Exception ex)
            {
                // A failed read is logged and shown like a missing answer, with the red status.
                Logger.getInstance().Error(_rdd0.Id, GetType().Name, "ReadWorker", ex.Message);
                values = null;
            }
            try
            {
                // The form can be disposed between this check and BeginInvoke, which then throws
                // InvalidOperationException. The catch below clears the flag in that case.
                if (!IsDisposed)
                    BeginInvoke(new Action<int[]>(ShowResult), new object[] { values });
                else
                    _reading = false;
            }
            catch (InvalidOperationException)
            {
                _reading = false;
            }
        }

        private void ShowResult(int[] values)
        {
            try
            {
                if (values != null)
                {
                    ShowValues(values);
                    labelStatus.Text = Language.getInstance().GetString("Connected") + "  " + DateTime.Now.ToString("HH:mm:ss");
                    labelStatus.ForeColor = Color.Black;
                }
                else
                {
                    labelStatus.Text = Language.getInstance().GetString("No answer from the device") + "  " + DateTime.Now.ToString("HH:mm:ss");
                    labelStatus.ForeColor = Color.Red;
                }
            }
            finally
            {
                // The flag is cleared even if ShowValues throws; otherwise no later tick would
                // ever start a read.
                _reading = false;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stopping the timer prevents new reads. A read already in flight is handled by the
            // IsDisposed check in ReadWorker.
            timerRefresh.Stop();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewValues = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnL1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnL2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnL3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewValues)).BeginInit();
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 2000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // dataGridViewValues
            // 
            this.dataGridViewValues.AllowUserToAddRows = false;
            this.dataGridViewValues.AllowUserToDeleteRows = false;
            this.dataGridViewValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewValues.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnL1,
            this.ColumnL2,
            this.ColumnL3,
            this.ColumnTotal});
            this.dataGridViewValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewValues.Name = "dataGridViewValues";
            this.dataGridViewValues.ReadOnly = true;
            this.dataGridViewValues.RowHeadersVisible = false;
            this.dataGridViewValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewValues.TabIndex = 0;
            // 
            // ColumnName
            // 
            this.ColumnName.FillWeight = 160F;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnL1
            // 
            this.ColumnL1.HeaderText = "L1";
            this.ColumnL1.Name = "ColumnL1";
            this.ColumnL1.ReadOnly = true;
            // 
            // ColumnL2
            // 
            this.ColumnL2.HeaderText = "L2";
            this.ColumnL2.Name = "ColumnL2";
            this.ColumnL2.ReadOnly = true;
            // 
            // ColumnL3
            // 
            this.ColumnL3.HeaderText = "L3";
            this.ColumnL3.Name = "ColumnL3";
            this.ColumnL3.ReadOnly = true;
            // 
            // ColumnTotal
            // 
            this.ColumnTotal.HeaderText = "Total";
            this.ColumnTotal.Name = "ColumnTotal";
            this.ColumnTotal.ReadOnly = true;
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(560, 22);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.TabIndex = 2;
            this.panelButtons.Visible = false;
            // 
            // FormMonitoringBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.Controls.Add(this.dataGridViewValues);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelStatus);
            this.Name = "FormMonitoringBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewValues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
