using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Lists the sender accounts (TableEmailsFrom) and adds, edits or deletes them; the counterpart
    /// of FormPerson1 for the recipients.
    /// </summary>
    public class FormPerson2 : Form
    {
        DatabaseDeviceMaster dbDeviceMaster;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRecordId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSurname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSmtpServer;

        /// <summary>
        /// Reads the shared database instance and fills the grid. The fill must come after
        /// InitializeComponent, because it writes to dataGridView1.
        /// </summary>
        public FormPerson2()
        {
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();

            InitializeComponent();
            SetText();
            // Lets the form's KeyPress handler see Esc even while the grid has focus.
            this.KeyPreview = true;

            FillDataGridView1();
        }

        private void FillDataGridView1()
        {
            // Clearing first means each refresh after a dialog rebuilds the list instead of
            // appending duplicates.
            dataGridView1.Rows.Clear();

            List<RecordEmailFrom> r = dbDeviceMaster.TableEmailsFrom.GetAllRecords();
            // A null list leaves the grid empty, since it was already cleared.
            if (r == null) return;
            foreach (RecordEmailFrom rec in r)
            {
                // The stored address may carry the SMTP login after '*' (FormPerson2Update); only
                // the address is listed.
                string email = rec.Email.Contains("*") ? rec.Email.Substring(0, rec.Email.IndexOf("*")) : rec.Email;
                // The record id is kept as text in the hidden ColumnRecordId; update and delete
                // parse it back from there. The last column shows server and port together, e.g.
                // "host:587".
                dataGridView1.Rows.Add(new Object[] { rec.RecordId.ToString(), rec.Name, rec.Surname, email, rec.SmtpServer + ":" + rec.SmtpPort });
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            FormPerson2Add dlg = new FormPerson2Add();
            dlg.ShowDialog();

            // The dialog result is not checked, so the grid is reread whether or not a record was
            // saved.
            FillDataGridView1();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and FullRowSelect is on, so at most one row can be selected. With
            // none selected, update does nothing and shows no warning, unlike delete.
            if (dataGridView1.SelectedRows.Count != 1) return;

            // The cell is looked up by the column's Name, so renaming ColumnRecordId breaks both
            // update and delete.
            Int32 recordId = Int32.Parse(dataGridView1.SelectedRows[0].Cells["ColumnRecordId"].Value.ToString());

            FormPerson2Update dlg = new FormPerson2Update(recordId);
            dlg.ShowDialog();

            FillDataGridView1();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("Select a line on the table!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Int32 recordId = Int32.Parse(dataGridView1.SelectedRows[0].Cells["ColumnRecordId"].Value.ToString());

            DialogResult dr = MessageBox.Show(Language.getInstance().GetString("Delete selected line?"),
                Language.getInstance().GetString("Warning"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (dr == DialogResult.Yes)
            {
                // Both steps share one catch, so a failure in either shows the same message.
                // Deletions made before the failure stay in place.
                try
                {
                    // As in FormPerson1: the account goes first, then the e-mail jobs sent from it.
                    dbDeviceMaster.TableEmailsFrom.DeleteRecord(recordId);

                    List<RecordEmail> rEmails = dbDeviceMaster.TableEmails.GetRecordsForFrom(recordId);
                    foreach (RecordEmail rEmail in rEmails)
                    {
                        dbDeviceMaster.TableEmails.DeleteRecord(rEmail.RecordId);
                    }
                }
                catch
                {
                    MessageBox.Show(Language.getInstance().GetString("You can not delete this line!"),
                        Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Runs after Yes, No and failure alike, so the grid always shows what the table now
            // holds.
            FillDataGridView1();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormPerson2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Esc character.
            if (e.KeyChar == 27) this.Close();
        }

        private void SetText()
        {
            Language lan = Language.getInstance();
            // These strings replace the designer texts. The hidden Record Id header is left as
            // designed.
            this.Text = lan.RM.GetString("persons2", lan.Culture);
            ColumnName.HeaderText = lan.RM.GetString("name", lan.Culture);
            ColumnSurname.HeaderText = lan.RM.GetString("surname", lan.Culture);
            ColumnEmail.HeaderText = lan.RM.GetString("email", lan.Culture);
            ColumnSmtpServer.HeaderText = lan.RM.GetString("smtpServer", lan.Culture);
            buttonAdd.Text = lan.RM.GetString("new", lan.Culture);
            buttonUpdate.Text = lan.RM.GetString("update", lan.Culture);
            buttonDelete.Text = lan.RM.GetString("delete", lan.Culture);
            buttonExit.Text = lan.RM.GetString("exit", lan.Culture);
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
            this.ColumnSmtpServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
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
            this.ColumnSmtpServer});
            this.dataGridView1.Location = new System.Drawing.Point(13, 13);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(463, 289);
            this.dataGridView1.TabIndex = 0;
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
            this.ColumnEmail.Width = 140;
            // 
            // ColumnSmtpServer
            // 
            this.ColumnSmtpServer.HeaderText = "SMTP";
            this.ColumnSmtpServer.Name = "ColumnSmtpServer";
            this.ColumnSmtpServer.ReadOnly = true;
            this.ColumnSmtpServer.Width = 140;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(17, 19);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "New";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(17, 48);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 2;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(17, 78);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(17, 125);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 4;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonExit);
            this.groupBox1.Controls.Add(this.buttonAdd);
            this.groupBox1.Controls.Add(this.buttonDelete);
            this.groupBox1.Controls.Add(this.buttonUpdate);
            this.groupBox1.Location = new System.Drawing.Point(482, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(113, 294);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // FormPerson2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 316);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormPerson2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form Persons 2";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPerson2_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
