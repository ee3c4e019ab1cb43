/*
 * A Windows Forms dialog that lists email receiving settings in a read-only grid and lets the user
 * add, change or delete one. The constructor builds the controls, replaces their captions with
 * localized text, loads the grid for the current host id and turns on key preview so Escape closes
 * the form. After each add, change or delete, the grid is reloaded from the database so it shows
 * the stored state. The hidden first column carries each record id, which the change and delete
 * handlers read back from the selected row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormEmails : Form
    {
        private IContainer components;
        private DataGridView dataGridViewEmailList;
        private GroupBox groupBoxEmails;
        private Button buttonClose;
        private Button buttonEmailDelete;
        private Button buttonEmailUpdate;
        private Button buttonEmailAdd;
        /// <summary>
        /// Hidden column at index 0 that holds the record id; the change and delete handlers read
        /// Cells[0] as an int, so it must stay first in the AddRange order.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnRecordId;
        private DataGridViewTextBoxColumn ColumnEmailTo;
        private DataGridViewTextBoxColumn ColumnEmailFrom;
        private DataGridViewTextBoxColumn ColumnContents;
        private DataGridViewTextBoxColumn ColumnPeriod;
        private SplitContainer splitContainer1;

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
            this.dataGridViewEmailList = new System.Windows.Forms.DataGridView();
            this.ColumnRecordId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEmailTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEmailFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnContents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxEmails = new System.Windows.Forms.GroupBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonEmailDelete = new System.Windows.Forms.Button();
            this.buttonEmailUpdate = new System.Windows.Forms.Button();
            this.buttonEmailAdd = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEmailList)).BeginInit();
            this.groupBoxEmails.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewEmailList
            // 
            this.dataGridViewEmailList.AllowUserToAddRows = false;
            this.dataGridViewEmailList.AllowUserToDeleteRows = false;
            this.dataGridViewEmailList.AllowUserToOrderColumns = true;
            this.dataGridViewEmailList.AllowUserToResizeRows = false;
            this.dataGridViewEmailList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEmailList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewEmailList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEmailList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEmailList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRecordId,
            this.ColumnEmailTo,
            this.ColumnEmailFrom,
            this.ColumnContents,
            this.ColumnPeriod});
            this.dataGridViewEmailList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEmailList.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewEmailList.MultiSelect = false;
            this.dataGridViewEmailList.Name = "dataGridViewEmailList";
            this.dataGridViewEmailList.ReadOnly = true;
            this.dataGridViewEmailList.RowHeadersVisible = false;
            this.dataGridViewEmailList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEmailList.Size = new System.Drawing.Size(458, 252);
            this.dataGridViewEmailList.TabIndex = 0;
            // 
            // ColumnRecordId
            // 
            this.ColumnRecordId.HeaderText = "ID";
            this.ColumnRecordId.Name = "ColumnRecordId";
            this.ColumnRecordId.ReadOnly = true;
            this.ColumnRecordId.Visible = false;
            // 
            // ColumnEmailTo
            // 
            this.ColumnEmailTo.HeaderText = "宛先";
            this.ColumnEmailTo.Name = "ColumnEmailTo";
            this.ColumnEmailTo.ReadOnly = true;
            this.ColumnEmailTo.Width = 150;
            // 
            // ColumnEmailFrom
            // 
            this.ColumnEmailFrom.HeaderText = "送信元";
            this.ColumnEmailFrom.Name = "ColumnEmailFrom";
            this.ColumnEmailFrom.ReadOnly = true;
            this.ColumnEmailFrom.Width = 150;
            // 
            // ColumnContents
            // 
            this.ColumnContents.HeaderText = "Record等";
            this.ColumnContents.Name = "ColumnContents";
            this.ColumnContents.ReadOnly = true;
            // 
            // ColumnPeriod
            // 
            this.ColumnPeriod.HeaderText = "周期";
            this.ColumnPeriod.Name = "ColumnPeriod";
            this.ColumnPeriod.ReadOnly = true;
            this.ColumnPeriod.Width = 50;
            // 
            // groupBoxEmails
            // 
            this.groupBoxEmails.Controls.Add(this.dataGridViewEmailList);
            this.groupBoxEmails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEmails.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEmails.Name = "groupBoxEmails";
            this.groupBoxEmails.Size = new System.Drawing.Size(464, 271);
            this.groupBoxEmails.TabIndex = 1;
            this.groupBoxEmails.TabStop = false;
            this.groupBoxEmails.Text = "受取設定";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(377, 14);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonEmailDelete
            // 
            this.buttonEmailDelete.Location = new System.Drawing.Point(174, 14);
            this.buttonEmailDelete.Name = "buttonEmailDelete";
            this.buttonEmailDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonEmailDelete.TabIndex = 2;
            this.buttonEmailDelete.Text = "削除";
            this.buttonEmailDelete.UseVisualStyleBackColor = true;
            this.buttonEmailDelete.Click += new System.EventHandler(this.buttonEmailDelete_Click);
            // 
            // buttonEmailUpdate
            // 
            this.buttonEmailUpdate.Location = new System.Drawing.Point(93, 14);
            this.buttonEmailUpdate.Name = "buttonEmailUpdate";
            this.buttonEmailUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonEmailUpdate.TabIndex = 1;
            this.buttonEmailUpdate.Text = "変更";
            this.buttonEmailUpdate.UseVisualStyleBackColor = true;
            this.buttonEmailUpdate.Click += new System.EventHandler(this.buttonEmailUpdate_Click);
            // 
            // buttonEmailAdd
            // 
            this.buttonEmailAdd.Location = new System.Drawing.Point(12, 14);
            this.buttonEmailAdd.Name = "buttonEmailAdd";
            this.buttonEmailAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonEmailAdd.TabIndex = 0;
            this.buttonEmailAdd.Text = "追加";
            this.buttonEmailAdd.UseVisualStyleBackColor = true;
            this.buttonEmailAdd.Click += new System.EventHandler(this.buttonEmailAdd_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxEmails);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonClose);
            this.splitContainer1.Panel2.Controls.Add(this.buttonEmailAdd);
            this.splitContainer1.Panel2.Controls.Add(this.buttonEmailDelete);
            this.splitContainer1.Panel2.Controls.Add(this.buttonEmailUpdate);
            this.splitContainer1.Size = new System.Drawing.Size(464, 321);
            this.splitContainer1.SplitterDistance = 271;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 3;
            // 
            // FormEmails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 321);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormEmails";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "受取設定";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormEmails_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEmailList)).EndInit();
            this.groupBoxEmails.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormEmails()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls exist, then overwrites the designer's
            // Japanese captions with strings for the current culture.
            this.SetText();
            FillDataGridViewEmailList();
            // KeyPreview lets the form's KeyPress handler see keys before the focused grid or
            // button, so Escape closes the form from any control.
            this.KeyPreview = true;
        }

        void FillDataGridViewEmailList()
        {
            // Clearing first keeps repeated reloads from stacking duplicate rows.
            dataGridViewEmailList.Rows.Clear();

            int hostId = Utility.GetMyHostId();
            var li = DatabaseDeviceMaster.getInstance().TableEmails.GetAllRecords(hostId);
            // With no records the grid is left empty.
            if (li == null || li.Count == 0)
            {
                return;
            }
            foreach (RecordEmail rec in li)
            {
                // The To and From addresses are looked up by id, and the From address is cut at
                // the @. Contents 0 shows the localized "All", and any other value shows
                // "All/Warning".
                this.dataGridViewEmailList.Rows.Add(new object[] {   
                    rec.RecordId,
                    DatabaseDeviceMaster.getInstance().TableEmailsTo.GetRecord(rec.EmailToId).Email,
                    returnmail(DatabaseDeviceMaster.getInstance().TableEmailsFrom.GetRecord(rec.EmailFromId).Email),
                    rec.Contents == 0 ? Language.getInstance().GetString("全て") : Language.getInstance().GetString("全て") +"/"+Language.getInstance().GetString("警告"),
                    rec.Period.ToString()
                    });
            }
        }

        /// <summary>
        /// Returns the text before the first @, so "name@host" gives "name"; text without @ comes
        /// back unchanged.
        /// </summary>
        private string returnmail(string sendmail)
        {
            if (sendmail.Contains("@"))
            {
                sendmail = sendmail.Substring(0, sendmail.IndexOf("@"));
            }
            return sendmail;
        }

        private void FormEmails_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 27 is Escape.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void buttonEmailAdd_Click(object sender, EventArgs e)
        {
            FormEmailAdd fea = new FormEmailAdd();
            fea.ShowDialog();
            // Reloads after the modal dialog closes, whatever the dialog's result was.
            FillDataGridViewEmailList();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonEmailUpdate_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this returns quietly when no row is selected.
            if (dataGridViewEmailList.SelectedRows.Count != 1)
            {
                return;
            }

            int recordId = (int)dataGridViewEmailList.SelectedRows[0].Cells[0].Value;
            RecordEmail record = DatabaseDeviceMaster.getInstance().TableEmails.GetRecord(recordId);
            int hostId = Utility.GetMyHostId();
            // 他の車載器からの履歴だったら、編集不可
            if (record.HostId != hostId)
            {
                MessageBox.Show(Language.getInstance().GetString("他の車載器からの受取は編集できません。"),
                    Language.getInstance().GetString("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FormEmailUpdate fea = new FormEmailUpdate(record);
            fea.ShowDialog();

            // リストを更新する
            FillDataGridViewEmailList();
        }

        private void buttonEmailDelete_Click(object sender, EventArgs e)
        {
            // Unlike the change handler, a missing selection here shows a warning.
            if (dataGridViewEmailList.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("指定されていません"),
                    Language.getInstance().GetString("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult result = MessageBox.Show(Language.getInstance().GetString("削除しますか？"),
                Language.getInstance().GetString("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                try
                {
                    int recordId = (int)dataGridViewEmailList.SelectedRows[0].Cells[0].Value;

                    // The email record is deleted first and its device links second, both by the
                    // same id. If the first call throws, the second is skipped and the error
                    // message is shown.
                    DatabaseDeviceMaster.getInstance().TableEmails.DeleteRecord(recordId);
                    DatabaseDeviceMaster.getInstance().tableEmailDevice.DeleteRecords(recordId);
                }
                catch
                {
                    MessageBox.Show(Language.getInstance().GetString("削除に失敗しました"),
                        Language.getInstance().GetString("エラー"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The reload also runs when the user answers No or the delete fails.
            FillDataGridViewEmailList();
        }

        /// <summary>
        /// Each caption is looked up in the resource manager by its Japanese text as the key, for
        /// the language's current culture.
        /// </summary>
        private void SetText()
        {
            Language l = Language.getInstance();
            this.Text = l.RM.GetString("受取設定", l.Culture);
            this.groupBoxEmails.Text = l.RM.GetString("受取設定", l.Culture);
            this.ColumnEmailTo.HeaderText = l.RM.GetString("宛先", l.Culture);
            this.ColumnEmailFrom.HeaderText = l.RM.GetString("送信元", l.Culture);
            this.ColumnContents.HeaderText = l.RM.GetString("Record等", l.Culture);
            this.ColumnPeriod.HeaderText = l.RM.GetString("周期", l.Culture);
            this.buttonEmailAdd.Text = l.RM.GetString("追加", l.Culture);
            this.buttonEmailUpdate.Text = l.RM.GetString("変更", l.Culture);
            this.buttonEmailDelete.Text = l.RM.GetString("削除", l.Culture);
            this.buttonClose.Text = l.RM.GetString("閉じる", l.Culture);
        }
    }
}
