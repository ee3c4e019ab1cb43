namespace Norvavan.Tracking
{
    partial class MDIParent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.commonReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.virtualDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlServerSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.persons1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.persons2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceOwnerSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objectExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelAddress = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exit2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerScreenRefresh = new System.Windows.Forms.Timer(this.components);
            this.menuStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1024, 24);
            this.menuStripMain.TabIndex = 0;
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceToolStripMenuItem,
            this.updateDeviceToolStripMenuItem,
            this.deleteDeviceToolStripMenuItem,
            this.deviceStatusToolStripMenuItem,
            this.toolStripSeparator2,
            this.commonReportToolStripMenuItem,
            this.toolStripSeparator6,
            this.virtualDeviceToolStripMenuItem,
            this.toolStripSeparator7,
            this.exitToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Text = "Device";
            this.addDeviceToolStripMenuItem.Name = "addDeviceToolStripMenuItem";
            this.addDeviceToolStripMenuItem.Text = "Add Device";
            this.addDeviceToolStripMenuItem.Click += new System.EventHandler(this.addDeviceToolStripMenuItem_Click);
            this.updateDeviceToolStripMenuItem.Name = "updateDeviceToolStripMenuItem";
            this.updateDeviceToolStripMenuItem.Text = "Update Device";
            this.updateDeviceToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceToolStripMenuItem_Click);
            this.deleteDeviceToolStripMenuItem.Name = "deleteDeviceToolStripMenuItem";
            this.deleteDeviceToolStripMenuItem.Text = "Delete Device";
            this.deleteDeviceToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceToolStripMenuItem_Click);
            this.deviceStatusToolStripMenuItem.Name = "deviceStatusToolStripMenuItem";
            this.deviceStatusToolStripMenuItem.Text = "Device Status";
            this.deviceStatusToolStripMenuItem.Click += new System.EventHandler(this.deviceStatusToolStripMenuItem_Click);
            this.commonReportToolStripMenuItem.Name = "commonReportToolStripMenuItem";
            this.commonReportToolStripMenuItem.Text = "Common Report";
            this.commonReportToolStripMenuItem.Click += new System.EventHandler(this.commonReportToolStripMenuItem_Click);
            this.virtualDeviceToolStripMenuItem.Name = "virtualDeviceToolStripMenuItem";
            this.virtualDeviceToolStripMenuItem.Text = "Virtual Device";
            this.virtualDeviceToolStripMenuItem.Click += new System.EventHandler(this.virtualDeviceToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.folderSettingsToolStripMenuItem,
            this.databaseSettingToolStripMenuItem,
            this.emailSettingToolStripMenuItem,
            this.deviceOwnerSettingsToolStripMenuItem,
            this.softwareSettingsToolStripMenuItem,
            this.objectExplorerToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            this.folderSettingsToolStripMenuItem.Name = "folderSettingsToolStripMenuItem";
            this.folderSettingsToolStripMenuItem.Text = "Folders";
            this.folderSettingsToolStripMenuItem.Click += new System.EventHandler(this.folderSettingsToolStripMenuItem_Click);
            this.databaseSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseBackupToolStripMenuItem,
            this.databaseRestoreToolStripMenuItem,
            this.sqlServerSettingsToolStripMenuItem});
            this.databaseSettingToolStripMenuItem.Name = "databaseSettingToolStripMenuItem";
            this.databaseSettingToolStripMenuItem.Text = "Database";
            this.databaseBackupToolStripMenuItem.Name = "databaseBackupToolStripMenuItem";
            this.databaseBackupToolStripMenuItem.Text = "Backup";
            this.databaseBackupToolStripMenuItem.Click += new System.EventHandler(this.databaseBackupToolStripMenuItem_Click);
            this.databaseRestoreToolStripMenuItem.Name = "databaseRestoreToolStripMenuItem";
            this.databaseRestoreToolStripMenuItem.Text = "Restore";
            this.databaseRestoreToolStripMenuItem.Click += new System.EventHandler(this.databaseRestoreToolStripMenuItem_Click);
            this.sqlServerSettingsToolStripMenuItem.Name = "sqlServerSettingsToolStripMenuItem";
            this.sqlServerSettingsToolStripMenuItem.Text = "SQL Server Settings";
            this.sqlServerSettingsToolStripMenuItem.Click += new System.EventHandler(this.sqlServerSettingsToolStripMenuItem_Click);
            this.emailSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.persons1ToolStripMenuItem,
            this.persons2ToolStripMenuItem,
            this.emailsToolStripMenuItem});
            this.emailSettingToolStripMenuItem.Name = "emailSettingToolStripMenuItem";
            this.emailSettingToolStripMenuItem.Text = "E-mail";
            this.persons1ToolStripMenuItem.Name = "persons1ToolStripMenuItem";
            this.persons1ToolStripMenuItem.Text = "Listed Person";
            this.persons1ToolStripMenuItem.Click += new System.EventHandler(this.persons1ToolStripMenuItem_Click);
            this.persons2ToolStripMenuItem.Name = "persons2ToolStripMenuItem";
            this.persons2ToolStripMenuItem.Text = "Listed Person 2";
            this.persons2ToolStripMenuItem.Click += new System.EventHandler(this.persons2ToolStripMenuItem_Click);
            this.emailsToolStripMenuItem.Name = "emailsToolStripMenuItem";
            this.emailsToolStripMenuItem.Text = "Listed E-mails";
            this.emailsToolStripMenuItem.Click += new System.EventHandler(this.emailsToolStripMenuItem_Click);
            this.deviceOwnerSettingsToolStripMenuItem.Name = "deviceOwnerSettingsToolStripMenuItem";
            this.deviceOwnerSettingsToolStripMenuItem.Text = "Device Owner Settings";
            this.deviceOwnerSettingsToolStripMenuItem.Click += new System.EventHandler(this.deviceOwnerSettingsToolStripMenuItem_Click);
            this.softwareSettingsToolStripMenuItem.Name = "softwareSettingsToolStripMenuItem";
            this.softwareSettingsToolStripMenuItem.Text = "Software Settings";
            this.softwareSettingsToolStripMenuItem.Click += new System.EventHandler(this.softwareSettingsToolStripMenuItem_Click);
            this.objectExplorerToolStripMenuItem.Name = "objectExplorerToolStripMenuItem";
            this.objectExplorerToolStripMenuItem.Text = "Object Explorer";
            this.objectExplorerToolStripMenuItem.Click += new System.EventHandler(this.objectExplorerToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelAddress,
            this.toolStripStatusLabelInfo});
            this.statusStripMain.Location = new System.Drawing.Point(0, 706);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1024, 22);
            this.statusStripMain.TabIndex = 1;
            this.toolStripStatusLabelAddress.Name = "toolStripStatusLabelAddress";
            this.toolStripStatusLabelAddress.Text = "";
            this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
            this.toolStripStatusLabelInfo.Spring = true;
            this.toolStripStatusLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabelInfo.Text = "";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.Icon = global::Norvavan.Tracking.Properties.Resources.logo;
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.exit2ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.exit2ToolStripMenuItem.Name = "exit2ToolStripMenuItem";
            this.exit2ToolStripMenuItem.Text = "Exit";
            this.exit2ToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // timerScreenRefresh
            // 
            this.timerScreenRefresh.Interval = 10000;
            this.timerScreenRefresh.Tick += new System.EventHandler(this.timerScreenRefresh_Tick);
            // 
            // MDIParent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 728);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Icon = global::Norvavan.Tracking.Properties.Resources.logo;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MDIParent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Text = "MDIParent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParent_FormClosing);
            this.Load += new System.EventHandler(this.MDIParent_Load);
            this.Resize += new System.EventHandler(this.MDIParent_Resize);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem commonReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem virtualDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem folderSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlServerSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem persons1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem persons2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceOwnerSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softwareSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem objectExplorerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAddress;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelInfo;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exit2ToolStripMenuItem;
        private System.Windows.Forms.Timer timerScreenRefresh;
    }
}
