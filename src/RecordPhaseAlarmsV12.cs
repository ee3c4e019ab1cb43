/*
 * Represents a per-phase alarm row and finds new alarms from a measurement. A row is built in one
 * of two ways. It can come from a five-column database record, parsed in order as id, phase, alarm
 * type, measurement record id and active flag. It can also be built from values when a new alarm
 * is raised. FindAlarms reads the enabled alarm bits from the measurement and checks each of the
 * three phases against limits in the parameters record and ratios from the energies record. It
 * returns one active alarm for each phase that tripped, so the list is empty when none did.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// جدول هشدارها
    /// </summary>
    public class RecordPhaseAlarmsV12 : IRecordPhaseAlarms
    {
        private int _recordId;
        private Byte _phaseOrder;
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
        /// شماره فاز
        /// </summary>
        public Byte PhaseOrder
        {
            get { return _phaseOrder; }
            set { _phaseOrder = value; }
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
        public RecordPhaseAlarmsV12(DataRow record)
        {
            // Each column is parsed with Parse, so a missing, DBNull or non-numeric value throws
            // instead of defaulting to zero.
            _recordId = int.Parse(record[0].ToString());
            _phaseOrder = Byte.Parse(record[1].ToString());
            _alarmType = Int16.Parse(record[2].ToString());
            _mRecordId = int.Parse(record[3].ToString());
            _active = Byte.Parse(record[4].ToString());
        }
        /// <summary>
        /// ایجاد شی
        /// </summary>
        /// <param name="mRecordId">شماره رکورد اندازه گیری</param>
        /// <param name="alarmType">نوع هشدار</param>
        public RecordPhaseAlarmsV12(Byte phaseOrder, Int16 alarmType, int mRecordId, Byte Active)
        {
            // RecordId stays 0 until it is set through its property.
            _phaseOrder = phaseOrder;
            _alarmType = alarmType;
            _mRecordId = mRecordId;
            _active = Active;
        }
        /// <summary>
        /// جستجوی هشدارهای جدید
        /// </summary>
        /// <param name="m">اندازه گیری</param>
        /// <param name="e">اندازه گیری های همروند با رکورد اندازه گیری</param>
        /// <param name="p">پارامترهای هشدار رکورد اندازه گیری</param>
        /// <returns>لیست هشدارها</returns>
        public static List<RecordPhaseAlarmsV12> FindAlarms(RecordMeasurementsV12 m, RecordEnergiesV12 e, RecordParametersV12 p)
        {
            var list = new List<RecordPhaseAlarmsV12>();
            // Values32[14] holds the enabled alarm bits, and the phase loop runs only if at least
            // one bit in 0x5F is set.
            if ((m.Values32[14] & 0x5F /*V,I,P,N,Frq*/) != 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    Int16 alarm = 0;
                    if ((m.Values32[14] & 1 /*V*/) != 0 && m.Values32[2 + i] > p.Values32[10])
                        alarm += 1;
                    if ((m.Values32[14] & 2 /*V*/) != 0 && m.Values32[2 + i] < p.Values32[11])
                        alarm += 2;
                    if ((m.Values32[14] & 4 /*I*/) != 0 && m.Values32[5 + i] > 8000)
                        alarm += 4;
                    if ((m.Values32[14] & 8 /*P*/) != 0)
                    {
                        float pd = (float)e.Values64[10 + i] / (float)e.Values64[4 + i];
                        // The bound shifts with Values32[0]. With Values32[2] = 90 and Values32[0]
                        // = 70, pp = 0.90 - 0.05 = 0.85, and the alarm fires when the energy ratio
                        // is above that.
                        float pp = p.Values32[2] / 100f - (75 - p.Values32[0]) / 100f;
                        if (pd > pp)
                            alarm += 8;
                    }
                    if ((m.Values32[14] & 16 /*N*/) != 0)
                    {
                        float d = (float)e.Values64[7 + i] / (float)e.Values64[4 + i];
                        // Here the same offset is added rather than subtracted: Values32[1] = 20
                        // and Values32[0] = 70 give p1 = 0.20 + 0.05 = 0.25.
                        float p1 = p.Values32[1] / 100f + (75 - p.Values32[0]) / 100f;
                        if (d > p1)
                            alarm += 16;
                    }
                    if ((m.Values32[14] & 64 /*Frq*/) != 0)
                    {
                        if (m.Values32[2 + i] < 400)
                            alarm += 64;
                    }
                    // A phase with no tripped check adds nothing, so the list holds zero to three
                    // entries, each marked active with 1.
                    if (alarm != 0)
                        list.Add(new RecordPhaseAlarmsV12((byte)(1 + i), (short)alarm, m.RecordId, 1));
                }
            }
            return list;
        }
    }
}
