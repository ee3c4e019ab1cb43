/*
 * Holds one global alarm row: a record id, an alarm type bitmask, the id of the measurement record
 * that raised it, and an active flag. FindAlarms builds one from a measurement and the parameters
 * that enable alarms.
 */
using System.Data;

namespace Norvavan.Tracking
{
	public class RecordGlobalAlarmsV18 : IRecordGlobalAlarms
	{
		private int _recordId;

		private short _alarmType;

		private int _mRecordId;

		private byte _active;

		public int RecordId
		{
			get
			{
				return _recordId;
			}
			set
			{
				_recordId = value;
			}
		}

		public short AlarmType
		{
			get
			{
				return _alarmType;
			}
			set
			{
				_alarmType = value;
			}
		}

		public int MRecordId
		{
			get
			{
				return _mRecordId;
			}
			set
			{
				_mRecordId = value;
			}
		}

		public byte Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
			}
		}

		public RecordGlobalAlarmsV18(DataRow d)
		{
			// Only a row with exactly four columns is read. Otherwise, or when a TryParse fails,
			// the field stays 0.
			if (d.ItemArray.Length != 4)
			{
				return;
			}
			int.TryParse(d[0].ToString(), out _recordId);
			short.TryParse(d[1].ToString(), out _alarmType);
			int.TryParse(d[2].ToString(), out _mRecordId);
			byte.TryParse(d[3].ToString(), out _active);
		}

		public RecordGlobalAlarmsV18(short alarmType, int mRecordId, byte active)
		{
			_alarmType = alarmType;
			_mRecordId = mRecordId;
			_active = active;
		}

		public static RecordGlobalAlarmsV18 FindAlarms(RecordMeasurementsV18 rm, RecordParametersV18 par)
		{
			RecordGlobalAlarmsV18 recordGlobalAlarmsV = null;
			// Word 19 of the measurement is masked in place with parameter word 13, so rm is
			// changed. Only the low 11 bits are kept: 0x1805 gives type 5, while 0x1800 gives 0
			// and the method returns null.
			rm.Values32[19] &= par.Values32[13];
			short num = (short)(rm.Values32[19] & 0x7FF);
			if (num != 0)
			{
				recordGlobalAlarmsV = new RecordGlobalAlarmsV18(num, rm.RecordId, 1);
			}
			return recordGlobalAlarmsV;
		}
	}
}
