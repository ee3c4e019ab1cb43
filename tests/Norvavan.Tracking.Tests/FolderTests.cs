/*
 * Tests folder management through the real FormFolderSettings, device counts per folder and per
 * host, and the filling of a device-list row from a polling thread. Dialog handlers are private,
 * so the tests call them by reflection through Dialogs. A timer on the test thread answers the
 * modal forms those handlers open. Deleting a folder moves its subfolder and device up to the
 * root, while deleting the root is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class FolderTests : DeviceTestBase
    {
        [Fact]
        public void FoldersAreAddedRenamedAndDeletedButTheRootStays()
        {
            int id = Add("V18", Start("V18").Port).Info.rdd0.Id;
            using (FormFolderSettings settings = new FormFolderSettings())
            {
                // The settings form is shown before its handlers are called, as it would be for a
                // user.
                settings.Show();
                TreeView tree = Dialogs.Get<TreeView>(settings, "treeViewFolders");
                // Selects the node whose key is the folder's record id as text, searching all
                // levels. It then runs the handler while the given answer handles its dialogs.
                Action<int, string, Func<Form, bool>> use = (folder, handler, answer) =>
                {
                    tree.SelectedNode = tree.Nodes.Find(folder.ToString(), true).Single();
                    Dialogs.Answer(() => Dialogs.Call(settings, handler), answer);
                };
                // Builds an answer that types into the named box and clicks the button. It
                // declines message boxes, so Dialogs.Answer closes them with OK.
                Func<string, string, string, Func<Form, bool>> type = (box, button, text) => form =>
                {
                    if (form.GetType().Name == "MessageBoxForm") return false;
                    Dialogs.Get<TextBox>(form, box).Text = text;
                    Dialogs.Click(form, button);
                    return true;
                };

                use(rootFolder, "btnAddFolder_Click", type("textBoxNewFolder", "btnAdd", "Plant"));
                int plant = master.tableFolders.GetRecords(rootFolder).Single().RecordId;
                use(plant, "btnAddFolder_Click", type("textBoxNewFolder", "btnAdd", "Line"));
                use(plant, "btnUpdateFolder_Click", type("textBoxNewName", "btnEdit", "Plant 2"));
                Assert.Equal("Plant 2", master.tableFolders.GetRecord(plant).Description);
                Assert.Equal("Line", master.tableFolders.GetRecords(plant).Single().Description);

                // The device moved into "Plant 2" as FormDeviceUpdate does it.
                RecordDeviceDetail1 device = master.tableDevicesDetails1.GetRecord(id);
                device.FolderId = plant;
                master.tableDevicesDetails1.UpdateRecord(device);
                // An answer that takes nothing leaves any confirmation message box to be closed
                // with OK.
                use(plant, "btnDeleteFolder_Click", form => false);
                // The subfolder and the device move up to the root.
                Assert.Null(master.tableFolders.GetRecord(plant));
                Assert.Equal("Line", master.tableFolders.GetRecords(rootFolder).Single().Description);
                Assert.Equal(rootFolder, master.tableDevicesDetails1.GetRecord(id).FolderId);

                // The root folder is refused.
                use(rootFolder, "btnDeleteFolder_Click", form => false);
                Assert.Equal(rootFolder, master.tableFolders.GetRecords(0).Single().RecordId);
                Assert.Equal("Line", master.tableFolders.GetRecords(rootFolder).Single().Description);
            }
        }

        [Fact]
        public void DeviceListsOfAFolderAndOfAHostCountTheirDevices()
        {
            Add("V18", Start("V18").Port);
            Add("EA", Start("EA").Port);
            int host = master.tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId;

            // The first argument picks the kind of list: 0 for a folder and 1 for a host. Both
            // devices sit in the root folder on this host, so each count is 2.
            Assert.Equal(2, Utility.GetDeviceCount(0, rootFolder));
            Assert.Equal(2, Utility.GetDeviceCount(1, host));
        }

        [Theory]
        [InlineData("V18")]
        [InlineData("V12")]
        [InlineData("EA")]
        public void DeviceRowReadOnAThreadOfItsOwnIsFilledOnTheThreadOfItsList(string type)
        {
            int id = Add(type, Start(type).Port).Info.rdd0.Id;
            // The poll first stores a measurement for the row to show.
            Poll(id);
            bool check = Control.CheckForIllegalCrossThreadCalls;
            using (Form form = new Form())
            {
                // The grid has 26 columns so that cells 0 and 17 exist.
                DataGridView grid = new DataGridView { ColumnCount = 26 };
                form.Controls.Add(grid);
                form.Show();
                DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                IDevice2 device = Builder.CreateDevice2Object(id, row);
                Exception error = null;
                // As DeviceReadThreadController runs each device of a list: on a thread of its own.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    System.Threading.Thread thread = new System.Threading.Thread(() => { try { device.Run(); } catch (Exception e) { error = e; } });
                    thread.Start();
                    thread.Join();
                    // Pumps messages for up to 5 s, so updates posted back to the grid's thread
                    // are run. The loop stops as soon as cell 0 has a value.
                    for (DateTime end = DateTime.Now.AddSeconds(5); row.Cells[0].Value == null && DateTime.Now < end; )
                        Application.DoEvents();
                }
                finally
                {
                    // The flag is process-wide, so it is restored even when the run fails.
                    Control.CheckForIllegalCrossThreadCalls = check;
                }
                Assert.Null(error);
                Assert.True(device.IsCompleted);
                Assert.NotNull(row.Cells[0].Value);
                Assert.NotNull(row.Cells[17].Value);
            }
        }
    }

    /// <summary>
    /// Answers the modal dialogs a job opens, as a user would: while the job runs, a timer on the
    /// test thread hands the newest modal dialog to answer until answer takes it; message boxes
    /// that answer leaves get OK.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// A form whose answer returns false and that is not a message box is offered again on the
        /// next tick. The timer ticks while the job's modal dialog runs its own message loop.
        /// </summary>
        public static void Answer(Action job, Func<Form, bool> answer)
        {
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The last open visible modal form is taken, so a message box opened over a dialog
                // is answered before the dialog.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null || answered.Contains(form))
                    return;
                if (answer(form))
                    answered.Add(form);
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    answered.Add(form);
                    form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            // Disposing the timer in finally stops it even when the job throws.
            try { job(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Clicks the button after the current timer tick, as the user's click would come.
        /// </summary>
        public static void Click(Form form, string button)
        {
            Button b = Get<Button>(form, button);
            form.BeginInvoke(new MethodInvoker(b.PerformClick));
        }

        public static T Get<T>(object target, string field)
        {
            // GetField returns null for an unknown name, so a wrong field name ends in a
            // NullReferenceException here.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Call(object target, string handler)
        {
            // Handlers take (object, EventArgs), so a null sender and EventArgs.Empty are passed.
            target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
        }
    }
}
