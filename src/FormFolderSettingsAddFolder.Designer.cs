namespace Norvavan.Tracking
{
    partial class FormFolderSettingsAddFolder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblParentFolder = new System.Windows.Forms.Label();
            this.textBoxParentFolder = new System.Windows.Forms.TextBox();
            this.lblNewFolder = new System.Windows.Forms.Label();
            this.textBoxNewFolder = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblParentFolder
            // 
            this.lblParentFolder.AutoSize = true;
            this.lblParentFolder.Location = new System.Drawing.Point(13, 23);
            this.lblParentFolder.Name = "lblParentFolder";
            this.lblParentFolder.Size = new System.Drawing.Size(55, 13);
            this.lblParentFolder.TabIndex = 0;
            this.lblParentFolder.Text = "Parent:  ";
            // 
            // textBoxParentFolder
            // 
            this.textBoxParentFolder.Enabled = false;
            this.textBoxParentFolder.Location = new System.Drawing.Point(90, 20);
            this.textBoxParentFolder.Name = "textBoxParentFolder";
            this.textBoxParentFolder.Size = new System.Drawing.Size(190, 20);
            this.textBoxParentFolder.TabIndex = 1;
            // 
            // lblNewFolder
            // 
            this.lblNewFolder.AutoSize = true;
            this.lblNewFolder.Location = new System.Drawing.Point(13, 56);
            this.lblNewFolder.Name = "lblNewFolder";
            this.lblNewFolder.Size = new System.Drawing.Size(60, 13);
            this.lblNewFolder.TabIndex = 2;
            this.lblNewFolder.Text = "New folder:";
            // 
            // textBoxNewFolder
            // 
            this.textBoxNewFolder.Location = new System.Drawing.Point(90, 53);
            this.textBoxNewFolder.Name = "textBoxNewFolder";
            this.textBoxNewFolder.Size = new System.Drawing.Size(190, 20);
            this.textBoxNewFolder.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(122, 99);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(205, 99);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormFolderSettingsAddFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 139);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.textBoxNewFolder);
            this.Controls.Add(this.lblNewFolder);
            this.Controls.Add(this.textBoxParentFolder);
            this.Controls.Add(this.lblParentFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormFolderSettingsAddFolder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add folder";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormFolderSettingsAddFolder_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblParentFolder;
        private System.Windows.Forms.TextBox textBoxParentFolder;
        private System.Windows.Forms.Label lblNewFolder;
        private System.Windows.Forms.TextBox textBoxNewFolder;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeNode _selectedNode;
    }
}
