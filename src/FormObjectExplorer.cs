/*
 * Runs a tool window whose two tabs each hold a tree, one for folders and one for hosts, filled by
 * helper objects. Selecting a node writes a location line to the status label passed in by the
 * owner and calls _delegateFillDeviceList(true). The owner must assign that delegate before any
 * node is selected or FillExplorer runs, because every call site invokes it without a null check.
 * FillExplorer moves itself onto the UI thread when needed and refills only the visible tab. When
 * the user closes the window it is hidden instead, and a static flag on MDIParent records that it
 * is no longer shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Norvavan.Tracking {
    /// <summary>
    /// Window să exploreze obiecte
    /// </summary>
    public class FormObjectExplorer : Form {
        /// <summary>
        /// Delegate type for the owner's device-list refresh. Every call in this class passes true.
        /// </summary>
        public delegate void FillDeviceListsCallback(bool init);
        /// <summary>
        /// Lets FillExplorer re-run itself through Control.Invoke.
        /// </summary>
        private delegate void FillObjectExplorerCallback();

        /// <summary>
        /// Status-bar label owned by the caller. It may be null, in which case selections skip
        /// updating the location text.
        /// </summary>
        private ToolStripStatusLabel _address;
        public FillDeviceListsCallback _delegateFillDeviceList;
        private FillObjectExplorerCallback _delegateFillObjectExplorer;

        /// <summary>
        /// Constructor Window
        /// </summary>
        public FormObjectExplorer(ToolStripStatusLabel @address) {
            InitializeComponent();
            SetText();
            _address = @address;
            // The helpers wrap the tree views, so they are created only after InitializeComponent
            // has built the trees.
            utilityTreeViewFolders = new UtilityTreeViewFolders(treeViewFolders);
            utilityTreeViewHosts = new UtilityTreeViewHosts(treeViewHosts);
            _delegateFillObjectExplorer = FillExplorer;
        }
        #region Disposing

        protected override void Dispose(Boolean disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Component variables
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.TabControl tabControlExplorer;
        private System.Windows.Forms.TabPage tabPageFolders;
        private System.Windows.Forms.TreeView treeViewFolders;
        private System.Windows.Forms.TabPage tabPageHosts;
        private System.Windows.Forms.TreeView treeViewHosts;
        private UtilityTreeViewFolders utilityTreeViewFolders;
        private UtilityTreeViewHosts utilityTreeViewHosts;
        /// <summary>
        /// Metodă să inițializeze controalele formului
        /// </summary>
        private void InitializeComponent() {
            panelLeft = new System.Windows.Forms.Panel();
            tabControlExplorer = new System.Windows.Forms.TabControl();
            tabPageFolders = new System.Windows.Forms.TabPage();
            treeViewFolders = new System.Windows.Forms.TreeView();
            tabPageHosts = new System.Windows.Forms.TabPage();
            treeViewHosts = new System.Windows.Forms.TreeView();
            panelLeft.SuspendLayout();
            tabControlExplorer.SuspendLayout();
            tabPageFolders.SuspendLayout();
            tabPageHosts.SuspendLayout();
            SuspendLayout();
            //
            // panelLeft
            //
            panelLeft.Controls.Add(tabControlExplorer);
            panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            panelLeft.Location = new Point(0, 0);
            panelLeft.Name = "panelLeft";
            panelLeft.Size = new Size(282, 507);
            panelLeft.TabIndex = 1;
            //
            // tabControlExplorer
            //
            tabControlExplorer.Controls.Add(tabPageFolders);
            tabControlExplorer.Controls.Add(tabPageHosts);
            tabControlExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlExplorer.HotTrack = true;
            tabControlExplorer.Location = new Point(0, 0);
            tabControlExplorer.Name = "tabControlExplorer";
            tabControlExplorer.SelectedIndex = 0;
            tabControlExplorer.Size = new Size(282, 507);
            tabControlExplorer.TabIndex = 9;
            tabControlExplorer.SelectedIndexChanged += new System.EventHandler(this.tabControlExplorer_SelectedIndexChanged);
            //
            // tabPageFolders
            // 
            tabPageFolders.Controls.Add(treeViewFolders);
            tabPageFolders.Location = new Point(4, 22);
            tabPageFolders.Name = "tabPageFolders";
            tabPageFolders.Padding = new System.Windows.Forms.Padding(3);
            tabPageFolders.Size = new Size(274, 481);
            tabPageFolders.TabIndex = 0;
            tabPageFolders.Text = "Folders";
            tabPageFolders.UseVisualStyleBackColor = true;
            //
            // treeViewFolders
            // 
            treeViewFolders.Cursor = System.Windows.Forms.Cursors.Default;
            treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            treeViewFolders.Location = new Point(3, 3);
            treeViewFolders.Name = "treeViewFolders";
            treeViewFolders.Size = new Size(268, 475);
            treeViewFolders.TabIndex = 5;
            treeViewFolders.Enter += new System.EventHandler(this.treeViewFolders_Enter);
            treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
            treeViewFolders.Leave += new System.EventHandler(this.treeViewFolders_Leave);
            treeViewFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFolders_BeforeSelect);
            //
            // tabPageHosts
            //
            tabPageHosts.Controls.Add(treeViewHosts);
            tabPageHosts.Location = new Point(4, 22);
            tabPageHosts.Name = "tabPageHosts";
            tabPageHosts.Padding = new System.Windows.Forms.Padding(3);
            tabPageHosts.Size = new Size(274, 481);
            tabPageHosts.TabIndex = 1;
            tabPageHosts.Text = "Terminals";
            tabPageHosts.UseVisualStyleBackColor = true;
            //
            // treeViewHosts
            //
            treeViewHosts.Cursor = System.Windows.Forms.Cursors.Default;
            treeViewHosts.Dock = System.Windows.Forms.DockStyle.Fill;
            treeViewHosts.Location = new Point(3, 3);
            treeViewHosts.Name = "treeViewHosts";
            treeViewHosts.Size = new Size(268, 475);
            treeViewHosts.TabIndex = 0;
            treeViewHosts.Enter += new System.EventHandler(this.treeViewHosts_Enter);
            treeViewHosts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewHosts_AfterSelect);
            treeViewHosts.Leave += new System.EventHandler(this.treeViewHosts_Leave);
            treeViewHosts.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewHosts_BeforeSelect);
            //
            // FormObjectExplorer
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(282, 507);
            Controls.Add(panelLeft);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "FormObjectExplorer";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Object Explorer";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormObjectExplorer_FormClosing);
            panelLeft.ResumeLayout(false);
            tabControlExplorer.ResumeLayout(false);
            tabPageFolders.ResumeLayout(false);
            tabPageHosts.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Metodă să populeze explorer-ul
        /// </summary>
        public void FillExplorer() {
            // When called from a thread other than the one that owns the trees, FillExplorer runs
            // itself again on the form's thread through a blocking Invoke and returns. The rest of
            // the method then runs only on the UI thread.
            if (treeViewFolders.InvokeRequired || treeViewHosts.InvokeRequired) {
                Invoke(_delegateFillObjectExplorer);
                return;
            }
            // Only the tree on the selected tab is refilled. The other tree keeps its old content
            // until its tab is chosen, and the tab switch calls this method again.
            if (tabControlExplorer.SelectedTab.Name == "tabPageFolders") {
                utilityTreeViewFolders.FillTreeViewFolders();
                treeViewFolders.Focus();
            }
            else if (tabControlExplorer.SelectedTab.Name == "tabPageHosts") {
                utilityTreeViewHosts.FillTreeViewHosts();
                treeViewHosts.Focus();
            }
            // When the MDIParent.ShowObjectExplorer flag is false, the device lists are also
            // refreshed here with init set to true.
            if (!MDIParent.ShowObjectExplorer) {
                _delegateFillDeviceList(true);
            }
        }
        /// <summary>
        /// Eveniment să seteze culoarea TreeView
        /// </summary>
        private void treeViewFolders_Enter(Object sender, EventArgs e) {
            if(treeViewFolders.SelectedNode != null) {
                treeViewFolders.SelectedNode.BackColor = SystemColors.ActiveCaption;
            }
        }
        /// <summary>
        /// Eveniment să trateze înainte de a selecta un nod
        /// </summary>
        private void treeViewFolders_BeforeSelect(Object sender, TreeViewCancelEventArgs e) {
            // BeforeSelect fires while SelectedNode is still the old node, so its record mark and
            // highlight are cleared here before the selection moves.
            if(treeViewFolders.SelectedNode != null) {
                utilityTreeViewFolders.SetRecord(treeViewFolders.SelectedNode, false);
                treeViewFolders.SelectedNode.BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Eveniment să trateze după selectarea  nodului
        /// </summary>
        private void treeViewFolders_AfterSelect(Object sender, TreeViewEventArgs e) {
            if (treeViewFolders.SelectedNode != null) {
                if (_address != null) {
                    // The path gets a leading backslash. If FindFullPath returns "A\B", the label
                    // shows the localized prefix followed by "\A\B".
                    _address.Text = Language.getInstance().GetString("33|Location: ") + @"\" + utilityTreeViewFolders.FindFullPath(treeViewFolders.SelectedNode);
                }
                _delegateFillDeviceList(true);
                // The record mark is set only after the device lists have been refilled for the
                // new node.
                utilityTreeViewFolders.SetRecord(treeViewFolders.SelectedNode, true);
                treeViewFolders.SelectedNode.Expand();
            }
        }
        /// <summary>
        /// Eveniment să seteze culoarea TreeView
        /// </summary>
        private void treeViewFolders_Leave(Object sender, EventArgs e) {
            // Light gray keeps the selection visible while focus is elsewhere. The Enter handler
            // restores the ActiveCaption color.
            if(treeViewFolders.SelectedNode != null) { 
                treeViewFolders.SelectedNode.BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// Eveniment să seteze culoarea TreeView
        /// </summary>
        private void treeViewHosts_Enter(Object sender, EventArgs e) {
            if(treeViewHosts.SelectedNode != null) {
                treeViewHosts.SelectedNode.BackColor = SystemColors.ActiveCaption;
            }
        }
        /// <summary>
        /// Eveniment să treateze înainte de a selecta un nod
        /// </summary>
        private void treeViewHosts_BeforeSelect(Object sender, TreeViewCancelEventArgs e) {
            // Unlike the folder tree, the host tree keeps no record mark, so only the color is
            // reset.
            if(treeViewHosts.SelectedNode != null) {
                treeViewHosts.SelectedNode.BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Eveniment să trateze după selectarea  nodului
        /// </summary>
        private void treeViewHosts_AfterSelect(Object sender, TreeViewEventArgs e) {
            if (treeViewHosts.SelectedNode != null) {
                if (_address != null) { 
                    // Uses the node's own text rather than a full path.
                    _address.Text = Language.getInstance().GetString("18|Location: ") + treeViewHosts.SelectedNode.Text;
                }
                _delegateFillDeviceList(true);
                treeViewHosts.SelectedNode.Expand();
            }
        }
        /// <summary>
        /// Eveniment să seteze culoarea TreeView
        /// </summary>
        private void treeViewHosts_Leave(Object sender, EventArgs e) {
            if(treeViewHosts.SelectedNode != null) { 
                treeViewHosts.SelectedNode.BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// Eveniment să ascundă fereastra
        /// </summary>
        private void FormObjectExplorer_FormClosing(Object sender, FormClosingEventArgs e) {
            // Closing is cancelled and the window hidden, so the same instance and its tree state
            // survive to be shown again. The parent's close (MdiFormClosing) is left to the parent.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
            // Clearing this flag lets FillExplorer and the owner know the window is hidden.
            MDIParent.ShowObjectExplorer = false;
        }
        /// <summary>
        /// Eveniment să repopuluate Object Explorer pentru tab-uri diferite
        /// </summary>
        private void tabControlExplorer_SelectedIndexChanged(Object sender, EventArgs e) {
            FillExplorer();
        }
        /// <summary>
        /// Funcție să returneze indexul tab curent
        /// </summary>
        public int GetTabPageIndex() {
            // Tabs were added folders first, then hosts, so 0 means folders and 1 means hosts.
            return tabControlExplorer.SelectedIndex;
        }
        /// <summary>
        /// Funcție să returneze ID-ul gazdei sau dispozitivului selectate în matrice
        /// </summary>
        public int GetObjectId() {
            // Returns 0 when no node is selected or its Name is not an integer, because TryParse
            // leaves 0 on failure. For example, "42" gives 42 and "abc" gives 0.
            int objectId = 0;
            if (tabControlExplorer.SelectedTab.Name == "tabPageFolders") {
                if(treeViewFolders.SelectedNode != null) {
                    Int32.TryParse(treeViewFolders.SelectedNode.Name, out objectId);
                }
            }
            else if (tabControlExplorer.SelectedTab.Name == "tabPageHosts") {
                if(treeViewHosts.SelectedNode != null) {
                    Int32.TryParse(treeViewHosts.SelectedNode.Name, out objectId);
                }
            }
            return objectId;
        }
        /// <summary>
        /// Funcție să populeze informația
        /// </summary>
        public void SetText() {
            // Public, so it can be called again after construction to reapply the localized tab
            // titles.
            tabPageFolders.Text = Language.getInstance().GetString("28|Folders");
            tabPageHosts.Text = Language.getInstance().GetString("24|Terminals");
        }
    }
}
