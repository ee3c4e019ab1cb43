/*
 * Runs a single background loop that reads registered devices in parallel threads, grouped so that
 * devices sharing a connection are started in different groups. Devices enter deviceList through
 * AddDevice or AddRequestDevices. AddRequestDevices also records them in _requestDeviceList, so
 * RemoveDevices can drop just those. Every half second Run rebuilds deviceHash through
 * SetDeviceHash, then starts one thread per device for each group, in batches two seconds apart.
 * Before the next group, ClearThreadList waits and aborts whatever is still running. removeFlag
 * and stopFlag let RemoveDevices and StopAllThreads, called from other threads, pull the loop out
 * of its work.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Norvavan.Tracking
{
    public class DeviceReadThreadController
    {
        #region Constant
        private const int MAX_DEVICE         = 5;
        #endregion


        #region Singleton
        /// <summary>
        /// Created on the first getInstance call; its constructor starts the polling thread
        /// immediately.
        /// </summary>
        private static DeviceReadThreadController _instance = null;
        private static readonly object _lock                = new object();

        private DeviceReadThreadController()
        {
            _requestDeviceList = new List<IDevice2>();
            threadList        = new List<Thread>();
            deviceList        = new List<IDevice2>();
            deviceHash        = new List<List<IDevice2>>();

            mainThread = new Thread(new ThreadStart(this.Run));
            mainThread.Start(); // Start thread
        }

        public static DeviceReadThreadController getInstance()
        {
            // Double-checked locking: the outer test avoids locking once the instance exists. The
            // inner test stops two threads that both passed the outer test from each building an
            // instance.
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                        _instance = new DeviceReadThreadController();
                }
            }
            return _instance;
        } 
        #endregion
        
        private List<IDevice2> deviceList;
        private List<Thread> threadList;
        
        private Thread mainThread;
        /// <summary>
        /// Set by RemoveDevices while it clears threads and devices. Run checks it at each step and
        /// abandons the current pass, which releases the threadList lock.
        /// </summary>
        private bool removeFlag;
        private bool runFlag = false;
        /// <summary>
        /// Set by StopAllThreads; Run ends its loop at the next check and does not restart itself
        /// after an error.
        /// </summary>
        private bool stopFlag = false;
        private bool fatalFlag = false;
        private bool nextFlag = false;

        /// <summary>
        /// Groups rebuilt by SetDeviceHash. Each inner list holds at most one device per shared
        /// connection, and Run processes the groups one after another.
        /// </summary>
        private List<List<IDevice2>> deviceHash;
        /// <summary>
        /// Devices added by AddRequestDevices, kept so that RemoveDevices(false) can take out only
        /// these.
        /// </summary>
        private List<IDevice2> _requestDeviceList;
        
        public  void AddDevice(IDevice2 d)
        {
            if (d != null)
                deviceList.Add(d);
        }

        /// <summary>
        /// True: remove all, False: remove request device
        /// </summary>
        /// <param name="flag"></param>
        public void RemoveDevices(bool flag)
        {
            if (!RunningFunctionController.IsRestrictExecute(RunningFunctionController.DEVICE_CONTROLLER_REMOVE_DEVICE))
                return;

            // Raising the flag first makes Run leave its locked section; ClearThreadList needs the
            // threadList lock that Run holds during a pass.
            removeFlag = true;
            
            ClearThreadList();
            
            lock (deviceList)
            {
                if (flag)
                    deviceList.Clear();
                else
                {
                    // Only devices added by AddRequestDevices are removed; devices added through
                    // AddDevice stay.
                    foreach (IDevice2 d in _requestDeviceList)
                    {
                        if (deviceList.Contains(d))
                            deviceList.Remove(d);
                    }
                }

                // The request list is emptied in both cases.
                _requestDeviceList.Clear();
            }

            removeFlag = false;
            
        }

        public void StopAllThreads()
        {
            RemoveDevices(true);
            stopFlag = true;
            // Abort raises ThreadAbortException in the loop, whose handler ends it without a
            // restart.
            mainThread.Abort();
        }

        #region METHOD
        //---------------------------------------
        // THREAD
        //---------------------------------------
        private void Run()
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.DEVICE_CONTROLLER_RUN))
                return;

            int i, check = 0;


            try
            {
                while (true)
                {
                    // Each pass begins with a half-second pause, and the flag checks follow it, so
                    // a stop or remove takes effect within one pause.
                    Thread.Sleep(500);

                    if (stopFlag)
                    {
                        runFlag = false;
                        break;
                    }
                    
                    
                    if (removeFlag)
                    {
                        runFlag = false;
                        continue;
                    }

                    if (fatalFlag)
                        continue;

                    SetDeviceHash();

                    // The whole pass holds the threadList lock; a continue or break out of this
                    // block releases it.
                    lock (threadList)
                    {
                        if (removeFlag)
                        {
                            runFlag = false;
                            continue;
                        }


                        foreach (List<IDevice2> groupList in deviceHash)
                        {
                            if (removeFlag)
                            {
                                runFlag = false;
                                break;
                            }

                            while (true) 
                            {
                                if (removeFlag)
                                {
                                    runFlag = false;
                                    break;
                                }

                                // Two-second gap between batches. It also follows the last batch,
                                // before the group is detected as finished.
                                Thread.Sleep(2000);

                                // check is the index of the next device to start in this group.
                                // Once it passes the end, it is reset, and the group's threads are
                                // waited on and aborted before the next group.
                                if (check >= groupList.Count)
                                {
                                    check = 0;
                                    this.ClearThreadList();
                                    break;
                                }

                                for (i = check; i < groupList.Count; i++)
                                {
                                    if (removeFlag)
                                    {
                                        runFlag = false;
                                        break;
                                    }

                                    if (groupList[i] != null) // Each device
                                    {
                                        Thread newThread = new Thread(new ThreadStart(groupList[i].Run));
                                        newThread.Start();  // Start thread
                                        threadList.Add(newThread);
                                        // Batch cut: the test runs before check is increased, so
                                        // the first batch starts indexes 0 to 5 and later batches
                                        // start 6 to 10, 11 to 15 and so on. Example with 8
                                        // devices: 0–5 start, two seconds later 6–7 start, and two
                                        // seconds after that the group ends. Null entries advance
                                        // check without this test.
                                        if ((check % MAX_DEVICE) == 0 && check != 0)
                                        {
                                            check++;
                                            break;
                                        }
                                    }

                                    check++;
                                }
                            }

                        }
                    }
                } // Big loop
            }
            catch (ThreadAbortException)
            {
                // Raised by StopAllThreads; the loop ends without restarting.
                runFlag = false;
            }
            catch (Exception)
            {
                runFlag = false;
                // Any other error restarts the loop on a fresh thread unless a stop was requested.
                // check is local, so the new thread starts again from index zero.
                if (!stopFlag)
                {
                    mainThread = new Thread(new ThreadStart(this.Run));
                    mainThread.Start();
                }
            }
        } // Function

        /// <summary>
        /// Rebuilds deviceHash so that devices sharing one connection land in different groups.
        /// Each device not yet placed goes to group 0, and each later device on the same connection
        /// goes to the next group: 1, 2 and so on. Example: if A, B and C use one serial port and D
        /// alone uses a LAN connection, group 0 holds A and D, group 1 holds B and group 2 holds C.
        /// </summary>
        private void SetDeviceHash()
        {
            if (!RunningFunctionController.IsRestrictExecute(RunningFunctionController.DEVICE_CONTROLLER_SET_DEVICE_HASH))
                return;

            int i, j;
            int count = 1; // 0 -> 1 -> 2
            bool isFoundActiveTodo = false;
            bool isFoundTheSame    = false;
            
            lock (deviceList)
            {
                lock (deviceHash)
                {
                    deviceHash.Clear();
                    
                    for (i = 0; i < deviceList.Count; i++)
                    {
                        if (MainController.activeTodoList != null)
                        {
                            isFoundActiveTodo = false;
                            foreach (RecordTodo r in MainController.activeTodoList)
                            {
                                if (r.DeviceId == deviceList[i].RDD0.Id)
                                {
                                    isFoundActiveTodo = true;
                                    break;
                                }
                            }

                            if (isFoundActiveTodo)
                                continue;
                        }
                        
                        
                        isFoundTheSame = false;
                        foreach (List<IDevice2> subList in deviceHash)
                        {
                            if (subList.Contains(deviceList[i]))
                            {
                                isFoundTheSame = true;
                                break;
                            }
                        }

                        if (!isFoundTheSame)
                        {
                            if (deviceHash.Count == 0)
                                deviceHash.Add(new List<IDevice2>());
                            
                            deviceHash[0].Add(deviceList[i]);

                            count = 1;
                            
                            for (j = i + 1; j < deviceList.Count; j++)
                            {
                                // Two devices share a connection when their IpSelection matches
                                // and, judged by device i's COM address, they either have the same
                                // IP address and port (LAN) or the same COM address (serial).
                                if (deviceList[i].RDD0.IpSelection == deviceList[j].RDD0.IpSelection)
                                {
                                    if ((deviceList[i].RDD0.ComAddress == null || deviceList[i].RDD0.ComAddress == "") ) // LAN
                                    {
                                        if (deviceList[i].RDD0.IpAddress == deviceList[j].RDD0.IpAddress && deviceList[i].RDD0.Port == deviceList[j].RDD0.Port)
                                        {
                                            // count equals the group count only when the next
                                            // group does not exist yet, so groups are created on
                                            // demand.
                                            if (deviceHash.Count == count)
                                                deviceHash.Add(new List<IDevice2>());

                                            deviceHash[count].Add(deviceList[j]);
                                            count++;
                                        }

                                    }
                                    else    // Serial
                                    {
                                        if (deviceList[i].RDD0.ComAddress == deviceList[j].RDD0.ComAddress)
                                        {
                                            if (deviceHash.Count == count)
                                                deviceHash.Add(new List<IDevice2>());

                                            deviceHash[count].Add(deviceList[j]);
                                            count++;
                                        }

                                    }
                                }
                            } // for
                        } // if
                    }
                } // hash
            } // device
        } // Function

        /// <summary>
        /// Gives running device threads one five-second grace period, then aborts any still alive
        /// and empties the list. Run calls it while already holding the threadList lock, which the
        /// same thread can take again.
        /// </summary>
        private void ClearThreadList()
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.DEVICE_CONTROLLER_CLEAR))
                return;
            
            lock (threadList)
            {
                bool isThreadRunning = false;
                
                foreach (Thread th in threadList)
                {
                    if (th != null && th.IsAlive)
                    {
                        isThreadRunning = true;
                        break;
                    }
                }

                // The wait happens once for the whole list, not once per thread.
                if (isThreadRunning)
                    Thread.Sleep(5000);
                
                foreach (Thread th in threadList)
                {
                    if (th != null && th.IsAlive)
                    {
                        th.Abort();
                    }
                }

                threadList.Clear();
            }
        }

        /// <param name="whoIsRequest">0 = command center, 1 = region</param>
        /// <param name="myServer">Origin Server</param>
        public  void AddRequestDevices(int whoIsRequest, int myServer, bool forceAll)
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.DEVICE_CONTROLLER_ADD_REQUEST_DEVICE))
                return;

            int myHostId  = Utility.GetMyHostId();  // Host = Local Server

            List<RecordDeviceRequest> deviceList = null;

            // forceAll takes every requested device for this host, ignoring the requester and the
            // instant-values setting.
            if (forceAll)
            {
                deviceList = DatabaseDeviceMaster.getInstance().tableDeviceRequest.GetDevices(myHostId);
            }
            else
            {
                bool readInstantValueFlag = Utility.IsReadInstantValues();

                if (readInstantValueFlag)
                {
                    // With instant-value reading on, a command-center request needs a nonzero
                    // server and selects that server's devices. A region request needs a nonzero
                    // server other than this host. Otherwise deviceList stays null and nothing is
                    // added. Example: a region request whose myServer equals this host's id adds
                    // nothing.
                    if (whoIsRequest == 0) // command center request
                    {
                        if (myServer != 0) // local server requested
                            deviceList = DatabaseDeviceMaster.getInstance().tableDeviceRequest.GetDevices(myHostId, myServer);
                        // local server n/a
                    }
                    else if (whoIsRequest == 1) // Region request
                    {
                        if ((myHostId != myServer) && myServer != 0) // Not my host & request not from commandcenter (this pc request)
                            deviceList = DatabaseDeviceMaster.getInstance().tableDeviceRequest.GetDevices(myHostId);
                        // don't record
                    }
                }
                else
                {
                    // With instant-value reading off, every requested device for this host is
                    // taken.
                    deviceList = DatabaseDeviceMaster.getInstance().tableDeviceRequest.GetDevices(myHostId);
                }
            } // config flag not forced

            if (deviceList != null)
            {
                IDevice2 d;

                foreach (RecordDeviceRequest r in deviceList)
                {
                    // Devices the builder cannot create are skipped.
                    d = Builder.CreateDevice2Object(r.DeviceId, null);
                    if (d != null)
                    {
                        // This adds to the class field and not to the local list of the same name.
                        // The field is changed under the deviceList lock.
                        lock (this.deviceList)
                        {
                            this.deviceList.Add(d);
                            _requestDeviceList.Add(d);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
