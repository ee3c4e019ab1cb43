/**
 * 
 * Folders settings
 * 
 */

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	/// <summary>
	/// Shows the folder hierarchy from the database's folder table in a tree and lets the user add,
	/// rename, delete and re-parent folders by dragging. Each tree node's Name holds the folder's
	/// record id as text, which handlers turn back into an id with int.Parse. Every change goes
	/// through a modal dialog or direct table updates, and then UtilityTreeViewFolders refills the
	/// whole tree from the table. The path box shows FindFullPath of the selected node, or of the
	/// node under the cursor during a drag.
	/// </summary>
	public class FormFolderSettings : Form
	{
		// the db object
		private DatabaseDeviceMaster	dbDeviceMaster;
		/// <summary>
		/// Helper bound to treeViewFolders. It does the tree filling, path building and
		/// ParentControl checks, and it is created only after the tree control exists.
		/// </summary>
		private UtilityTreeViewFolders  treeViewOperations;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TreeView treeViewFolders;
		private System.Windows.Forms.GroupBox gbAddFolder;
		private System.Windows.Forms.Button btnAddFolder;
		private System.Windows.Forms.Button btnDeleteFolder;
		private System.Windows.Forms.Button btnUpdateFolder;
		private System.Windows.Forms.GroupBox gbFoldersSetting;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelFolders;
		private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose(true); the base class
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose( bool d )
		{
			if ( d && components != null ) components.Dispose();
			base.Dispose( d );
		}

		/// <summary>
		/// Designer layout. Besides placing controls, it wires the tree's drag and selection events
		/// and each button's Click to the handlers below; AllowDrop on the tree is what lets
		/// DragEnter and DragDrop fire.
		/// </summary>
		private void InitializeComponent()
		{
						this.treeViewFolders = new System.Windows.Forms.TreeView();
			this.gbAddFolder = new System.Windows.Forms.GroupBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.btnDeleteFolder = new System.Windows.Forms.Button();
			this.btnUpdateFolder = new System.Windows.Forms.Button();
			this.btnAddFolder = new System.Windows.Forms.Button();
			this.gbFoldersSetting = new System.Windows.Forms.GroupBox();
			this.labelFolders = new System.Windows.Forms.Label();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.labelAddress = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbAddFolder.SuspendLayout();
			this.gbFoldersSetting.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewFolders
			// 
			this.treeViewFolders.AllowDrop = true;
			this.treeViewFolders.Location = new System.Drawing.Point(11, 35);
			this.treeViewFolders.Name = "treeViewFolders";
			this.treeViewFolders.Size = new System.Drawing.Size(245, 362);
			this.treeViewFolders.TabIndex = 0;
			this.treeViewFolders.Enter += new System.EventHandler(this.treeViewFolders_Enter);
			this.treeViewFolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFolders_DragDrop);
			this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
			this.treeViewFolders.Leave += new System.EventHandler(this.treeViewFolders_Leave);
			this.treeViewFolders.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewFolders_DragEnter);
			this.treeViewFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFolders_BeforeSelect);
			this.treeViewFolders.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFolders_ItemDrag);
			this.treeViewFolders.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFolders_DragOver);
			// 
			// gbAddFolder
			// 
			this.gbAddFolder.Controls.Add(this.buttonClose);
			this.gbAddFolder.Controls.Add(this.btnDeleteFolder);
			this.gbAddFolder.Controls.Add(this.btnUpdateFolder);
			this.gbAddFolder.Controls.Add(this.btnAddFolder);
			this.gbAddFolder.Location = new System.Drawing.Point(262, 30);
			this.gbAddFolder.Name = "gbAddFolder";
			this.gbAddFolder.Size = new System.Drawing.Size(194, 367);
			this.gbAddFolder.TabIndex = 1;
			this.gbAddFolder.TabStop = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(10, 127);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(174, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// btnDeleteFolder
			// 
			this.btnDeleteFolder.Location = new System.Drawing.Point(10, 77);
			this.btnDeleteFolder.Name = "btnDeleteFolder";
			this.btnDeleteFolder.Size = new System.Drawing.Size(174, 23);
			this.btnDeleteFolder.TabIndex = 2;
			this.btnDeleteFolder.Text = "Delete";
			this.btnDeleteFolder.UseVisualStyleBackColor = true;
			this.btnDeleteFolder.Click += new System.EventHandler(this.btnDeleteFolder_Click);
			// 
			// btnUpdateFolder
			// 
			this.btnUpdateFolder.Location = new System.Drawing.Point(9, 48);
			this.btnUpdateFolder.Name = "btnUpdateFolder";
			this.btnUpdateFolder.Size = new System.Drawing.Size(175, 23);
			this.btnUpdateFolder.TabIndex = 1;
			this.btnUpdateFolder.Text = "Rename";
			this.btnUpdateFolder.UseVisualStyleBackColor = true;
			this.btnUpdateFolder.Click += new System.EventHandler(this.btnUpdateFolder_Click);
			// 
			// btnAddFolder
			// 
			this.btnAddFolder.Location = new System.Drawing.Point(9, 19);
			this.btnAddFolder.Name = "btnAddFolder";
			this.btnAddFolder.Size = new System.Drawing.Size(175, 23);
			this.btnAddFolder.TabIndex = 0;
			this.btnAddFolder.Text = "Add";
			this.btnAddFolder.UseVisualStyleBackColor = true;
			this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
			// 
			// gbFoldersSetting
			// 
			this.gbFoldersSetting.Controls.Add(this.labelFolders);
			this.gbFoldersSetting.Controls.Add(this.treeViewFolders);
			this.gbFoldersSetting.Controls.Add(this.gbAddFolder);
			this.gbFoldersSetting.Location = new System.Drawing.Point(12, 59);
			this.gbFoldersSetting.Name = "gbFoldersSetting";
			this.gbFoldersSetting.Size = new System.Drawing.Size(472, 403);
			this.gbFoldersSetting.TabIndex = 2;
			this.gbFoldersSetting.TabStop = false;
			// 
			// labelFolders
			// 
			this.labelFolders.AutoSize = true;
			this.labelFolders.Location = new System.Drawing.Point(8, 16);
			this.labelFolders.Name = "labelFolders";
			this.labelFolders.Size = new System.Drawing.Size(47, 13);
			this.labelFolders.TabIndex = 4;
			this.labelFolders.Text = "Folders";
			// 
			// textBoxPath
			// 
			this.textBoxPath.Location = new System.Drawing.Point(48, 15);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.ReadOnly = true;
			this.textBoxPath.Size = new System.Drawing.Size(408, 20);
			this.textBoxPath.TabIndex = 3;
			// 
			// labelAddress
			// 
			this.labelAddress.AutoSize = true;
			this.labelAddress.Location = new System.Drawing.Point(8, 17);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(34, 13);
			this.labelAddress.TabIndex = 2;
			this.labelAddress.Text = "Path:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxPath);
			this.groupBox1.Controls.Add(this.labelAddress);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(472, 41);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// FormFolderSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(499, 474);
			this.Controls.Add(this.gbFoldersSetting);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "FormFolderSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Folders settings";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormFolderSettings_KeyPress);
			this.gbAddFolder.ResumeLayout(false);
			this.gbFoldersSetting.ResumeLayout(false);
			this.gbFoldersSetting.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}


		/// <summary>
		/// InitializeComponent must run before SetText and before the helper is built, because both
		/// touch the controls it creates.
		/// </summary>
		public FormFolderSettings()
		{
			dbDeviceMaster = DatabaseDeviceMaster.getInstance();
			InitializeComponent();

			SetText();

			// treeView operation object
			treeViewOperations = new UtilityTreeViewFolders( treeViewFolders );
			// load tree
			treeViewOperations.FillTreeViewFolders();
			
			// With KeyPreview on, the form's KeyPress sees Escape even while a child control such
			// as the tree has focus.
			this.KeyPreview = true;
		}
		
		// handle Add Folder's "Add" button
		private void btnAddFolder_Click(object d, EventArgs e)
		{
			// The selected node is passed to the dialog as the place for the new folder, so
			// nothing can be added without a selection.
			if ( treeViewFolders.SelectedNode == null )
			{
				MessageBox.Show( Language.getInstance().GetString("You must select either any folder or the root node above which the new folder's entry will be created"), Language.getInstance().GetString("Database"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				return;
			}
			
			// add rcord
            FormFolderSettingsAddFolder dlg = new FormFolderSettingsAddFolder(treeViewFolders.SelectedNode );
			// The tree is refilled however the dialog was closed, so cancelled dialogs also
			// trigger a reload.
			dlg.ShowDialog();

			//refill treeview
			treeViewOperations.FillTreeViewFolders();
		}

		// handle Edit folder's "Edit" button
		private void btnUpdateFolder_Click(object d, EventArgs e)
		{
			// Renaming also needs a selected node, which is handed to the edit dialog.
			if ( treeViewFolders.SelectedNode == null )
			{
				MessageBox.Show( Language.getInstance().GetString("You must select anything folder which you are going to update"), Language.getInstance().GetString("Database"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				return;
			}
			
			// new folder user form
            FormFolderSettingsEditFolder dlg = new FormFolderSettingsEditFolder(treeViewFolders.SelectedNode );
			dlg.ShowDialog();
			
			// refill treeview			
			treeViewOperations.FillTreeViewFolders();
		}

      	// handle Add Folder's "Delete" button
		private void btnDeleteFolder_Click(object d, EventArgs e)
		{
			// When g_bStudioMode is true the handler does nothing at all, not even a refill.
			if ( UtilityStudio.g_bStudioMode == false )
			{
				// The root folder (no parent node) is never deleted here, nor is a missing selection.
				if ( treeViewFolders.SelectedNode == null || treeViewFolders.SelectedNode.Parent == null )
				{
					MessageBox.Show( Language.getInstance().GetString("You must select the folder which you going to delete"), Language.getInstance().GetString("Database"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return;
				}

				// A node Name that is not a number makes int.Parse throw, which lands in the catch
				// below as "Can't delete folder".
				try
				{
					// get the folder's record of the selected folder
					RecordFolders recFolder = dbDeviceMaster.tableFolders.GetRecord( int.Parse( treeViewFolders.SelectedNode.Name ) );
					
					// The folder is deleted first; recFolder stays in memory, so its RecordId and
					// DependId still drive the relinking below. Example: deleting folder 7 whose
					// DependId is 3 moves its subfolders and its devices from 7 to 3.
					dbDeviceMaster.tableFolders.DeleteRecord( recFolder.RecordId );

					// Only direct children are fetched; deeper descendants keep pointing at their
					// own, still existing parents.
					System.Collections.Generic.List<RecordFolders> recordsSubFolders = dbDeviceMaster.tableFolders.GetRecords( recFolder.RecordId );
					// update the subfolders of the deleted folder

					foreach( RecordFolders record in recordsSubFolders )
					{
						record.DependId = recFolder.DependId;

						dbDeviceMaster.tableFolders.UpdateRecord( record );
					}

						// folder for the device possibly deleted too so we need to update the all of the devices within this folder
					System.Collections.Generic.List<RecordDeviceDetail1> recordsDeviceDetails = dbDeviceMaster.tableDevicesDetails1.GetRecords( recFolder.RecordId );
				
					foreach( RecordDeviceDetail1 record in recordsDeviceDetails )
					{
						record.FolderId = recFolder.DependId;

						// reassign all devices to the parent folder
						dbDeviceMaster.tableDevicesDetails1.UpdateRecord( record );
					}

					MessageBox.Show(Language.getInstance().GetString("All devices within deleting folder were reassigned to parent folder") , Language.getInstance().GetString("Database"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
					
					// Set only on the success path; after a failure the flag is left alone.
					MDIParent.ChangeFlag = true;
				}

				catch
				{
					MessageBox.Show( Language.getInstance().GetString("Can't delete folder"), Language.getInstance().GetString("Not right"), MessageBoxButtons.OK, MessageBoxIcon.Hand );
				}
				
				// refill treeview			
				treeViewOperations.FillTreeViewFolders();
			}
		}

		/// <summary>
		/// The TreeNode itself is the drag payload, which DragDrop checks for by type.
		/// </summary>
		private void treeViewFolders_ItemDrag(object d, ItemDragEventArgs e)
		{
			// set up DragDrop
			this.DoDragDrop( e.Item, DragDropEffects.Move );
		}

		private void treeViewFolders_DragEnter(object d, DragEventArgs e)
		{
			// Every drag over the tree is offered Move, whatever its source; filtering happens in
			// DragDrop.
			e.Effect = DragDropEffects.Move;
		}

		private void treeViewFolders_DragDrop(object d, DragEventArgs e)
		{
			// If StudioNotification returns true, the drop is abandoned before any change.
			if ( UtilityStudio.StudioNotification() == true )
				return;

			if ( e.Data.GetDataPresent( typeof( System.Windows.Forms.TreeNode ) ) == true )
			{
				// event args to get X and Y
				Point pt			= ( (TreeView)d ).PointToClient( new Point( e.X, e.Y ) );
	        		TreeNode wNode		= ( (TreeView)d ).GetNodeAt( pt );
		        	TreeNode slctdNode	= (TreeNode)e.Data.GetData(typeof( System.Windows.Forms.TreeNode ) );

		        	// if both nodes are non-equal and wanted node isn't a subnode
		        	if ( wNode != null && treeViewOperations.ParentControl( int.Parse( slctdNode.Name ), int.Parse( wNode.Name ) ) == false && slctdNode.Name != wNode.Name )
		        	{
		        		// assign folderId
		        		try
		        		{
		        			// Reached only when there is a target node, ParentControl returns
		        			// false for the dragged and target ids, and the two ids differ.
		        			// Example: dropping folder 5 onto folder 9 sets record 5's DependId to
		        			// 9.
		        			RecordFolders record = dbDeviceMaster.tableFolders.GetRecord( int.Parse( slctdNode.Name ) );
		        			record.DependId = int.Parse( wNode.Name );
		        			dbDeviceMaster.tableFolders.UpdateRecord( record );

						MessageBox.Show(Language.getInstance().GetString("Folder was assigned successfuly"), Language.getInstance().GetString("Database"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
		        		}
		        		catch
		        		{
						MessageBox.Show( Language.getInstance().GetString("Can't assign folder"), Language.getInstance().GetString("Not right"), MessageBoxButtons.OK, MessageBoxIcon.Hand );
		        		}
		        			
			        	// refill treeview
			        	treeViewOperations.FillTreeViewFolders();
	       			}
			}
		}
		
		/// <summary>
		/// The path box tracks the hovered node, which may be null over empty space, and keeps that
		/// text after the drop until the next selection.
		/// </summary>
		private void treeViewFolders_DragOver(object d, DragEventArgs e)
		{
			// event args to get X and Y			
			Point pt		= ( (TreeView)d ).PointToClient( new Point( e.X, e.Y ) );
			// extract targeted node
	        	TreeNode wNode	= ( (TreeView)d ).GetNodeAt( pt );
			// operation
			textBoxPath.Text = treeViewOperations.FindFullPath( wNode );
		}

		// find full path for selected item
		private void treeViewFolders_AfterSelect(object d, TreeViewEventArgs e)
		{
			textBoxPath.Text = treeViewOperations.FindFullPath( treeViewFolders.SelectedNode );
		}

		/*
		* hightLight/lowLight subroutines
		*/
		private void treeViewFolders_BeforeSelect(object d, TreeViewCancelEventArgs e)
		{
			// remove blue color
			if ( treeViewFolders.SelectedNode != null )
			{
				// Clears the old node's colour before selection moves away from it.
				treeViewFolders.SelectedNode.BackColor = System.Drawing.Color.Transparent;
			}
		}

		private void treeViewFolders_Enter(object d, EventArgs e)
		{
			// highlight selected node
			if ( treeViewFolders.SelectedNode != null )
			{
				// Together with Leave below, the selected node shows ActiveCaption while the tree
				// has focus and LightGray when focus leaves.
				treeViewFolders.SelectedNode.BackColor = System.Drawing.SystemColors.ActiveCaption;
			}
		}

		private void treeViewFolders_Leave(object d, EventArgs e)
		{
			// light gray
			if ( treeViewFolders.SelectedNode != null )
			{
				// lowlight selected node
				treeViewFolders.SelectedNode.BackColor = System.Drawing.Color.LightGray;
			}
		}
		
		// handle pressing keyboards' keys while this window is in active mode
		private void FormFolderSettings_KeyPress(object d, KeyPressEventArgs e)
		{
			// if Escape is pressed, then close the window, else - ignore pressed keyboard keys
			if ( e.KeyChar == ((char)Keys.Escape) )
				Close();
		}

		/// <summary>
		/// Wired to buttonClose. Escape in the KeyPress handler closes the form the same way.
		/// </summary>
		private void buttonExit_Click(object d, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Replaces the designer's English captions with translated ones. It runs once in the
		/// constructor, so later language changes are not picked up.
		/// </summary>
		private void SetText()
		{
			this.Text = Language.getInstance().GetString("Folders Settings");
			labelAddress.Text = Language.getInstance().GetString("Path:");
			labelFolders.Text = Language.getInstance().GetString("Folders");
			btnAddFolder.Text = Language.getInstance().GetString("Add");
			btnUpdateFolder.Text = Language.getInstance().GetString("Rename");
			btnDeleteFolder.Text = Language.getInstance().GetString("Delete");
			buttonClose.Text = Language.getInstance().GetString("Close");
		}
	}
}
