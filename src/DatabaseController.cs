/*
 * Backs up, restores and deletes the master database together with the per-device databases it
 * lists, and deletes the settings file. Each device is found through the master's database-file
 * table and its details record, whose device type picks the database class. Backup and Restore
 * handle the master before the device databases, while DeleteDatabases drops it after them.
 */
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace Norvavan.Tracking
{
    public class DatabaseController
    {
        public DatabaseController()
        {
            
        }


        #region METHOD

        /// <summary>
        /// Backup database to backup folder
        /// </summary>
        public bool Backup(string basePath)
        {
            bool check = true;

            // Backup target; it ends with a separator so the device classes can append a database
            // name directly as the file name.
            string path = basePath + "\\" + Utility.BACKUP_FOLDER + "\\";

            try
            {
                // Deleting and recreating the folder removes files of an earlier backup. If this
                // fails, check is false, no backup is attempted and the method returns false.
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                Directory.CreateDirectory(path);
            }
            catch
            {
                check = false;
            }


            // When the master database does not exist, nothing is backed up and the result only
            // reflects whether the folder could be prepared.
            if (DatabaseDeviceMaster.getInstance().Exist())
            {
                if (check)
                {
                    
                    check = DatabaseDeviceMaster.getInstance().Backup(path);

                    if (check)
                    {
                        List<RecordDeviceDatabaseFile> devices = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetAllRecords();
                        RecordDeviceDetail0 r = null;
                        IDatabaseDevice db = null;

                        foreach (RecordDeviceDatabaseFile d in devices)
                        {
                            r = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(d.DeviceId);
                            db = null;

                            // The type code selects the database class; a code not listed here
                            // leaves db null, and that device is skipped without affecting the
                            // result.
                            if (r.DeviceType == 88111)
                                db = new DatabaseDeviceV18(d);
                            else if (r.DeviceType == 88100)
                                db = new DatabaseDeviceV12(d);
                            else if (r.DeviceType == 88503)
                                db = new DatabaseDeviceEA(d);
                            else if (r.DeviceType == 88498)
                                db = new DatabaseDeviceM01(d);
                            
                            if (db != null)
                            {
                                // Databases that do not exist are skipped. The first failed backup
                                // stops the loop and makes the method return false, leaving the
                                // earlier files in the folder.
                                if (db.Exist())
                                {
                                    check = db.Backup(path);
                                    if (!check)
                                        break;
                                }
                            }
                        }
                    }  
                }

            }
            return check;
        }

        /// <summary>
        /// Restore database from backup folder
        /// </summary>
        public bool Restore(string basePath)
        {
            bool check = true;
            string path = basePath + "\\" + Utility.BACKUP_FOLDER + "\\";

            // The master is restored first, so the device list below is read from the restored
            // master and matches the backup set.
            check = DatabaseDeviceMaster.getInstance().Restore(path);
            
            if (check)
            {
                List<RecordDeviceDatabaseFile> devices = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetAllRecords();
                RecordDeviceDetail0 r  = null;
                IDatabaseDevice db = null;

                foreach (RecordDeviceDatabaseFile d in devices)
                {
                    r = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(d.DeviceId);
                    db = null;
                            
                    if (r.DeviceType == 88111)
                        db = new DatabaseDeviceV18(d);
                    else if (r.DeviceType == 88100)
                        db = new DatabaseDeviceV12(d);
                    else if (r.DeviceType == 88503)
                        db = new DatabaseDeviceEA(d);
                    else if (r.DeviceType == 88498)
                        db = new DatabaseDeviceM01(d);

                    // There is no existence check here, because the device Restore replaces or
                    // creates the database; the first failure stops the loop.
                    if (db != null)
                    {
                        check = db.Restore(path);
                        if (!check)
                            break;
                    }
                }
            }            
            
            return check;
        }

        public void DeleteDatabases()
        {
            if (DatabaseDeviceMaster.getInstance().Exist())
            {
                List<RecordDeviceDatabaseFile> rddfs = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetAllRecords();
                RecordDeviceDetail0 r = null;
                IDatabaseDevice db = null;

                foreach (RecordDeviceDatabaseFile rddf in rddfs)
                {
                    r = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(rddf.DeviceId);

                    // Unlike Backup and Restore, the database class here is chosen by Builder
                    // rather than by the inline type codes.
                    db = Builder.CreateDatabaseDeviceObject(r, rddf);

                    if (db != null && db.Exist())
                    {
                        Thread.Sleep(500);
                        db.Delete();
                    }
                }

                // The master is dropped last because its tables are what list the device
                // databases.
                DatabaseDeviceMaster.getInstance().Delete();
            }
        }
        
        /// <summary>
        /// Return to factory database setting
        /// </summary>
        public void ReturnFirstRun()
        {
            SettingFile.Delete();
        }
        #endregion
    }
}
