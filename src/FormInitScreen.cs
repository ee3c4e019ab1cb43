namespace Norvavan.Tracking
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Start-up checks: one row per step of MainController.Init, which runs on its own thread
    /// while the form is shown and closes it through InitCompleted.
    /// </summary>
    public partial class FormInitScreen
    {
        private FormInitScreen()
        {
            InitializeComponent();
            _rowSqlServerConnection = AddRow("SQL Server connection");
            _rowSqlServerPermission = AddRow("SQL Server permissions");
            _rowMasterDatabase = AddRow("Master database");
            _rowHostRegister = AddRow("Computer registration");
            _rowDeviceDatabase = AddRow("Device databases");
            _rowNewYearDatabase = AddRow("New year databases");
            _rowDeviceRecordsEA = AddRow("Energy analyser records");
            _rowDeviceRecordsV12 = AddRow("V12 records");
            _rowProgramVersion = AddRow("Program version");
            _rowOthers = AddRow("Others");
            SetText();
            Shown += new EventHandler(FormInitScreen_Shown);
        }

        private DataGridViewRow AddRow(string text)
        {
            DataGridViewRow row = dataGridViewInitScreen.Rows[dataGridViewInitScreen.Rows.Add()];
            row.Cells[1].Value = Language.getInstance().GetString(text);
            return row;
        }

        /// <summary>
        /// Init runs on an STA thread, since one of its steps opens a file dialog owned by this
        /// form; the status properties marshal back to the form's thread.
        /// </summary>
        private void FormInitScreen_Shown(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(MainController.getInstance().Init));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
