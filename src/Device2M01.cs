/*
 * Refreshes one grid row with live values for a device. The calling thread reads the newest stored
 * current-values record and, if it is fresh, posts a delegate to the grid's UI thread. That
 * delegate folds selected registers to signed values, writes scaled numbers into cells 13 to 25,
 * and then replaces the connection icon in cell 0 from the master database's detail record. The
 * worker thread only touches the database, and all cell writes happen inside the posted delegate.
 * IsExecuted is raised when a run starts, and IsCompleted once posting has been attempted, so
 * another thread can poll both.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    class Device2M01 : IDevice2
    {
        private RecordDeviceDetail0 _rdd0;
        private RecordDeviceDetail2 _rdd2;
        private RecordDeviceDatabaseFile _rddf;
        private DataGridViewRow _row;
        private DeviceCommunicationM01 __deviceCommunication;
        private TableCurrentValuesM01 __tableCurrentValues;
        /// <summary>
        /// Volatile because a run sets these on a worker thread while other threads read them
        /// through the properties.
        /// </summary>
        private volatile bool _isExecuted;
        private volatile bool _isCompleted;
        /// <summary>
        /// 모든 작업에 true로 셋 
        /// <br/>백그라운드작업인 경우 확인 편리하게.
        /// </summary>
        public bool IsExecuted
        {
            get { return _isExecuted; }
            set { _isExecuted = value; }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
            set { _isCompleted = value; }
        }

        public RecordDeviceDetail0 RDD0
        {
            get { return _rdd0; }
        }

        public DataGridViewRow Row
        {
            get { return _row; }
        }

        /// <summary>
        /// Opens the current-values table by the file record's database name. The row may be null,
        /// in which case a run only sets IsExecuted.
        /// </summary>
        public Device2M01(RecordDeviceDetail0 d, RecordDeviceDatabaseFile e, DataGridViewRow i)
        {
            _rdd0 = d;
            _rddf = e;
            _row = i;
            __deviceCommunication = new DeviceCommunicationM01(_rdd0);
            __tableCurrentValues = new TableCurrentValuesM01(e.DatabaseName);
        }

        #region Run, WaitCallbackRun
        public void Run()
        {
            WaitCallbackRun(null);
        }

        /// <summary>
        /// Has the WaitCallback signature so it can be queued on the thread pool; its argument is
        /// not used.
        /// </summary>
        public void WaitCallbackRun(Object c)
        {
            _isExecuted = true;
            if (_row != null)
            {
                // Read on the calling thread before posting, so the UI thread does not wait on the
                // database; null means no fresh record.
                Int32[] cv = ReadCurrentTable();
                // The cells and their bitmaps belong to the UI thread of the list that shows the
                // row, so the values read here are written there; the run counts as completed
                // once they are handed over. A row that is no longer in a list gets nothing.
                try
                {
                    // BeginInvoke returns without waiting for the delegate, so exceptions thrown
                    // inside it are handled by its own catch blocks, not by the outer ones.
                    _row.DataGridView.BeginInvoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            if (cv != null)
                            {
                                for (int i = 0; i < cv.Length; ++i)
                                {
                                    // These indexes are treated as 16-bit two's-complement values
                                    // stored unsigned, so anything above 32767 is folded negative:
                                    // 65535 becomes -1 and 40000 becomes -25536.
                                    if (i == 14 || i == 15 || i == 16 || i == 20 || i == 21 || i == 22 || i == 23 || i == 25 || i == 30 || i == 31)
                                    {
                                        if (cv[i] > 32767)
                                        {
                                            cv[i] = cv[i] - 65536;
                                        }
                                    }
                                }

                                double current_U = cv[1] * 0.1;
                                double current_P_kW = (double)cv[0];
                                // Example: cv[1] = 2200 and cv[0] = 5 give current_U 220.0 and
                                // current_P_W 1100.0, so cv[31] = 10 puts 11 in cell 13.
                                double current_P_W = current_P_kW * current_U;
                                _row.Cells[13].Value = Math.Round(cv[31] * current_P_W * 0.001, 2);
                                _row.Cells[14].Value = Math.Round(cv[30] * current_P_W * 0.001, 2);
                                _row.Cells[15].Value = Math.Round(cv[24] * current_P_W * 0.001, 2);
                                _row.Cells[16].Value = Math.Round(cv[27] * current_P_W * 0.001, 2);

                                // With current_U 220.0, cv[2] = 50 gives 50 × 220 × 0.1 = 1100 in
                                // cell 17.
                                _row.Cells[17].Value = Math.Round(cv[2] * current_U * 0.1, 2);
                                _row.Cells[18].Value = Math.Round(cv[3] * current_U * 0.1, 2);
                                _row.Cells[19].Value = Math.Round(cv[4] * current_U * 0.1, 2);

                                // Scaled by current_P_kW, not current_P_W: cv[0] = 5 and cv[8] =
                                // 400 give 2 in cell 20.
                                _row.Cells[20].Value = Math.Round(cv[8] * current_P_kW * 0.001, 2);
                                _row.Cells[21].Value = Math.Round(cv[9] * current_P_kW * 0.001, 2);
                                _row.Cells[22].Value = Math.Round(cv[10] * current_P_kW * 0.001, 2);

                                // Indexes 20 to 22 were sign-folded above, so a raw 65386 becomes
                                // -150 and shows as -1.5.
                                _row.Cells[23].Value = Math.Round(cv[20] * 0.01, 2);
                                _row.Cells[24].Value = Math.Round(cv[21] * 0.01, 2);
                                _row.Cells[25].Value = Math.Round(cv[22] * 0.01, 2);
                            }
                        }
                        catch (ThreadAbortException ex)
                        {
                            Logger.getInstance().Warning(_rdd0.Id, "실시간지침 갱신 실패", "thread abort", ex.Message);
                        }
                        catch (Exception ex)
                        {
                            Logger.getInstance().Error(_rdd0.Id, "실시간지침 갱신 실패", "thread abort", ex.Message);
                        }
                        finally
                        {
                            // Runs whether or not values were written, so the icon in cell 0 is
                            // refreshed even when cv is null; a failed lookup shows the
                            // unknown-state image instead.
                            try
                            {
                                _rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_rdd0.Id);
                                _row.Cells[0].Value = Utility.GetDeviceConnectionImage(_rdd2);
                            }
                            catch (Exception ex)
                            {
                                Logger.getInstance().Error(_rdd0.Id, "실시간지침 갱신 실패", "장비 접속 상태 보기", ex.Message);
                                _row.Cells[0].Value = Properties.Resources.deviceConnectionUnknown;
                            }
                        }
                    }));
                }
                catch (Exception e)
                {
                    Logger.getInstance().Warning(_rdd0.Id, "Device2M01", "WaitCallbackRun", e.Message);
                }
                finally
                {
                    // Set in finally, so it becomes true even when posting threw.
                    _isCompleted = true;
                }
            }
        }
        #endregion

        #region ReadCurrentTable
        /// <summary>
        /// Returns the newest record's values only when the master maps this device to a positive
        /// host id, this machine's host id is positive, and the record is newer than two minutes.
        /// Otherwise, or after a logged database error, it returns null.
        /// </summary>
        private Int32[] ReadCurrentTable()
        {
            Int32[] values = null;
            Int32 deviceHostId = -1;
            Int32 myHostId = -1;
            try
            {
                deviceHostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(_rdd0.Id);
                myHostId = Utility.GetMyHostId();
                if (deviceHostId > 0 && myHostId > 0)
                {
                    RecordCurrentValuesM01 rcv = __tableCurrentValues.GetLastRecord();
                    if (rcv != null)
                    {
                        // Example: at 12:00:00, a record stamped 11:58:30 is used, while one
                        // stamped exactly 11:58:00 or earlier is not.
                        if (DateTime.Compare(rcv.Time, DateTime.Now.AddMinutes(-2)) > 0)
                        {
                            values = rcv.Values32;
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_rdd0.Id, "실시간지침 갱신 실패", "DB", ex.Message);
            }

            return values;
        }
        #endregion
    }
}
