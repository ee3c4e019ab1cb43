/*
 * Reads a device's current values on a worker thread and shows the outcome as a connection icon in
 * the first cell of a grid row. Run and WaitCallbackRun follow the same path: a check at the top,
 * then ReadCurrentTable, then an icon update posted to the grid's UI thread. WaitCallbackRun is
 * the thread-pool form and does not use its state argument. IsExecuted and IsCompleted are the
 * state another thread polls. The first is set before the read and the second in finally, so
 * completion is reported even after an error or an abort.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    class Device2M02: IDevice2
    {
        private RecordDeviceDetail0 _rdd0;
        private RecordDeviceDatabaseFile _rddf;
        private DataGridViewRow _row;

        private DeviceCommunicationM02 __deviceCommunication;

        /// <summary>
        /// Volatile because a worker thread writes these flags while another thread reads them
        /// through the properties.
        /// </summary>
        private volatile bool _isExecuted;
        private volatile bool _isCompleted;

        #region // Properties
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
        #endregion

        public Device2M02(RecordDeviceDetail0 rdd0, RecordDeviceDatabaseFile rddf, DataGridViewRow row)
        {
            _rdd0 = rdd0;
            _rddf = rddf;
            _row = row;

            __deviceCommunication = new DeviceCommunicationM02(_rdd0);
        }

        public void Run()       // Current
        {
            // When the check returns false, Run leaves before the try, so neither flag is touched
            // and IsCompleted is not set by this call.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(4588) == false) return;

            _isExecuted = true;
            try
            {
                int[] values = ReadCurrentTable();
                // The cell and its bitmap belong to the UI thread of the list that shows the row.
                // A null values array shows the disconnected icon.
                if (_row != null)
                {
                    // BeginInvoke only queues the update and returns, so IsCompleted can be true
                    // before the icon changes. A row no longer in a grid, or a grid whose handle
                    // is not yet created, makes this throw, and the error is logged below.
                    _row.DataGridView.BeginInvoke(new MethodInvoker(delegate
                    {
                        if (values == null)
                        {
                            _row.Cells[0].Value = Norvavan.Tracking.Properties.Resources.deviceConnectionOff;
                        }
                        else
                        {
                            _row.Cells[0].Value = Norvavan.Tracking.Properties.Resources.deviceConnectionOn;
                        }
                    }));
                }
            }
            catch (ThreadAbortException ex)
            {
                // An abort is logged as a warning; the runtime raises it again after this block,
                // and finally still runs.
                Logger.getInstance().Warning(_rdd0.Id, "DevicesFiltering-Device2M02-Abort", "Abort", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_rdd0.Id, "DevicesFiltering-Device2M02-Abort", "Abort", ex.Message);
            }
            finally
            {
                _isCompleted = true;
            }

        }


        #region BackGroundWorker

        public void WaitCallbackRun(object state)       // Current
        {
            // Unlike Run, this returns at once when the check is true.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(4592)) return;

            _isExecuted = true;
            try
            {
                int[] values = ReadCurrentTable();
                // The cell and its bitmap belong to the UI thread of the list that shows the row.
                if (_row != null)
                {
                    _row.DataGridView.BeginInvoke(new MethodInvoker(delegate
                    {
                        if (values == null)
                        {
                            _row.Cells[0].Value = Norvavan.Tracking.Properties.Resources.deviceConnectionOff;
                        }
                        else
                        {
                            _row.Cells[0].Value = Norvavan.Tracking.Properties.Resources.deviceConnectionOn;
                        }
                    }));
                }
            }
            catch (ThreadAbortException ex)
            {
                Logger.getInstance().Warning(_rdd0.Id, "DevicesFiltering-Device2M02-Abort", "Abort", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_rdd0.Id, "DevicesFiltering-Device2M02-Abort", "Abort", ex.Message);
            }
            finally
            {
                _isCompleted = true;
            }
        }
        #endregion

        private int[] ReadCurrentTable()
        {
            int[] values = null;
            return values;
        }
    }
}
