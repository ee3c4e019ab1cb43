/*
 * Fills a WinForms TreeView from the folder table and answers questions about the folder
 * hierarchy. The code treats GetRecords(id) as the children of id, and DependId as a record's
 * parent, with 0 at the top. FillTreeViewFolders rebuilds the tree depth-first, setting each
 * node's icon and colour from its status counts and selecting flagged records. The other methods
 * walk the same parent links to test ancestry, build a path, or set the Selected flags that the
 * next fill reads back.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Norvavan.Tracking
{
    public class UtilityTreeViewFolders
    {
        TreeView treeViewFolders;
        string path;

        /// <summary>
        /// With a null TreeView nothing is set up and the tree field stays null. The images are
        /// added in index order 0 to 3, and the status expressions below pick from them by those
        /// indexes.
        /// </summary>
        public UtilityTreeViewFolders(TreeView treeViewFolder)
        {
            if (treeViewFolder == null)
                return;
            this.treeViewFolders = treeViewFolder;
            ImageList imageList1 = new ImageList();
            imageList1.Images.Add(Properties.Resources.folder);
            imageList1.Images.Add(Properties.Resources.folderAlarm);
            imageList1.Images.Add(Properties.Resources.folderWarning);
            imageList1.Images.Add(Properties.Resources.folderTick);
            treeViewFolder.ImageList = imageList1;

        }

        public void FillTreeViewFolders()
        {
            lock (treeViewFolders)
            {
                try
                {
                    // The tree is cleared first, so on any failure below it is left empty or only
                    // partly filled.
                    treeViewFolders.Nodes.Clear();
                    List<RecordFolders> records = DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(0);
                    if (records == null)
                        return;

                    // Only the first top-level record becomes the root. An empty list makes
                    // records[0] throw, and the catch logs it.
                    TreeNode newTreeNode = new TreeNode();
                    newTreeNode.Name = records[0].RecordId.ToString();
                    int newAlarms = 0;
                    int newWarnings = 0;
                    int newNormals = 0;
                    Utility.CalculateFolderStatus(records[0].RecordId, ref newAlarms, ref newWarnings, ref newNormals);
                    newTreeNode.Text = records[0].Description;
                    // Alarms outrank warnings, which outrank normals: counts 0/2/5 give index 2,
                    // and all zero gives index 0. Only alarms change the text colour, to red.
                    newTreeNode.ImageIndex = newAlarms > 0 ? 1 : newWarnings > 0 ? 2 : newNormals > 0 ? 3 : 0;
                    newTreeNode.SelectedImageIndex = newAlarms > 0 ? 1 : newWarnings > 0 ? 2 : newNormals > 0 ? 3 : 0;
                    newTreeNode.ForeColor = newAlarms > 0 ? Color.Red : newWarnings > 0 ? Color.Black : newNormals > 0 ? Color.Black : Color.Black;
                    treeViewFolders.Nodes.Add(newTreeNode);
                    // Any flagged node becomes selected, and when several are flagged the last one
                    // visited in depth-first order wins.
                    if (records[0].Selected == 1)
                        treeViewFolders.SelectedNode = newTreeNode;
                    RecursivelyFillTreeViewFolders(DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(records[0].RecordId) , newTreeNode);

                    if(treeViewFolders.SelectedNode != null)
                        treeViewFolders.SelectedNode.Expand();
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(-1, "Utility", "FillTreeViewFolders", exception.Message);
                    return;
                }
            }
        }


        /// <summary>
        /// Adds each child record under treeNode and recurses into its own children. Locking the
        /// same TreeView again is allowed because a C# lock is reentrant on the owning thread. An
        /// exception is logged here and skips the remaining siblings at this level only, since the
        /// caller's loop goes on.
        /// </summary>
        private void RecursivelyFillTreeViewFolders(List<RecordFolders> records , TreeNode treeNode)
        {
            lock (treeViewFolders)
            {
                try
                {
                    if (records == null)
                        return;
                    if (records.Count == 0)
                        return;

                    foreach (RecordFolders i in records)
                    {
                        TreeNode newTreeNode = new TreeNode();
                        newTreeNode.Name = i.RecordId.ToString();
                        int newAlarms = 0;
                        int newWarnings = 0;
                        int newNormals = 0;
                        Utility.CalculateFolderStatus(i.RecordId, ref newAlarms, ref newWarnings, ref newNormals);
                        newTreeNode.Text = i.Description;
                        newTreeNode.ImageIndex = newAlarms > 0 ? 1 : newWarnings > 0 ? 2 : newNormals > 0 ? 3 : 0;
                        newTreeNode.SelectedImageIndex = newAlarms > 0 ? 1 : newWarnings > 0 ? 2 : newNormals > 0 ? 3 : 0;
                        newTreeNode.ForeColor = newAlarms > 0 ? Color.Red : newWarnings > 0 ? Color.Black : newNormals > 0 ? Color.Black : Color.Black;
                        treeNode.Nodes.Add(newTreeNode);
                        if (i.Selected == 1)
                            treeViewFolders.SelectedNode = newTreeNode;
                        RecursivelyFillTreeViewFolders(DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(i.RecordId), newTreeNode);
                    }
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(-1, "Utility", "Recursively", exception.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true when parentId is found among the descendants of rootId; rootId itself is
        /// not tested. Example: if 1 has child 5, which has child 9, then (1, 9) gives true and (1,
        /// 1) gives false.
        /// </summary>
        public bool ParentControl(int rootId , int parentId)
        {
            List<RecordFolders> records = DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(rootId);


           bool deger = false;
            RecursiveParentControl(records, parentId , ref deger);

            return  deger;

        }

        private void RecursiveParentControl(List<RecordFolders> records, int parentId, ref bool deger)
        {
            if (records == null)
                return;
            if (records.Count == 0)
                return;

            foreach (RecordFolders i in records)
            {
                // A match ends only this level's loop. The callers keep searching, but deger stays
                // true.
                if (parentId == i.RecordId)
                {
                    deger = true;
                    return;
                }
                RecursiveParentControl(DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(i.RecordId), parentId , ref deger);
            }
        }

        /// <summary>
        /// The result is built in the path field. node.Name must parse as an integer, as the names
        /// set by the fill do; otherwise Int32.Parse throws here uncaught.
        /// </summary>
        public string FindFullPath(TreeNode node)
        {     
            path = "";
            if (node == null)
                return "";

            RecursivelyFindFullPath(Int32.Parse(node.Name));
            return path;
        }

        /// <summary>
        /// Prepends each folder's description and climbs through DependId until it reaches 0 or a
        /// missing record. Example: 9 "C" under 5 "B" under 1 "A" under 0 gives "A/B/C/", with a
        /// trailing slash.
        /// </summary>
        private void RecursivelyFindFullPath(int referenceId)
        {
            if (referenceId == 0)
                return ;

            RecordFolders recordFolder = DatabaseDeviceMaster.getInstance().tableFolders.GetRecord(referenceId);

            if (recordFolder != null)
            {
                path = recordFolder.Description + "/" + path;
                RecursivelyFindFullPath(recordFolder.DependId);
            }
            else
                RecursivelyFindFullPath(0);
        }

        /// <summary>
        /// Sets or clears the flag of this one record without touching the others, so several
        /// folders can end up flagged. Errors, including a null node, are logged.
        /// </summary>
        public void SetRecord(TreeNode node , bool booleanId)
        {
            try
            {
                RecordFolders record =  DatabaseDeviceMaster.getInstance().tableFolders.GetRecord(Int32.Parse(node.Name));
                if (record != null)
                {
                    record.Selected = (byte)(booleanId == true ? 1 : 0);
                    DatabaseDeviceMaster.getInstance().tableFolders.UpdateRecord(record);
                }
            }
            catch (Exception exception)
            {
                Logger.getInstance().Error(-1, "UtilityTreeViewFolder", "SetRecord", exception.Message);
            }
        }

        /// <summary>
        /// Clears every record the table reports as selected, then flags id. A missing id leaves
        /// none of them flagged.
        /// </summary>
        public void SetSelectedRecord(int id)
        {
            try
            {
                List<RecordFolders> selectedRecords = DatabaseDeviceMaster.getInstance().tableFolders.GetSelectedFolderRecords();
                if (selectedRecords != null)
                {
                    foreach (RecordFolders i in selectedRecords)
                    {
                        i.Selected = 0;
                        DatabaseDeviceMaster.getInstance().tableFolders.UpdateRecord(i);
                    }
                }
                
                RecordFolders record = DatabaseDeviceMaster.getInstance().tableFolders.GetRecord(id);
                if (record != null)
                {      
                    record.Selected = 1;
                    DatabaseDeviceMaster.getInstance().tableFolders.UpdateRecord(record);
                }
            }
            catch (System.Threading.ThreadAbortException Exception)
            {
                throw Exception;
            }
            catch (Exception exception)
            {
                Logger.getInstance().Error(-1, "UtilityTreeViewFolder", "SetSelectedRecord", exception.Message);
            }
        }
    }
}
