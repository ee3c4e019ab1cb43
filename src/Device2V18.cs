/*
 * Refreshes one grid row with the latest current-values record of a device. Run, or
 * WaitCallbackRun when queued as a thread-pool callback, reads the record on the calling thread.
 * It then queues the conversion, scaling and cell writes onto the grid's UI thread, followed by a
 * refresh of the connection icon from the master device-details table. Two volatile flags let
 * other threads poll progress: IsExecuted is set when the work starts, and IsCompleted once the UI
 * work has been queued. Values are read only when both the device and this application resolve to
 * a positive host id.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking  
{
    public class Device2V18 : IDevice2
    {
        private RecordDeviceDetail0 _rdd0;        
        private RecordDeviceDetail2 _rdd2;
        private RecordDeviceDatabaseFile _rddf;
        private DataGridViewRow _row;

        private DeviceCommunicationV18 __deviceCommunication;
        private TableCurrentValuesV18 __tableCurrentValues;

                
        /// <summary>
        /// Volatile so that a polling thread sees changes made by the worker without extra locking.
        /// </summary>
        private volatile bool _isExecuted;
        private volatile bool _isCompleted;
        public  bool IsExecuted  { get { return _isExecuted;  } set { _isExecuted = value; } }
        public  bool IsCompleted { get { return _isCompleted; } set { _isCompleted = value; } }

        public RecordDeviceDetail0 RDD0 { get { return _rdd0; } }
        public DataGridViewRow Row { get { return _row; } }

        public Device2V18(RecordDeviceDetail0 d, RecordDeviceDatabaseFile e, DataGridViewRow i)
        {
            _rdd0 = d; _rddf = e; _row = i;
            
            __deviceCommunication = new DeviceCommunicationV18(_rdd0);
            __tableCurrentValues = new TableCurrentValuesV18(e.DatabaseName);
        }
        public void Run()
        {
            WaitCallbackRun(null);
        }
        public void WaitCallbackRun(object state)
        {
            // IsExecuted is set even when there is no row, but IsCompleted is set only inside the
            // row branch, so with a null row it stays false.
            _isExecuted = true;
            if (_row != null)
            {
                // The read happens before BeginInvoke so the database access stays off the UI
                // thread; null means nothing was read.
                int[] values = ReadCurrentTable();
                // The cells and their bitmaps belong to the UI thread of the list that shows the
                // row, so the values read here are written there; the run counts as completed
                // once they are handed over. A row that is no longer in a list gets nothing.
                try
                {
                    _row.DataGridView.BeginInvoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            if (values != null)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    // Converts these entries from unsigned 16-bit to signed
                                    // values, for example 65535 to -1 and 40000 to -25536. Any
                                    // other index is left as read.
                                    if ((i >= 11 && i <= 13) || (i >= 17 && i <= 24) || i == 28 || i == 31)
                                    {
                                        if (values[i] > 32767) values[i] = values[i] - 65536;
                                    }
                                }
                                // Entry 0 scales several cells. For instance, 1500 * 20 * 0.001
                                // gives 30, rounded to two decimals.
                                _row.Cells[13].Value = Math.Round(values[27] * values[0] * 0.001, 2);
                                _row.Cells[14].Value = Math.Round(values[26] * values[0] * 0.001, 2);
                                _row.Cells[15].Value = Math.Round(values[25] * values[0] * 0.001, 2);
                                _row.Cells[16].Value = Math.Round(values[29] * values[0] * 0.001, 2);
                                // Tenths: 2305 becomes 230.5.
                                _row.Cells[17].Value = Math.Round(values[2] * 0.1, 2);
                                _row.Cells[18].Value = Math.Round(values[3] * 0.1, 2);
                                _row.Cells[19].Value = Math.Round(values[4] * 0.1, 2);
                                _row.Cells[20].Value = Math.Round(values[5] * values[0] * 0.001, 2);
                                _row.Cells[21].Value = Math.Round(values[6] * values[0] * 0.001, 2);
                                _row.Cells[22].Value = Math.Round(values[7] * values[0] * 0.001, 2);
                                // Thousandths, applied after the sign conversion: 65036 becomes
                                // -500, which becomes -0.5.
                                _row.Cells[23].Value = Math.Round(values[17] * 0.001, 2);
                                _row.Cells[24].Value = Math.Round(values[18] * 0.001, 2);
                                _row.Cells[25].Value = Math.Round(values[19] * 0.001, 2);
                            }
                        }
                        catch (System.Threading.ThreadAbortException e)
                        {
                            Logger.getInstance().Warning(_rdd0.Id, "Device2V18", "Run", e.Message);
                        }
                        catch (Exception e)
                        {
                            Logger.getInstance().Error(_rdd0.Id, "Device2V18", "Run", e.Message);
                        }
                        finally
                        {
                            // The icon is refreshed on every pass, including when no values were
                            // read or the cell writes failed. If that lookup fails, the
                            // unknown-connection image is shown.
                            try
                            {
                                _rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_rdd0.Id);
                                _row.Cells[0].Value = Utility.GetDeviceConnectionImage(_rdd2);
                            }
                            catch (Exception e)
                            {
                                Logger.getInstance().Error(_rdd0.Id, "Device2V18", "Run", e.Message);
                                _row.Cells[0].Value = Norvavan.Tracking.Properties.Resources.deviceConnectionUnknown;
                            }
                        }
                    }));
                }
                catch (Exception e)
                {
                    Logger.getInstance().Warning(_rdd0.Id, "Device2V18", "WaitCallbackRun", e.Message);
                }
                finally
                {
                    // Set as soon as the work is queued, so completion does not mean the UI thread
                    // has finished writing the cells.
                    _isCompleted = true;
                }
            }          
        }     
        /// <summary>
        /// Returns null when either host id is not positive, when no record exists, or when the
        /// read fails. The failure is logged.
        /// </summary>
        private int[] ReadCurrentTable()
        {
            int[] values = null;
            int host_id_of_device = -1;
            int host_id_of_application = -1;
            try
            {
                host_id_of_device = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(_rdd0.Id);
                host_id_of_application = Utility.GetMyHostId();
                                              
                if (host_id_of_device > 0 && host_id_of_application > 0)
                {                    
                    RecordCurrentValuesV18 rrc = __tableCurrentValues.GetLastRecord();
                    if (rrc != null) values = rrc.Values32;
                }                
            }
            catch (System.Threading.ThreadAbortException)
            {
                // A thread abort is passed on unlogged instead of being recorded as an error.
                throw;
            }
            catch (Exception e)
            {                
                Logger.getInstance().Error(_rdd0.Id, "Device2V18", "ReadCurrentTable", e.Message);
            }
            return values;
        }                      
    }
}
