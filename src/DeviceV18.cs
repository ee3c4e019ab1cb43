using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Reads one analyser, writes its per-device database and updates its master-database details.
    /// Run(object) is the queued-job entry point and Run() is the process-driven one; both first
    /// pass Control() before reading.
    /// </summary>
    public class DeviceV18 : IDevice
    {
        #region Fields
        // ------------------------------------------------------------------------------
        // Cihaz V18
        // ------------------------------------------------------------------------------

        // Cihaza dair temel bilgileri bünyesinde barýndýran deðiþken
        private DeviceInfo _info;
        // Cihazý okuya ve okunan verileri deðerlendirerek Norvavan.Database' e yazan sýnýf
        private DeviceDataV18 _dataV18;
        // Cihaz ile haberleþmeyi saðlar
        private DeviceCommunicationV18 _dcV18;
        // Master Veritabaný eriþimi
        private DatabaseDeviceMaster _dbDeviceMaster;
        // Cihaz Veritabaný eriþimi
        private DatabaseDeviceV18 _dbDeviceV18;
        private int deviceeId;
        // Cihaz tipine göre çizilen cihaz resmi için dosyanýn konulduðu yol bilgisi
        private string _imageFile;
        // Hangi cihaz için kaç kere IDevice interface' inin Run metodunun çalýþtýðýnýn bilgisini tutan dictionary
        private static Dictionary<int, int> queryCounter = new Dictionary<int, int>();
        // run metodunun uygulandýðý sorguyu iþaretler
        private bool _isExecuted;
        // run metodunun icra edildiðini iþaretler
        private bool _isCompleted;
        #endregion

        #region Properties
        /// <summary>
        /// Cihaza dair temel bilgileri verir
        /// </summary>
        public DeviceInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// Cihaz okuyan ve okunanlarý Norvavan.Database e yazan sýnýfý elde eder
        /// </summary>
        public DeviceDataV18 Data
        {
            get { return _dataV18; }
            set { _dataV18 = value; }
        }

        /// <summary>
        /// Master Veritabaný eriþimini saðlar
        /// </summary>
        public DatabaseDeviceMaster DbDeviceMaster
        {
            get { return _dbDeviceMaster; }
            set { _dbDeviceMaster = value; }
        }

        /// <summary>
        /// Cihaz Veritabaný eriþimini saðlar.
        /// </summary>
        public IDatabaseDevice DbDevice
        {
            get { return _dbDeviceV18; }
        }

        /// <summary>
        /// Cihazýn tipine göre çizilen cihaz resmi için dosyanýn konulduðu yolu verir
        /// </summary>
        public string ImageFile
        {
            get { return _imageFile; }
        }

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

        #endregion

        /// <summary>
        /// The per-device database and communication fields are not set here, so they must be
        /// assigned before either Run is called.
        /// </summary>
        public DeviceV18(DeviceInfo d)
        {
            // Cihaz tipine göre cihaz resmi ve .res uzantýlý dosyanýn konulduðu yol bilgisi
            _imageFile = "image/chart/AnalystR.res";

            // Master Veritabaný eriþimini saðlar. Singleton DAO den geldi.
            _dbDeviceMaster = DatabaseDeviceMaster.getInstance();

            // Cihazýn temel bilgilerini deðiþkene atar
            _info = d;

            // Cihaz V18 tipi
            _dataV18 = new DeviceDataV18();
        }

        /// <summary>
        /// Loads the device's records from the master database and sets up its communication and
        /// its database for the current year.
        /// </summary>
        public DeviceV18(int deviceId) : this(new DeviceInfo(deviceId))
        {
            _dcV18 = new DeviceCommunicationV18(_info.rdd0);
            _dbDeviceV18 = new DatabaseDeviceV18(_info.rddf);
        }

        /// <summary>
        /// Cihaz V18 deðiþkenindeki ID bilgisini girilen deðere eþitler
        /// </summary>
        /// <param name="d"></param>
        public void SetDeviceId(int d)
        {
            // Every detail record is given the same device id. rdd3 is optional and is written
            // only when present, while the other records must be non-null.
            Info.rdd0.Id = Info.rdd1.DeviceId = Info.rdd2.DeviceId = Info.rddf.DeviceId = d;
            if (Info.rdd3 != null)
            {
                Info.rdd3.DeviceId = d;
            }
        }

        /// <summary>
        /// Planlanan cihazý okuya ve Norvavan.Database e yazan metot.
        /// Bu metot Thread üzerinden çalýþmaktadýr.
        /// </summary>
        /// <param name="d"></param>
        public void Run(object d)
        {
            try
            {
                System.DateTime dt = System.DateTime.Now;
                // The timestamp is pulled back into the first half of the minute. For example,
                // 10:05:42 becomes 10:05:12, while 10:05:20 is left unchanged.
                if (dt.Second > 30)
                {
                    dt = dt.AddSeconds(-30);
                }
        		// 15 sn boyunca kendisi gibi okuyanlar var mý diye bakar. 15 sn sonra da
        		// onun gibi okuyanlar hala devam ediyorsa sessizce onlarý devre dýþý
                // býrakýr.
                int count = 0;
                // These are the ids of every device reached through the same connection (IP
                // selection, COM address, IP and port). Only one of them may be read at a time.
                List<int> ids = DatabaseDeviceMaster.getInstance().tableDevicesDetails0
                    .GetDeviceIds(_info.rdd0.IpSelection, _info.rdd0.ComAddress, _info.rdd0.IpAddress, _info.rdd0.Port);
                if (ids != null)
                {
                    // The loop waits up to 15 one-second sleeps for another reader on the same
                    // link to finish, then drops this device's own read mark and goes ahead
                    // anyway.
                    while (DeviceReadController.getInstance().Contains(ids))
                    {
                        if (count == 15)
                        {
                            DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                        
                        count++;
                        
                    }
                }
                // cihazýn okunduðunu iþaretleme
                DeviceReadController.getInstance().AddDevice(_info.rdd0.Id);

                // Principal Parameters, Measurements, Energies, Harmonics2, Harmonics1 V18 den 
                // okunmaktadýr.
                bool isRead = false;
                // Reading goes ahead only when the header matched and the device id is in place.
                // Otherwise isRead stays false and only the master update below runs.
                if (Control())
                {
                    // Cihazý Kontrol eder ve reset sayýsýný okuma durumu kontrolünü, ve reset sayýsýný okumaya hazýrlar
                    try
                    {
                        _dataV18.Parameters = new RecordParametersV18(dt, _dcV18.ReadParameters());
                        _dataV18.Measurements = new RecordMeasurementsV18(dt, _dcV18.ReadMeasurements());
                        // Energies depend on Parameters and Measurements, so this read must come
                        // after those two.
                        _dataV18.Energies = new RecordEnergiesV18(dt, _dcV18.ReadEnergies(), _dataV18.Parameters.Values32[3], 
                            _dataV18.Parameters.Values32[4], _dataV18.Measurements.Values32[19]);
                        _dataV18.Harmonics2 = new RecordHarmonics2V18(dt, _dcV18.ReadHarmonics2());
                        _dataV18.Harmonics1 = new RecordHarmonics1V18(dt, _dcV18.ReadHarmonics1());
                        _dataV18.Steps1 = new RecordSteps1V18(dt, _dcV18.ReadSteps1());
                        _dataV18.Steps2 = new RecordSteps2V18(dt, _dcV18.ReadSteps2());
                        _dataV18.Steps3 = new RecordSteps3(dt, _dcV18.ReadSteps3());
                        _dataV18.AlarmCounters = new RecordAlarmCounters(dt, _dcV18.ReadAlarmCounters());


                        isRead = true;
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        // A rethrow is used so that an abort never gets logged as a read error.
                        // Note that "throw ex" resets the stack trace.
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        isRead = false;
                        Logger.getInstance().Error(_info.rdd0.Id, "Error", "Device Reading Exception", ex.Message);
                    }
                }

                #region Database
                // Database ler yazýlýyor
                try
                {
                    if (isRead)
                    {

                        // Measurements are written on every successful read. The later tables are
                        // written only when their values have changed or when CheckTime allows it.
                        _dbDeviceV18.tableMeasuremnets.AddRecord(_dataV18.Measurements);

                        // Enerji kayýtlarý
                        // Sadece deðiþmiþlerse kaydedilir ve o zaman bool true döner
                        // Energies recordsu set ediliyor. Set etmek için daha önceki
                        // enerjilerle karþýlaþtýrýyor.
                        bool isChangeEnergies = _dataV18.Energies.SetEnergies((TableEnergiesV18)_dbDeviceV18.tableEnergies, 
                            _dbDeviceV18.tableLastEnergies);
                        if (isChangeEnergies)
                        {
                            ((TableEnergiesV18)_dbDeviceV18.tableEnergies).AddRecord(_dataV18.Energies);
                        }

                        // Parametre kayýtlarý
                        // Sadece deðiþmiþlerse kaydedilir
                        if (_dataV18.Parameters.Compare(_dbDeviceV18.tableParameters.GetLastRecord()))
                        {
                            // This path sets only the two percentages. It does not stamp
                            // CurrentProcessDate the way WriteDB does.
                            _dbDeviceV18.tableParameters.AddRecord(_dataV18.Parameters);

                            // Pasif endüktif ve pasif kapasitif bilgilerini girmek için
                            // Tarifelerin bulunduðu yýla ulaþýlýr. O yýla ait tarifelere 
                            // ulaþýlýr. En son tarife alýnýr. En son tarifenin bilgileri
                            // okunan cihazdan gelen bilgiler eþit olur.
                            RecordDeviceDatabaseFile recordDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles
                                .GetRecord(_info.rdd0.Id, DateTime.Now.Year);
                            // The penalty record is taken from the database file registered for
                            // the current year. A missing registration makes recordDatabaseFile
                            // null and throws, which skips every write after this point.
                            TablePenaltyControlV18 tablePenaltyControl = new TablePenaltyControlV18((string)recordDatabaseFile.DatabaseName);
                            RecordPenaltyControlV18 recordPenaltyControl = tablePenaltyControl.GetLastRecord();
                            recordPenaltyControl.InductivePercentage = _dataV18.Parameters.Values32[3];
                            recordPenaltyControl.CapacitivePercentage = _dataV18.Parameters.Values32[4];
                            _dbDeviceV18.tablePenaltyControl.AddRecord(recordPenaltyControl);
                        }

                        // Kademe kayýtlarý
                        // Sadece deðiþmiþlerse kaydedilir
                        bool isStepsChange = false;
                        // A change in Steps1 also forces a Steps3 row to be written, even when
                        // CheckTime is false.
                        if (_dataV18.Steps1.Compare(_dbDeviceV18.tableSteps1.GetLastRecord()))
                        {
                            _dbDeviceV18.tableSteps1.AddRecord(_dataV18.Steps1);
                            isStepsChange = true;
                        }
                        if (_dataV18.Steps2.Compare(_dbDeviceV18.tableSteps2.GetLastRecord()))
                        {
                            _dbDeviceV18.tableSteps2.AddRecord(_dataV18.Steps2);
                        }
                        // Kademe 3 süreklilik gerektirdiðindedaima kaydediliyor
                        if(CheckTime() || isStepsChange)
                            _dbDeviceV18.tableSteps3.AddRecord(_dataV18.Steps3);

                        // For each phase: a new record is added when there is no prior one or its
                        // alarm type changed. Otherwise the stored record is kept. Either way, the
                        // record goes into the active set.
                        List<RecordPhaseAlarmsV18> results = RecordPhaseAlarmsV18.FindAlarms(_dataV18.Measurements, _dataV18.Parameters);
                        List<RecordPhaseAlarmsV18> listActive = new List<RecordPhaseAlarmsV18>();
                        
                        foreach (var res in results)
                        {
                            RecordPhaseAlarmsV18 lastRec = ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).FindRecord(res.PhaseOrder);
                            if (lastRec == null)
                            {
                                ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).AddRecord(res);
                                listActive.Add(res);
                                continue;
                            }
                            
                            if (res.AlarmType != lastRec.AlarmType)
                            {
                                ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).AddRecord(res);
                                
                                listActive.Add(res);
                                continue;
                            }

                            // Son ekleneni tekrar ekleme. Aynýsý topluyor yani.
                            listActive.Add(lastRec);
                            
                        }
                        ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).SetActiveRecords(listActive);
                        

                        // Arýza kayýtlarý
                        // Þebekeyi etkileyen alarmlar
                        RecordGlobalAlarmsV18 findRecord = RecordGlobalAlarmsV18.FindAlarms(_dataV18.Measurements, _dataV18.Parameters);
                        // The global alarm has one active row at a time. A different type closes
                        // the old row and opens a new one, no alarm closes the last row, and the
                        // same type leaves everything unchanged.
                        RecordGlobalAlarmsV18 lastRecord = (RecordGlobalAlarmsV18)((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).GetLastRecord();
                        // Son ile karþýlaþtýrýlýyor
                        if (findRecord != null)
                        {
                            if (lastRecord != null)
                            {
                                // Son olarak kaydedilen ile ayný ise
                                // kaydedilmiyor
                                if (findRecord.AlarmType != lastRecord.AlarmType)
                                {
                                    // Son kaydý aktif etmeyi kapat
                                    lastRecord.Active = 0;
                                    ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).UpdateRecord(lastRecord);
                                    // Farklý ise yeni kaydý ekle
                                    ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).AddRecord(findRecord);
                                }
                            }
                            else
                            {
                                // Son kaydýn null olmasý çin ilk kaydý temsil ediyor
                                // Ekle ve çýk
                                ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).AddRecord(findRecord);
                            }
                        }
                        else
                        {
                            // Farlýsý bulunamadý
                            // Eðer son kayýt varsa deactive hale getirilecek
                            if (lastRecord != null)
                            {
                                lastRecord.Active = 0;
                                ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).UpdateRecord(lastRecord);
                            }
                        }

                        // Arýza kayýtlarý
                        // Harmonik alarmlar
                        // Alarm kayýtlarýný al
                        List<RecordHarmonicEvents> findRecords = RecordHarmonicEvents.FindAlarms(_dataV18.Measurements, _dataV18.Parameters, _dataV18.Harmonics2);
                        // A harmonic event is added again only when its absolute value grows
                        // beyond the stored one. A smaller or equal value keeps the stored event
                        // active.
                        List<RecordHarmonicEvents> listAddActive = new List<RecordHarmonicEvents>();
                        RecordHarmonicEvents lastRec1;
                        foreach (var res in findRecords)
                        {
                            // Son harmonikler içinde var mý diye ararýz
                            lastRec1 = _dbDeviceV18.tableHarmonicEvents.FindRecord(res);
                            if (lastRec1 == null)
                            {
                                _dbDeviceV18.tableHarmonicEvents.AddRecord(res);
                                listAddActive.Add(res);
                                continue;
                            }
                            
                            if (Math.Abs(lastRec1.HarmonicValue) < Math.Abs(res.HarmonicValue))
                            {
                                
                                _dbDeviceV18.tableHarmonicEvents.AddRecord(res);
                                listAddActive.Add(res);
                                continue;
                            }

                            // Son ekleneni tekrar ekleme. Aynýsý topluyor yani.
                            listAddActive.Add(lastRec1);
                        }
                        // Aktif edecekleri setliyoruz.
                        _dbDeviceV18.tableHarmonicEvents.SetActiveRecords(listAddActive);

                        // alarm counter
                        // Þartlara göre sadece bir saate bir defa kaydediliyor

                        if (CheckTime())
                        {
                           // Alarm counters are written only on the cycles that CheckTime allows.
                           _dbDeviceV18.TableAlarmCounters.AddRecord(_dataV18.AlarmCounters);
                        }

                        #endregion
                    }

                    #region Update
                    // Cihaz detaylarý update ediliyor
                    // Master DB

                    _info.rdd2 = _dbDeviceMaster.tableDevicesDetails2
                        .GetRecord(((RecordTodo)d).DeviceId);
                    // Next access is advanced whether the read succeeded or failed, so a failed
                    // device is still rescheduled.
                    SetNextTime(_info.rdd2);
                    if (isRead)
                    {
                        Info.rdd2.LastSuccessAccess = dt;
                    }
                    else
                    {
                        Info.rdd2.LastFailedAccess = dt;
                    }
                    _dbDeviceMaster.tableDevicesDetails2.UpdateRecord(_info.rdd2);

                    // Cihaz DB
                    _info.rdd2.DeviceId = 1;
                    // The per-device database keeps its detail row under id 1. The id is swapped
                    // in for this update and then restored so the shared record keeps the real id.
                    _dbDeviceV18.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = ((RecordTodo)d).DeviceId;

                    #endregion
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    // An abort passes on to the outer handler, which logs it. The finally block
                    // then still cleans up.
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Error", "Database Writing Exception", ex.Message);
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Logger.getInstance().Error(_info.rdd0.Id, "Error", "Iþlem Silindi Exception", ex.Message);
            }
            finally
            {
                try
                {
                    // The job is always removed from the queue, even after a failure, so it is
                    // never retried from this entry.
                    _dbDeviceMaster.tableTodo.DeleteRecord(((RecordTodo)d).RecordId);
                }
                catch(Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Error", "Todo DB deletinng is unsuccesfull", ex.Message);
                }
                // iþlemin bittiðini control panele haber veriyor.

                // burada emin olmak için herhangi bir sorun olup olmadýðýna bakmaksýzýn bunu yapýyoruz.
                if (MainController.activeTodoList != null)
                {
                    // activeTodoList is shared with other threads, so it is changed only under its
                    // own lock.
                    lock (MainController.activeTodoList)
                    {
                        if (MainController.activeTodoList.Contains((RecordTodo)d))
                        {
                            MainController.activeTodoList.Remove((RecordTodo)d);
                        }
                        
                    }
                }
                
                // okundu iþaretini kaldýrýyoruz
                DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
            }
        }

        /// <summary>
        /// Cihaz okuma iþlemini prosesten çaðrýldýðýndaki versiyonudur
        /// Proses zamanlamasýz iþlemlerde kullanýlýr. Proses zamanlamasý okunacak cihazýn 
        /// deðeri ile Job' un Run metodundan çaðrýlýr.
        /// </summary>
        public void Run()
        {
            // _isExecuted is set before any work starts and _isCompleted is set in finally, so
            // callers can tell a running job from a finished one.
            _isExecuted = true;
            lock (queryCounter) { int c; queryCounter.TryGetValue(_info.rdd0.Id, out c); queryCounter[_info.rdd0.Id] = c + 1; }
            bool isRead = false;
            try
            {
                System.DateTime dt = System.DateTime.Now;

                // Principal Parameters, Measurements, Energies, Harmonics2, Harmonics1 V18 den 
                // okunmaktadýr.
                isRead = ReadDevice(dt);
                // When the read fails, WriteDB is skipped, but the master database still records
                // the failure and the next time.
                if (isRead)
                {
                    isRead = WriteDB();
                }
                WriteMasterDB(isRead, dt);

            }
            catch (System.Threading.ThreadAbortException)
            {
                Logger.getInstance().log(_info.rdd0.Id, "Hataya Neden Olan Ýþlem", "");
            }
            catch (Exception ex)
            {
                Logger.getInstance().log(_info.rdd0.Id, "Task Stopped", ex.Message);
            }
            finally
            {
                _isCompleted = true;
                
            }
        }

        /// <summary>
        /// Cihazý okur
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private bool ReadDevice(DateTime d)
        {
            // Reads run as a nine-stage sequence. readCounter is the next stage to read (0..8),
            // and 9 means every stage is done.
            bool isRead = false;
            int readCounter = 0;
            try
            {
                // Cihazý Kontrol eder ve reset sayýsýný okuma durumu kontrolünü, ve reset sayýsýný okumaya hazýrlar
                if (Control())
                {
                    // Each completed stage resets i to 0, so ReadCount limits the attempts per
                    // stage, not for the whole read. After a failure, the next pass resumes at the
                    // stage that failed.
                    for (int i = 0; i < SettingAdvanced.getInstance().ReadCount; i++)
                    {
                        try
                        {
                            if (readCounter == 0)
                            {
                                _dataV18.Parameters = new RecordParametersV18(d, _dcV18.ReadParameters());
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 1)
                            {
                                // ---- CurrentValues ---- 
                                int[] res2 = _dcV18.ReadMeasurements();
                                _dataV18.Measurements = new RecordMeasurementsV18(d, res2);
                                _dataV18.CurrentValues = new RecordCurrentValuesV18(d, res2);
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 2)
                            {
                                _dataV18.Energies = new RecordEnergiesV18(d, _dcV18.ReadEnergies(), _dataV18.Parameters.Values32[3],
                                    _dataV18.Parameters.Values32[4], _dataV18.Measurements.Values32[19]);
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 3)
                            {
                                _dataV18.Harmonics2 = new RecordHarmonics2V18(d, _dcV18.ReadHarmonics2());
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 4)
                            {
                                _dataV18.Harmonics1 = new RecordHarmonics1V18(d, _dcV18.ReadHarmonics1());
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 5)
                            {
                                _dataV18.Steps1 = new RecordSteps1V18(d, _dcV18.ReadSteps1());
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 6)
                            {
                                _dataV18.Steps2 = new RecordSteps2V18(d, _dcV18.ReadSteps2());
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 7)
                            {
                                _dataV18.Steps3 = new RecordSteps3(d, _dcV18.ReadSteps3());
                                readCounter++;
                                i = 0;
                            }

                            if (readCounter == 8)
                            {
                                _dataV18.AlarmCounters = new RecordAlarmCounters(d, _dcV18.ReadAlarmCounters());
                                readCounter++;
                                i = 0;
                            }
                        }
                        catch (System.Threading.ThreadAbortException ex)
                        {
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            // Son deneme ise hata fýrlatýlýr.
                            if (i == (SettingAdvanced.getInstance().ReadCount - 1))
                            {
                                throw ex;
                            }
                        }
                        if (readCounter == 9)
                        {
                            break;
                        }
                        // The one-second pause also runs after a successful stage. A stage that
                        // completes with i reset to 0 does not consume an attempt.
                        System.Threading.Thread.Sleep(1000);
                    }

                    // This line is reached without a throw only when all stages finished, or when
                    // ReadCount is 0, in which case nothing was read.
                    isRead = true;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Eðer Task kiþi tarafýndan iptal edilmiþ ise yakalanýyor
                throw;
            }
            catch (Exception ex)
            {
                isRead = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device .Read Exception", ex.Message);
            }

            return isRead;
        }

        /// <summary>
        /// Cihaz Database e yazar
        /// </summary>
        /// <returns></returns>
        private bool WriteDB()
        {
            bool isSucced = false;
            try
            {
                #region Database
                // Database ler yazýlýyor

                _dbDeviceV18.tableMeasuremnets.AddRecord(_dataV18.Measurements);
                // Current values hold only the latest snapshot, so the old rows are deleted before
                // the new one is inserted.
                _dbDeviceV18.tableCurrentValues.DeleteAllRecords();
                _dbDeviceV18.tableCurrentValues.AddRecord(_dataV18.CurrentValues);
                // Enerji kayýtlarý
                // Sadece deðiþmiþlerse kaydedilir ve o zaman bool true döner
                // Energies recordsu set ediliyor. Set etmek için daha önceki
                // enerjilerle karþýlaþtýrýyor.
                bool isChangeEnergies = _dataV18.Energies.SetEnergies((TableEnergiesV18)_dbDeviceV18.tableEnergies, _dbDeviceV18.tableLastEnergies);
                if (isChangeEnergies)
                {
                    ((TableEnergiesV18)_dbDeviceV18.tableEnergies).AddRecord(_dataV18.Energies);
                }

                // Parametre kayýtlarý
                // Sadece deðiþmiþlerse kaydedilir
                if (_dataV18.Parameters.Compare(_dbDeviceV18.tableParameters.GetLastRecord()))
                {
                    _dbDeviceV18.tableParameters.AddRecord(_dataV18.Parameters);

                    // Pasif endüktif ve pasif kapasitif bilgilerini girmek için
                    // Tarifelerin bulunduðu yýla ulaþýlýr. O yýla ait tarifelere 
                    // ulaþýlýr. En son tarife alýnýr. En son tarifenin bilgileri
                    // okunan cihazdan gelen bilgiler eþit olur.
                    RecordDeviceDatabaseFile recordDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles
                        .GetRecord(_info.rdd0.Id, DateTime.Now.Year);
                    TablePenaltyControlV18 tablePenaltyControl = new TablePenaltyControlV18((string)recordDatabaseFile.DatabaseName);
                    RecordPenaltyControlV18 recordPenaltyControl = tablePenaltyControl.GetLastRecord();
                    recordPenaltyControl.InductivePercentage = _dataV18.Parameters.Values32[3];
                    recordPenaltyControl.CapacitivePercentage = _dataV18.Parameters.Values32[4];
                    // Only this path stamps the penalty record with the processing time.
                    recordPenaltyControl.CurrentProcessDate = DateTime.Now;
                    _dbDeviceV18.tablePenaltyControl.AddRecord(recordPenaltyControl);
                }

                // Kademe kayýtlarý
                // Sadece deðiþmiþlerse kaydedilir
                bool isStepsChange = false;
                if (_dataV18.Steps1.Compare(_dbDeviceV18.tableSteps1.GetLastRecord()))
                {
                    _dbDeviceV18.tableSteps1.AddRecord(_dataV18.Steps1);
                    isStepsChange = true;
                }
                if (_dataV18.Steps2.Compare(_dbDeviceV18.tableSteps2.GetLastRecord()))
                {
                    _dbDeviceV18.tableSteps2.AddRecord(_dataV18.Steps2);
                }
                // Kademe 3 süreklilik gerektirdiðindedaima kaydediliyor
                if (CheckTime() || isStepsChange)
                    _dbDeviceV18.tableSteps3.AddRecord(_dataV18.Steps3);

                List<RecordPhaseAlarmsV18> results = RecordPhaseAlarmsV18.FindAlarms(_dataV18.Measurements, _dataV18.Parameters);
                List<RecordPhaseAlarmsV18> listActive = new List<RecordPhaseAlarmsV18>();

                foreach (var res in results)
                {
                    RecordPhaseAlarmsV18 lastRec = ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).FindRecord(res.PhaseOrder);
                    if (lastRec == null)
                    {
                        ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).AddRecord(res);
                        listActive.Add(res);
                        continue;
                    }

                    if (res.AlarmType != lastRec.AlarmType)
                    {
                        ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).AddRecord(res);

                        listActive.Add(res);
                        continue;
                    }

                    // Son ekleneni tekrar ekleme. Aynýsý topluyor yani.
                    listActive.Add(lastRec);

                }
                ((TablePhaseAlarmsV18)_dbDeviceV18.tablePhaseAlarms).SetActiveRecords(listActive);


                // Arýza kayýtlarý
                // Þebekeyi etkileyen alarmlar
                RecordGlobalAlarmsV18 findRecord = RecordGlobalAlarmsV18.FindAlarms(_dataV18.Measurements, _dataV18.Parameters);
                RecordGlobalAlarmsV18 lastRecord = (RecordGlobalAlarmsV18)((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).GetLastRecord();
                // Son ile karþýlaþtýrýlýyor
                if (findRecord != null)
                {
                    if (lastRecord != null)
                    {
                        // Son olarak kaydedilen ile ayný ise
                        // kaydedilmiyor
                        if (findRecord.AlarmType != lastRecord.AlarmType)
                        {
                            // Son kaydý aktif etmeyi kapat
                            lastRecord.Active = 0;
                            ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).UpdateRecord(lastRecord);
                            // Farklý ise yeni kaydý ekle
                            ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).AddRecord(findRecord);
                        }
                    }
                    else
                    {
                        // Son kaydýn null olmasý çin ilk kaydý temsil ediyor
                        // Ekle ve çýk
                        ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).AddRecord(findRecord);
                    }
                }
                else
                {
                    // Farlýsý bulunamadý
                    // Eðer son kayýt varsa deactive hale getirilecek
                    if (lastRecord != null)
                    {
                        lastRecord.Active = 0;
                        ((TableGlobalAlarmsV18)_dbDeviceV18.tableGlobalAlarms).UpdateRecord(lastRecord);
                    }
                }

                // Arýza kayýtlarý
                // Harmonik alarmlar
                // Alarm kayýtlarýný al
                List<RecordHarmonicEvents> findRecords = RecordHarmonicEvents.FindAlarms(_dataV18.Measurements,
                    _dataV18.Parameters, _dataV18.Harmonics2);
                List<RecordHarmonicEvents> listAddActive = new List<RecordHarmonicEvents>();
                RecordHarmonicEvents lastRec1;
                foreach (var res in findRecords)
                {
                    // Son harmonikler içinde var mý diye ararýz
                    lastRec1 = _dbDeviceV18.tableHarmonicEvents.FindRecord(res);
                    if (lastRec1 == null)
                    {
                        _dbDeviceV18.tableHarmonicEvents.AddRecord(res);
                        listAddActive.Add(res);
                        continue;
                    }

                    if (Math.Abs(lastRec1.HarmonicValue) < Math.Abs(res.HarmonicValue))
                    {

                        _dbDeviceV18.tableHarmonicEvents.AddRecord(res);
                        listAddActive.Add(res);
                        continue;
                    }

                    // Son ekleneni tekrar ekleme. Aynýsý topluyor yani.
                    listAddActive.Add(lastRec1);
                }
                // Aktif edecekleri setliyoruz.
                _dbDeviceV18.tableHarmonicEvents.SetActiveRecords(listAddActive);

                // alarm counter
                // Þartlara göre sadece bir saate bir defa kaydediliyor

                if (CheckTime())
                {
                    _dbDeviceV18.TableAlarmCounters.AddRecord(_dataV18.AlarmCounters);
                }

                #endregion

                // baþarýyla gerçeleþmiþtir
                isSucced = true;
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                isSucced = false;
                Logger.getInstance().log(_info.rdd0.Id, "Database Write Exception", ex.Message);
            }

            return isSucced;

        }

        /// <summary>
        /// Master Database e yazar
        /// </summary>
        /// <param name="dbsucced"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool WriteMasterDB(bool dbsucced, DateTime dt)
        {
            bool isSucced = false;
            try
            {
                // Cihaz detaylarý update ediliyor
                // Master DB

                _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2
                        .GetRecord(_info.rdd0.Id);
                // When the master has no detail row, nothing is updated and the method returns
                // false.
                if (_info.rdd2 != null)
                {
                    SetNextTime(_info.rdd2);
                    if (dbsucced)
                    {
                        Info.rdd2.LastSuccessAccess = dt;
                    }
                    else
                    {
                        Info.rdd2.LastFailedAccess = dt;
                    }
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);

                    // Cihaz DB
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceV18.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = _info.rdd0.Id;

                    isSucced = true;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                isSucced = false;
                Logger.getInstance().log(_info.rdd0.Id, "Exception", ex.Message);
            }
            return isSucced;
        }

        /// <summary>
        /// Cihazýn okunmaya baþlayacaðý zamaný ayarlar
        /// </summary>
        /// <param name="rdd2"></param>
        private void SetNextTime(RecordDeviceDetail2 rdd2)
        {
            System.DateTime dtNow = System.DateTime.Now;
            // Scheduling is left alone until the start time is reached, and also while the next
            // access is still in the future.
            if (System.DateTime.Compare(rdd2.StartTime, dtNow) > 0)
            {
                return;
            }
            if (System.DateTime.Compare(rdd2.NextAccess, dtNow) > 0)
            {
                return;

            }
            // Intervals are added until the next access is strictly in the future. For example,
            // next 10:00, interval 15, now 10:40 gives 10:15, 10:30, then 10:45. A zero or
            // negative interval never ends this loop.
            do
            {
                rdd2.NextAccess = rdd2.NextAccess.AddMinutes(rdd2.Interval);
            } while (System.DateTime.Compare(rdd2.NextAccess, dtNow) <= 0);

        }

        private bool Control()
        {
            RecordHeader headerRecord;
            try
            {
                // Okuma yazma þifreleri varsa yazýlýyor
                if (_info.rdd3 != null)
                {
                    if (_info.rdd3.ReadActive == 1)
                    {
                        // The read code is sent before the header so that a protected device will
                        // answer.
                        _dcV18.WriteReadCode(_info.rdd3.ReadCode);
                    }
                }

                // OKuma yapýlýyor. 5 kere deniyor. 
                int[] res = null;
                // The header gets up to five tries, one second apart. If all of them return null,
                // res stays null and is still passed to RecordHeader.
                for (int i = 0; i < 5; i++)
                {
                    res = _dcV18.ReadHeader();
                    if (res != null)
                    {
                        break;

                    }
                    System.Threading.Thread.Sleep(1000);

                }
                headerRecord = new RecordHeader(System.DateTime.Now, res);

            }
            catch (System.Threading.ThreadAbortException)
            {
                // Task zaman aþýmýndan dolayý iptal edilmiþse
                // Exception yakalanýyor. Task.Abort fonksiyonunun mantýðý budur.
                throw;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Warning(_info.rdd0.Id, "Warning", "Device Reading Exception", ex.Message);
                return false;
            }

            // A product-code mismatch deactivates the device in both databases. The method returns
            // false even if those updates fail.
            if (_info.rdd0.DeviceType != headerRecord.ProductCode)
            {
                // Cihaz tipi uyumsuz
                // Cihazý aktif olmayan cihazalara taþý
                _info.rdd2.Active = 0;
                try
                {
                    _dbDeviceMaster.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _dbDeviceV18.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Warning", "Device.Control DB-record update exception", ex.Message);
                }
                Logger.getInstance().Error(_info.rdd0.Id, "Warning", "Cihaz tipi uyumsuz", "");
                return false;
            }
            // Cihaz id uyumsuzsa yazýlýyor
            // Eðer cihaz ID user define adresindeki deðere eþit deðilse
            // Cihaz ýdsi yazýlýyor.
            if (_info.rdd0.Id != headerRecord.UserDefineNumber)
            {
                if (_info.rdd3 != null)
                {
                    if (_info.rdd3.WriteActive == 1)
                    {
                        _dcV18.WriteWriteCode(_info.rdd3.WriteCode);
                    }
                }
                if (!_dcV18.WriteDeviceId(_info.rdd0.Id))
                {

                    Logger.getInstance().Error(_info.rdd0.Id, "Warning", "Cihaz idsi yazýlamadý", "");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This returns true on one scan in every saveRate. With a 15-minute interval, saveRate is
        /// 120/15 = 8, so counts 1, 9, 17 pass. An interval above 120 minutes gives saveRate 0 and
        /// always passes. An interval of 0 throws.
        /// </summary>
        private bool CheckTime()
        {
            // Devices2 taki interval bilgisinden alýn
            int _interval = _info.rdd2.Interval;
            int _count;
            // An unknown device id leaves _count at 0. Since 0 % saveRate is never 1 unless
            // saveRate is 1, that case returns false.
            queryCounter.TryGetValue(_info.rdd0.Id, out _count);
            int totalScan = 2 * 60; // 2 saat her zaman doldurulacak
            int saveRate = totalScan / _interval;
            if (saveRate == 0)
            {
                return true;
            }
            if (_count % saveRate == 1)
            {
                return true;
            }
            return false;
        }
    }
}
