/*
 * Fills a read-only grid, once, with every device's full folder path and a localized availability
 * label. The constructor first builds the controls, then localizes the caption and headers. It
 * then reads every record in the second device-details table and looks up the matching
 * first-details record by DeviceId. From each pair it adds one row. Pressing Escape closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormDeviceStatus : Form
    {
        /// <summary>
        /// Used only for FindFullPath; it must be set before the grid fill runs.
        /// </summary>
        private Utility util;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridViewDeviceStatus = new System.Windows.Forms.DataGridView();
            this.ColumnPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDeviceStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewDeviceStatus
            // 
            this.dataGridViewDeviceStatus.AllowUserToAddRows = false;
            this.dataGridViewDeviceStatus.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceStatus.AllowUserToOrderColumns = true;
            this.dataGridViewDeviceStatus.AllowUserToResizeColumns = false;
            this.dataGridViewDeviceStatus.AllowUserToResizeRows = false;
            this.dataGridViewDeviceStatus.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDeviceStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewDeviceStatus.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewDeviceStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewDeviceStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPath,
            this.ColumnDeviceStatus});
            this.dataGridViewDeviceStatus.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewDeviceStatus.MultiSelect = false;
            this.dataGridViewDeviceStatus.Name = "dataGridViewDeviceStatus";
            this.dataGridViewDeviceStatus.ReadOnly = true;
            this.dataGridViewDeviceStatus.RowHeadersVisible = false;
            this.dataGridViewDeviceStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceStatus.Size = new System.Drawing.Size(435, 358);
            this.dataGridViewDeviceStatus.TabIndex = 0;
            // 
            // ColumnPath
            // 
            this.ColumnPath.HeaderText = "Ruta";
            this.ColumnPath.Name = "ColumnPath";
            this.ColumnPath.ReadOnly = true;
            this.ColumnPath.Width = 300;
            // 
            // ColumnDeviceStatus
            // 
            this.ColumnDeviceStatus.HeaderText = "Estado";
            this.ColumnDeviceStatus.Name = "ColumnDeviceStatus";
            this.ColumnDeviceStatus.ReadOnly = true;
            this.ColumnDeviceStatus.Width = 130;
            // 
            // FormDeviceStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 391);
            this.Controls.Add(this.dataGridViewDeviceStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDeviceStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Estado dispositivos";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormDeviceStatus_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceStatus)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private DataGridView dataGridViewDeviceStatus;
        private DataGridViewTextBoxColumn ColumnPath;
        private DataGridViewTextBoxColumn ColumnDeviceStatus;

        public FormDeviceStatus()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because the column objects it relabels are created
            // there.
            this.SetText();

            // Created before the fill call below, which needs it to build each row's path.
            this.util = new Utility();
            this.FillDataGridViewDeviceStatus();

            // Lets the form's KeyPress handler see Escape even while the grid has focus.
            this.KeyPreview = true;
        }

        /// <summary>
        /// One row per second-details record. A device is unavailable when its last failed access
        /// is later than its last success. Otherwise it is unavailable when its next access is more
        /// than one minute in the past. Example: NextAccess 10:00 and now 10:02 gives 10:00 &lt;
        /// 10:01, so unavailable. At 10:00:30 the cutoff is 9:59:30, so the device is available.
        /// </summary>
        private void FillDataGridViewDeviceStatus()
        {
            String deviceStatus = "";
            List<RecordDeviceDetail2> recordsDeviceDetails2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetAllRecords();
            RecordDeviceDetail1 recordDeviceDetail1;
            
            foreach (RecordDeviceDetail2 recordDeviceDetails2 in recordsDeviceDetails2)
            {
                recordDeviceDetail1 = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(recordDeviceDetails2.DeviceId);
                if (recordDeviceDetails2.LastFailedAccess > recordDeviceDetails2.LastSuccessAccess)
                {
                    deviceStatus = Language.getInstance().GetString("NODISPONIBLE");
                }
                else
                {
                    if (recordDeviceDetails2.NextAccess < DateTime.Now.AddMinutes(-1))
                    {
                        deviceStatus = Language.getInstance().GetString("NODISPONIBLE");
                    }
                    else
                    {
                        deviceStatus = Language.getInstance().GetString("DISPONIBLE");
                    }
                }
                // The folder path and the description are concatenated with no separator added
                // here.
                dataGridViewDeviceStatus.Rows.Add(new object[] { this.util.FindFullPath(recordDeviceDetail1.FolderId) + recordDeviceDetail1.Description
                                                                , deviceStatus });
            }
        }

        private void FormDeviceStatus_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void SetText()
        {
            this.Text = Language.getInstance().GetString("strFormDeviceStatusText");
            ColumnPath.HeaderText = Language.getInstance().GetString("strFormDeviceStatusColumnPath");
            ColumnDeviceStatus.HeaderText = Language.getInstance().GetString("strFormDeviceStatusColumnDeviceStatus");
        }
    }
}
