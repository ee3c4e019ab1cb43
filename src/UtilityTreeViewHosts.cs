/*
 * Fills a WinForms TreeView with one root node and a child node per host read from the master
 * device database. The constructor gives the tree an image list with a single computer icon, which
 * every node uses as image index 0.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Norvavan.Tracking
{
    public class UtilityTreeViewHosts
    {
        private TreeView treeViewHosts;

        public UtilityTreeViewHosts(TreeView tv)
        {
            this.treeViewHosts = tv;
            ImageList imageList = new ImageList();
            imageList.Images.Add(Norvavan.Tracking.Properties.Resources.computer);
            tv.ImageList = imageList;
        }

        public void FillTreeViewHosts()
        {
            // When flag_1000 is unset the tree is left as it is.
            if (InternalSwitch.flag_1000)
            {
                lock (treeViewHosts)
                {
                    try
                    {
                        // Clearing first makes each call rebuild the tree instead of adding
                        // duplicate nodes.
                        treeViewHosts.Nodes.Clear();
                        TreeNode nHostRoot = new TreeNode();
                        // The root is named 0 and each host node by its record id, so a selected
                        // node's Name gives the host id, or 0 for the all-hosts root.
                        nHostRoot.Name = "0";
                        nHostRoot.Text = Language.getInstance().GetString("[[[ALL_HOSTS]]]");
                        nHostRoot.ImageIndex = 0;
                        nHostRoot.SelectedImageIndex = 0;
                        nHostRoot.ForeColor = System.Drawing.Color.Black;

                        treeViewHosts.Nodes.Add(nHostRoot);
                        treeViewHosts.SelectedNode = nHostRoot;

                        List<RecordHost> hostList = DatabaseDeviceMaster.getInstance().tableHost.GetAllRecords();

                        // fill tree records
                        foreach (RecordHost host in hostList)
                        {
                            TreeNode nHost = new TreeNode();
                            nHost.Name = host.RecordId.ToString();
                            nHost.Text = host.MachineName;
                            nHost.ImageIndex = 0;
                            nHost.SelectedImageIndex = 0;
                            nHost.ForeColor = System.Drawing.Color.Black;
                            nHostRoot.Nodes.Add(nHost);
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the error is logged and the tree keeps whatever nodes were
                        // added so far.
                        Logger.getInstance().Error(-1, "nablabla", "error-cabpDir", ex.Message);
                    }
                }
            }
        }
    }
}
