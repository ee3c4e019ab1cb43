/*
 * Renames a folder record. The constructor takes a tree node and shows its text as the old value,
 * which cannot be edited. On Edit, the form loads the folder whose id is the node's Name, sets its
 * Description to the typed text and saves it through the shared device database. The form closes
 * after Edit whatever the outcome, on Cancel and on Escape.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace Norvavan.Tracking
{
	public class FormFolderSettingsEditFolder : Form
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent
		private Label lblOldName;
		private TextBox textBoxOldName;
		private Label lblNewName;
		private TextBox textBoxNewName;
		private Button btnEdit;
		private Button btnCancel;

		private void InitializeComponent()
		{
			this.lblOldName = new System.Windows.Forms.Label();
			this.textBoxOldName = new System.Windows.Forms.TextBox();
			this.lblNewName = new System.Windows.Forms.Label();
			this.textBoxNewName = new System.Windows.Forms.TextBox();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOldName
			// 
			this.lblOldName.AutoSize = true;
			this.lblOldName.Location = new System.Drawing.Point(13, 25);
			this.lblOldName.Name = "lblOldName";
			this.lblOldName.Size = new System.Drawing.Size(43, 13);
			this.lblOldName.TabIndex = 0;
			this.lblOldName.Text = "Old Id:";
			// 
			// textBoxOldName
			// 
			this.textBoxOldName.Enabled = false;
			this.textBoxOldName.Location = new System.Drawing.Point(72, 21);
			this.textBoxOldName.Name = "textBoxOldName";
			this.textBoxOldName.Size = new System.Drawing.Size(208, 20);
			this.textBoxOldName.TabIndex = 1;
			// 
			// lblNewName
			// 
			this.lblNewName.AutoSize = true;
			this.lblNewName.Location = new System.Drawing.Point(13, 58);
			this.lblNewName.Name = "lblNewName";
			this.lblNewName.Size = new System.Drawing.Size(44, 13);
			this.lblNewName.TabIndex = 2;
			this.lblNewName.Text = "Name:";
			// 
			// textBoxNewName
			// 
			this.textBoxNewName.Location = new System.Drawing.Point(72, 54);
			this.textBoxNewName.Name = "textBoxNewName";
			this.textBoxNewName.Size = new System.Drawing.Size(208, 20);
			this.textBoxNewName.TabIndex = 3;
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(124, 108);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 4;
			this.btnEdit.Text = "Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(205, 108);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FormFolderSettingsEditFolder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 145);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.textBoxNewName);
			this.Controls.Add(this.lblNewName);
			this.Controls.Add(this.textBoxOldName);
			this.Controls.Add(this.lblOldName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "FormFolderSettingsEditFolder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Folder";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormFolderSettingsEditFolder_KeyPress);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		TreeNode _selectedNode;

		/// <summary>
		/// SetText runs after InitializeComponent because it writes into the controls that call
		/// creates.
		/// </summary>
		public FormFolderSettingsEditFolder(TreeNode _selectedNode)
			: base()
		{
			InitializeComponent();
			SetText();

			this._selectedNode = _selectedNode;

			textBoxOldName.Text = _selectedNode.Text;
			// Lets the form's KeyPress handler see Escape even while a text box has focus.
			this.KeyPreview = true;
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				// A Name that is not an integer makes int.Parse throw, which reaches the catch
				// below and shows the error, so nothing is updated.
				RecordFolders f = DatabaseDeviceMaster.getInstance().tableFolders.GetRecord(int.Parse(_selectedNode.Name));
				f.Description = textBoxNewName.Text;
				DatabaseDeviceMaster.getInstance().tableFolders.UpdateRecord(f);
				MessageBox.Show(
					Language.getInstance().GetString("Folder modified."),
					Language.getInstance().GetString("Information"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				MDIParent.ChangeFlag = true;
			}
			catch
			{
				MessageBox.Show(
					Language.getInstance().GetString("Error while modifying folder."),
					Language.getInstance().GetString("Error"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			finally
			{
				// Runs after both the success and the error message, so the form never stays open
				// after Edit.
				Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void FormFolderSettingsEditFolder_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 27)
			{
				Close();
			}
		}

		private void SetText()
		{
			this.Text = Language.getInstance().GetString("Modifica directory Rilevazioni");
			lblOldName.Text = Language.getInstance().GetString("lblOldName");
			lblNewName.Text = Language.getInstance().GetString("lblNewName");
			btnEdit.Text = Language.getInstance().GetString("Modifica");
			btnCancel.Text = Language.getInstance().GetString("Cancel");
		}
	}
}
