using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Lets the user pick a recipient (TableEmailsTo) and sets _RecordEmailTo of the calling e-mail form.
    /// FormPerson2Select does the same for the sender accounts.
    /// </summary>
    public class FormPerson1Select : Form
    {
        protected DatabaseDeviceMaster dbDeviceMaster;
        protected IFormEmail formEmail;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRecordId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSurname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDetail;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonCancel;

        public FormPerson1Select(IFormEmail fe)
        {
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();
            formEmail = fe;

            InitializeComponent();
            SetText();
            // KeyPreview lets Esc reach the form's KeyPress while the grid has focus.
            this.KeyPreview = true;

            FillDataGridView1();
        }

        private void FillDataGridView1()
        {
            dataGridView1.Rows.Clear();
            foreach (object[] row in Rows())
            {
                dataGridView1.Rows.Add(row);
            }
        }

        /// <summary>
        /// Id, name, surname, e-mail and detail of each person.
        /// </summary>
        protected virtual List<object[]> Rows()
        {
            List<object[]> rows = new List<object[]>();
            // A null result is treated as no persons.
            foreach (RecordEmailTo rec in dbDeviceMaster.TableEmailsTo.GetAllRecords() ?? new List<RecordEmailTo>())
            {
                // The order must match the grid columns: hidden id, name, surname, e-mail, detail.
                rows.Add(new Object[] { rec.RecordId.ToString(), rec.Name, rec.Surname, rec.Email, rec.Phone });
            }
            return rows;
        }

        /// <summary>
        /// Hands the person to the calling form; false when it is not found.
        /// </summary>
        protected virtual bool Select(int recordId)
        {
            RecordEmailTo record = dbDeviceMaster.TableEmailsTo.GetRecord(recordId);
            if (record == null) return false;
            formEmail._RecordEmailTo = record;
            return true;
        }

        /// <summary>
        /// TitleKey and DetailHeader are read from the constructor, so overrides run before the
        /// subclass constructor body. They must not use subclass fields.
        /// </summary>
        protected virtual string TitleKey { get { return "persons1"; } }
        protected virtual string DetailHeader { get { return "Phone"; } }

        /// <summary>
        /// Hands the selected record to the calling form and closes; without a selection nothing
        /// changes.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this only skips the case of no selection.
            if (dataGridView1.SelectedRows.Count != 1) return;

            // The id is stored as text in the hidden ColumnRecordId and parsed back here.
            Int32 recordId = Int32.Parse(dataGridView1.SelectedRows[0].Cells["ColumnRecordId"].Value.ToString());
            // The form stays open when the record is no longer found.
            if (Select(recordId)) this.Close();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts on the selected row, not the clicked cell.
            buttonSelect_Click(sender, e);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormPerson1Select_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Esc character.
            if (e.KeyChar == 27) this.Close();
        }

        private void SetText()
        {
            Language lan = Language.getInstance();
            this.Text = lan.RM.GetString(TitleKey, lan.Culture);
            ColumnName.HeaderText = lan.RM.GetString("name", lan.Culture);
            ColumnSurname.HeaderText = lan.RM.GetString("surname", lan.Culture);
            ColumnEmail.HeaderText = lan.RM.GetString("email", lan.Culture);
            buttonSelect.Text = lan.RM.GetString("SELECT", lan.Culture);
            buttonCancel.Text = lan.RM.GetString("Cancel", lan.Culture);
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnRecordId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSurname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRecordId,
            this.ColumnName,
            this.ColumnSurname,
            this.ColumnEmail,
            this.ColumnDetail});
            this.dataGridView1.Location = new System.Drawing.Point(13, 13);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(463, 250);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // ColumnRecordId
            // 
            this.ColumnRecordId.HeaderText = "Record Id";
            this.ColumnRecordId.Name = "ColumnRecordId";
            this.ColumnRecordId.ReadOnly = true;
            this.ColumnRecordId.Visible = false;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 90;
            // 
            // ColumnSurname
            // 
            this.ColumnSurname.HeaderText = "Surname";
            this.ColumnSurname.Name = "ColumnSurname";
            this.ColumnSurname.ReadOnly = true;
            this.ColumnSurname.Width = 90;
            // 
            // ColumnEmail
            // 
            this.ColumnEmail.HeaderText = "Email";
            this.ColumnEmail.Name = "ColumnEmail";
            this.ColumnEmail.ReadOnly = true;
            this.ColumnEmail.Width = 150;
            // 
            // ColumnDetail
            // 
            this.ColumnDetail.HeaderText = DetailHeader;
            this.ColumnDetail.Name = "ColumnDetail";
            this.ColumnDetail.ReadOnly = true;
            this.ColumnDetail.Width = 120;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(320, 272);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 1;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(401, 272);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormPerson1Select
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 306);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = GetType().Name;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = GetType().Name;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPerson1Select_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
