using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// جدول هشدارها
    /// </summary>
    public class RecordGlobalAlarmsEA : IRecordGlobalAlarms
    {
        private int _recordId;
        private Int16 _alarmType;
        private int _mRecordId;
        private Byte _active;
        /// <summary>
        /// شماره رکورد
        /// </summary>
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }
        /// <summary>
        /// نوع هشدار
        /// </summary>
        public Int16 AlarmType
        {
            get { return _alarmType; }
            set { _alarmType = value; }
        }
        /// <summary>
        /// شرایط بوجود آمدن هشدار
        /// </summary>
        public int MRecordId
        {
            get { return _mRecordId; }
            set { _mRecordId = value; }
        }
        /// <summary>
        /// وضعیت هشدار
        /// </summary>
        public Byte Active
        {
            get { return _active; }
            set { _active = value; }
        }
        /// <summary>
        /// ایجاد شی
        /// </summary>
        /// <param name="record">رکورد</param>
        public RecordGlobalAlarmsEA(DataRow record)
        {
            // A row without exactly four columns leaves every field at 0 instead of throwing.
            if (record.ItemArray.Length != 4)
                return;
            int.TryParse(record[0].ToString(), out _recordId);
            Int16.TryParse(record[1].ToString(), out _alarmType);
            int.TryParse(record[2].ToString(), out _mRecordId);
            // Active is a bit column, which comes back as the text True or False.
            _active = Convert.ToByte(record[3].ToString() == "True");
        }
        /// <summary>
        /// ایجاد شی
        /// </summary>
        /// <param name="mRecordId">شماره رکورد اندازه گیری</param>
        /// <param name="alarmType">نوع هشدار</param>
        public RecordGlobalAlarmsEA(Int16 alarmType, int mRecordId, Byte Active)
        {
            _alarmType = alarmType;
            _mRecordId = mRecordId;
            _active = Active;
        }
        /// <summary>
        /// جستجوی هشدارهای جدید
        /// </summary>
        /// <param name="m">اندازه گیری</param>
        /// <param name="ad">شرایط هشدارها</param>
        /// <param name="energy">جدل انرژی های هفتگی و ماهیانه</param>
        /// <returns>هشدا</returns>
        public static RecordGlobalAlarmsEA FindAlarms(RecordMeasurementsEA m, RecordAlarmDefinitionEA ad, TableEnergiesEA energy)
        {
            Int16 alarm=0;
            RecordGlobalAlarmsEA rga=null;
            // خازنی و سلفی
            if ((ad.GlobalAlarms&7/*Cap,Ind,RAP*/)!=0)
            {
                if ((ad.GlobalAlarms & 1/*Cap*/) != 0)
                {
                    // آخرین انرژی ها
                    RecordEnergiesEA ends = (RecordEnergiesEA)energy.GetLastRecord();
                    if (ends != null)
                    {
                        // انرژی های هفتگی
                        RecordEnergiesEA es2=energy.GetRecord2(ends.Time.AddDays(-7));
                        // The baseline is the record from GetRecord2 for seven days before the
                        // latest record. If either record is missing, the capacitive check is
                        // skipped silently.
                        if (es2 != null)
                        {
                            double op = ends.Values64[3] - es2.Values64[3]; // راکتیو
                            double oa = ends.Values64[1] - es2.Values64[1]; // اکتیو
                            if (oa != 0)
                            {
                                // The limit is a percentage of active energy. Example: reactive 30
                                // over active 200 gives 15, which alarms when the bound is below
                                // 15. A zero active delta is skipped to avoid dividing by zero.
                                double c = (double)op / oa * 100;
                                if (c > ad.SetMaxCapacitiveBound)
                                    alarm |= 1;
                            }
                        }
                    }
                }
                if ((ad.GlobalAlarms & 2/*Ind*/) != 0)
                {
                    // آخرین انرژی ها
                    RecordEnergiesEA ends = (RecordEnergiesEA)energy.GetLastRecord();
                    if (ends != null)
                    {
                        // انرژی های هفتگی
                        RecordEnergiesEA es2=energy.GetRecord2(ends.Time.AddDays(-7));
                        if (es2 != null)
                        {
                            // The inductive check uses energy slot 2, and the capacitive check
                            // uses slot 3. Both divide by the active energy in slot 1.
                            double op = ends.Values64[2] - es2.Values64[2]; // القایی
                            double oa = ends.Values64[1] - es2.Values64[1]; // اکتیو
                            if (oa != 0)
                            {
                                double c = (double)op / oa * 100;
                                if (c > ad.SetMaxInductiveBound)
                                    alarm |= 2;
                            }
                        }
                    }
                }
            }
            if ((ad.GlobalAlarms & 4/*PhaseNotSeries*/) != 0)
            {
                // The alarm is raised when status bit 0x40 is clear, not when it is set.
                if ((m.Values32[32]&0x40/*PhaseNotSeries*/)==0)
                {
                    alarm |= 4;
                }
            }
            // Returns null when no alarm applies. Otherwise all flags go into one record marked
            // active.
            if (alarm != 0)
                rga = new RecordGlobalAlarmsEA(alarm, m.RecordId,1);
            return rga;
        }
    }
}
