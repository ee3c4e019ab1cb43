/*
 * Lists the recipients from the device database's TableEmailsTo table in a grid and lets the user
 * add, edit or delete them. Every action opens a modal dialog or a message box and then calls
 * FillDataGridView1, so the grid is rebuilt from the table after each change. The record id of
 * each row is kept in the hidden ColumnRecordId cell, and the update and delete handlers parse it
 * back to find the record. Deleting a recipient also deletes each TableEmails record that
 * GetRecordsForTO returns for that id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public partial class FormPerson1 : Form
    {
        DatabaseDeviceMaster dbDeviceMaster;

        public FormPerson1()
        {
            // The database handle comes from the shared instance, so this form reads and writes
            // the same tables as the rest of the program.
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();
            
            InitializeComponent();
            // SetText must run after InitializeComponent, which creates the columns and buttons it
            // relabels.
            SetText();
            // With KeyPreview on, the form's KeyPress handler sees keys before the focused grid or
            // button, so Escape closes the window from anywhere.
            this.KeyPreview = true;

            FillDataGridView1();
        }
        
        private void FillDataGridView1()
        {
            // Rows are cleared first, so a null or empty result leaves an empty grid rather than
            // the previous rows.
            dataGridView1.Rows.Clear();

            List<RecordEmailTo> r = dbDeviceMaster.TableEmailsTo.GetAllRecords();
            if (r == null) return;
            if (r.Count == 0) return;
            foreach (RecordEmailTo rec in r)
            {
                dataGridView1.Rows.Add(new Object[] { rec.RecordId.ToString(), rec.Name, rec.Surname, rec.Email,rec.Phone});
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            FormPerson1Add dlg = new FormPerson1Add();
            dlg.ShowDialog();

            FillDataGridView1();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {

            // Unlike delete, update returns silently when no row is selected; MultiSelect is off,
            // so at most one row can be selected.
            if (dataGridView1.SelectedRows.Count != 1) return;

            Int32 recordId = Int32.Parse(dataGridView1.SelectedRows[0].Cells["ColumnRecordId"].Value.ToString());

            FormPerson1Update dlg = new FormPerson1Update(recordId);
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
                try
                {
                    // The recipient is deleted before its linked email records; an exception at
                    // either step shows the error box, and deletions already made are not undone.
                    dbDeviceMaster.TableEmailsTo.DeleteRecord(recordId);

                    List<RecordEmail> rEmails = dbDeviceMaster.TableEmails.GetRecordsForTO(recordId);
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

            FillDataGridView1();

        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormPersons1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character code.
            if (e.KeyChar == 27) this.Close();
        }
        private void SetText()
        {
            Language lan = Language.getInstance();
            this.Text = lan.RM.GetString("persons1", lan.Culture);
            ColumnName.HeaderText = lan.RM.GetString("name", lan.Culture);
            ColumnSurname.HeaderText = lan.RM.GetString("surname", lan.Culture);
            ColumnEmail.HeaderText = lan.RM.GetString("email", lan.Culture);
            ColumnPhone.HeaderText = lan.RM.GetString("phone", lan.Culture);
            buttonAdd.Text = lan.RM.GetString("new", lan.Culture);
            buttonUpdate.Text = lan.RM.GetString("update", lan.Culture);
            buttonDelete.Text = lan.RM.GetString("delete", lan.Culture);
            buttonExit.Text = lan.RM.GetString("exit", lan.Culture);
        }
    }
}
