/*
 * Carries one global alarm row: an alarm type bit set, the id of the measurement row it belongs
 * to, and an active flag. FindAlarms builds a new alarm from the measurement, energy and parameter
 * records. Some alarm bits are dropped when the energy ratios fall inside the limits taken from
 * the parameters, and dropping a bit also writes StatusTotal on the energy record that was passed
 * in.
 */
namespace Norvavan.Tracking
{
    using System.Data;

    public class RecordGlobalAlarmsV12 : IRecordGlobalAlarms
    {
        private int _recordId;
        private short _alarmType;
        private int _mRecordId;
        private byte _active;

        #region Properties
        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public short AlarmType { get { return _alarmType; } set { _alarmType = value; } }
        public int MRecordId { get { return _mRecordId; } set { _mRecordId = value; } }
        public byte Active { get { return _active; } set { _active = value; } }
        #endregion

        #region Constructor and other methods
        public RecordGlobalAlarmsV12(DataRow dataRow)
        {
            // When the row does not have exactly four columns, every field keeps its default of 0,
            // and a column that fails TryParse also leaves its field at 0.
            if (dataRow.ItemArray.Length != 4) return;
            int.TryParse(dataRow[0].ToString(), out _recordId);
            short.TryParse(dataRow[1].ToString(), out _alarmType);
            int.TryParse(dataRow[2].ToString(), out _mRecordId);
            byte.TryParse(dataRow[3].ToString(), out _active);
        }
        public RecordGlobalAlarmsV12(short alarmType, int mrecordId, byte active)
        {
            _alarmType = alarmType;
            _mRecordId = mrecordId;
            _active = active;
        }

        /// <summary>
        /// Returns null when no alarm bit survives. Only a surviving alarm is created, with
        /// RecordId 0 and Active set to 1.
        /// </summary>
        public static RecordGlobalAlarmsV12 FindAlarms(RecordMeasurementsV12 recordMeasurements, RecordEnergiesV12 recordEnergies, RecordParametersV12 recordParameters)
        {
            RecordGlobalAlarmsV12 recordGlobalAlarm = null;
            // Masks with 184, so only bits 8, 16, 32 and 128 of the status word are kept.
            short tempGlobalAlarmType = (short)(recordMeasurements.Values32[14] & 184);
            if (tempGlobalAlarmType == 0) return recordGlobalAlarm;

            // The divisor is cast to float, so a zero Values64[1] gives Infinity or NaN and throws
            // no exception.
            float inductivePF = (float)(recordEnergies.Values64[2] / (float)recordEnergies.Values64[1]);
            float capacitivePF = (float)(recordEnergies.Values64[3] / (float)recordEnergies.Values64[1]);
            // Example: with Values32 of 80, 90 and 20, the minimum is 0.90 + (75 - 80) / 100 =
            // 0.85 and the maximum is 0.20 + 0.05 = 0.25.
            float minimumPF = recordParameters.Values32[1] / 100.0f + (75.0f - recordParameters.Values32[0]) / 100.0f;
            float maximumPF = recordParameters.Values32[2] / 100.0f - (75.0f - recordParameters.Values32[0]) / 100.0f;

            if ((tempGlobalAlarmType & 8) != 0)
            {
                if (capacitivePF <= maximumPF)
                {
                    tempGlobalAlarmType = (short)(tempGlobalAlarmType & ~8);
                    recordEnergies.StatusTotal = 2;
                }
            }
            if ((tempGlobalAlarmType & 16) != 0)
            {
                // The negated comparison also clears bit 16 when inductivePF is NaN, because NaN >
                // minimumPF is false.
                if (!(inductivePF > minimumPF))
                {
                    tempGlobalAlarmType = (short)(tempGlobalAlarmType & ~16);
                    recordEnergies.StatusTotal = 2;
                }
            }
            if (tempGlobalAlarmType != 0)
                recordGlobalAlarm = new RecordGlobalAlarmsV12(tempGlobalAlarmType, recordMeasurements.RecordId, (byte)1);
            return recordGlobalAlarm;
        }
        #endregion
    }

}
