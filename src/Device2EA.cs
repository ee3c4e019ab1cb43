/*
 * Refreshes one grid row from the latest current-values record of a device, reading on the calling
 * thread and writing cells on the grid's UI thread. The constructor sets up a communication object
 * and a current-values table for the device's database, and Run or WaitCallbackRun then does one
 * pass. ReadCurrentTable returns the raw values only when both host ids are positive and the last
 * record is under two minutes old; otherwise it returns null. The volatile IsExecuted and
 * IsCompleted flags let another thread see that a pass started and that its hand-off to the UI
 * ended.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class Device2EA : IDevice2
    {
        RecordDeviceDetail0 _rdd0;
        RecordDeviceDetail2 _rdd2;
        RecordDeviceDatabaseFile _rddf;
        DataGridViewRow _row;
        public RecordDeviceDetail0 RDD0
        {
            get { return _rdd0; }
        }
        public DataGridViewRow Row
        {
            get { return _row; }
        }
        
        DeviceCommunicationEA __deviceCommunication;
        TableCurrentValuesEA __tableCurrentValues;
        /// <summary>
        /// Volatile so that a thread other than the worker sees the flag change without a lock.
        /// </summary>
        volatile Boolean _isExecuted;
        public Boolean IsExecuted
        {
            get { return _isExecuted; }
            set { _isExecuted = value; }
        }
        volatile Boolean _isCompleted;
        public Boolean IsCompleted
        {
            get { return _isCompleted; }
            set { _isCompleted = value; }
        }
        public Device2EA(RecordDeviceDetail0 rdd0, RecordDeviceDatabaseFile rddf, DataGridViewRow row)
        {
            _rdd0 = rdd0;
            _rddf = rddf;
            _row = row;
            __deviceCommunication = new DeviceCommunicationEA(_rdd0);
            __tableCurrentValues = new TableCurrentValuesEA(rddf.DatabaseName);
        }
        public void Run()
        {
            WaitCallbackRun(null);
        }
        /// <summary>
        /// The work of Run, with the signature a thread-pool callback needs; the argument is
        /// ignored.
        /// </summary>
        public void WaitCallbackRun(Object o)
        {
          

            // Set before any work, so a watcher can tell a started pass from one not yet run. With
            // a null row nothing else happens, and IsCompleted keeps its old value.
            _isExecuted = true;
            if (_row != null)
            {
                Int32[] values = ReadCurrentTable();
                // The cells and their bitmaps belong to the UI thread of the list that shows the
                // row, so the values read here are written there; the run counts as completed
                // once they are handed over. A row that is no longer in a list gets nothing.
                try
                {
                    _row.DataGridView.BeginInvoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            // A null values array, from a stale or unreadable record, leaves the
                            // measurement cells unchanged. An array with fewer than 31 entries
                            // throws at the cell writes, and the catch below logs it.
                            if (values != null)
                            {
                                for (Int32 i = 0; i < values.Length; i++)
                                {
                                    // These indexes hold signed 16-bit readings stored as unsigned
                                    // words; the other indexes stay as read. For example, 65535
                                    // becomes -1 and 32768 becomes -32768.
                                    if ((i >= 9 && i <= 14) || (i >= 18 && i <= 25) || (i == 29) || (i == 32))
                                    {
                                        if (values[i] > 32767)//eksi değer
                                        {
                                            values[i] = values[i] - 65536;
                                        }
                                    }
                                }

                                // values[0] is scaled by 0.1 before use, so a stored 50 gives a CT
                                // of 5.0. The power cells use CT times PT.
                                Double CT = values[0] * 0.1;
                                Double PT = values[1];
                                Double multiplyCTandPT = PT * CT;

                                // Each power cell is the raw value times CT*PT, divided by 1000
                                // and rounded to two decimals. With a CT of 5.0, a PT of 100 and
                                // values[28] of 200, cell 13 shows 200*500*0.001 = 100.
                                _row.Cells[13].Value = Math.Round(values[28] * multiplyCTandPT * 0.001, 2);
                                _row.Cells[14].Value = Math.Round(values[27] * multiplyCTandPT * 0.001, 2);
                                _row.Cells[15].Value = Math.Round(values[26] * multiplyCTandPT * 0.001, 2);
                                _row.Cells[16].Value = Math.Round(values[30] * multiplyCTandPT * 0.001, 2);

                                // Cells 17 to 19 scale by CT/10, cells 20 to 22 by PT/1000, and
                                // cells 23 to 25 by 1/1000 alone.
                                _row.Cells[17].Value = Math.Round(values[3] * CT * 0.1, 2);
                                _row.Cells[18].Value = Math.Round(values[4] * CT * 0.1, 2);
                                _row.Cells[19].Value = Math.Round(values[5] * CT * 0.1, 2);
                                _row.Cells[20].Value = Math.Round(values[6] * PT * 0.001, 2);
                                _row.Cells[21].Value = Math.Round(values[7] * PT * 0.001, 2);
                                _row.Cells[22].Value = Math.Round(values[8] * PT * 0.001, 2);

                                _row.Cells[23].Value = Math.Round(values[18] * 0.001, 2);
                                _row.Cells[24].Value = Math.Round(values[19] * 0.001, 2);
                                _row.Cells[25].Value = Math.Round(values[20] * 0.001, 2);
                            }
                        }
                        catch (System.Threading.ThreadAbortException ee)
                        {
                            Logger.getInstance().Warning(_rdd0.Id, "DeviceEA", "Run", ee.Message);
                        }
                        catch (Exception ex)
                        {
                            Logger.getInstance().Error(_rdd0.Id, "DeviceEA", "Run", ex.Message);
                        }
                        finally
                        {
                            try
                            {
                                // Runs whether or not the cell writes succeeded, so the connection
                                // icon in cell 0 is refreshed from the latest detail record on
                                // each pass. Any failure here shows the unknown-connection image
                                // instead.
                                _rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_rdd0.Id);
                                _row.Cells[0].Value = Utility.GetDeviceConnectionImage(_rdd2);
                            }
                            catch (Exception ex)
                            {
                                Logger.getInstance().Error(_rdd0.Id, "DeviceEA", "Run.Finally", ex.Message);
                                _row.Cells[0].Value = Norvavan.Tracking.Properties.Resources.deviceConnectionUnknown;
                            }
                        }
                    }));
                }
                catch (Exception e)
                {
                    Logger.getInstance().Warning(_rdd0.Id, "Device2EA", "WaitCallbackRun", e.Message);
                }
                finally
                {
                    // Set even when BeginInvoke threw, so a waiter never blocks on a failed
                    // hand-off. It does not mean the UI delegate has already run.
                    _isCompleted = true;
                }
            }
        }
        private Int32[] ReadCurrentTable()
        {
            Int32[] tableValues = null;
            Int32 device1HostId = -1;
            Int32 myHostId = -1;
            try
            {
                device1HostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(_rdd0.Id);
                myHostId = Utility.GetMyHostId();
                // A host id of zero or less on either side means no read. The two ids are not
                // compared with each other here.
                if (device1HostId > 0 && myHostId > 0)
                {
                    RecordCurrentValuesEA r = __tableCurrentValues.GetLastRecord();
                    if (r != null)
                    {
                        // Only a record newer than two minutes before now is used. An older record
                        // yields null, so stale values are not shown.
                        if (DateTime.Compare(r.Time, DateTime.Now.AddMinutes(-2)) > 0)
                        {
                            tableValues = r.Values32;
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_rdd0.Id, "DeviceEA", "ReadCurrentTable", ex.Message);
            }
            return tableValues;
        }
    }
}
