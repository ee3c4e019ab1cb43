/*
 * Dialog that adds a child folder under a tree node. The disabled parent box shows the node's
 * text, and Add stores a folder record with the typed name and the node's Name parsed as the
 * parent id. Cancel and Escape close the dialog without saving.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public partial class FormFolderSettingsAddFolder : Form
    {
        public FormFolderSettingsAddFolder(TreeNode selectedNode)
        {
            InitializeComponent();
            SetText();
            _selectedNode = selectedNode;
            textBoxParentFolder.Text = _selectedNode.Text;
            // KeyPreview lets the form's KeyPress handler see Escape even while a text box has
            // focus.
            this.KeyPreview = true;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                // int.Parse throws when the node's Name is not a number; that failure, like a
                // failing AddRecord, lands in the catch.
                DatabaseDeviceMaster.getInstance().tableFolders.AddRecord(new RecordFolders(textBoxNewFolder.Text, int.Parse(_selectedNode.Name), (byte)0));
                MessageBox.Show(Language.getInstance().GetString("folder added successfully"), Language.getInstance().GetString("add folder"), MessageBoxButtons.OK);
                MDIParent.ChangeFlag = true;
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString("cannot add folder"), Language.getInstance().GetString("error"), MessageBoxButtons.OK);
            }
            finally
            {
                // The dialog closes after either message box, so a failed add can only be retried
                // by reopening it.
                this.Close();
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {

            this.Close();
        }
        private void FormFolderSettingsAddFolder_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is Escape.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }

        }

        private void SetText()
        {
            this.Text = Language.getInstance().GetString("add folder");
            lblParentFolder.Text = Language.getInstance().GetString("lblParentFolder");
            lblNewFolder.Text = Language.getInstance().GetString("lblNewFolder");
            btnAdd.Text = Language.getInstance().GetString("add");
            btnCancel.Text = Language.getInstance().GetString("cancel");
        }
    }
}
