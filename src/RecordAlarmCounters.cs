/*
 * Holds one row of alarm counters: a record id, a time and 33 integer counters. It is built either
 * from a DataRow or from a time plus an array of counters.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
	public class RecordAlarmCounters
	{
		private int _recordId;

		private DateTime _time;

		private int[] _values32;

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

		public DateTime Time
		{
			get
			{
				return _time;
			}
			set
			{
				_time = value;
			}
		}

		public int[] Values32
		{
			get
			{
				return _values32;
			}
			set
			{
				_values32 = value;
			}
		}

		/// <summary>
		/// Column 0 is the id, column 1 the time, and columns 2 to 34 the counters. Parsing with
		/// int.Parse means a non-numeric value throws.
		/// </summary>
		public RecordAlarmCounters(DataRow r)
		{
			_values32 = new int[33];
			_recordId = int.Parse(r[0].ToString());
			_time = DateTime.Parse(r[1].ToString());
			for (int i = 0; i < 33; i++)
			{
				_values32[i] = int.Parse(r[i + 2].ToString());
			}
		}

		/// <summary>
		/// Values are copied into a new array of 33 slots. A shorter input leaves the remaining
		/// slots at zero, and an input longer than 33 throws. RecordId stays 0.
		/// </summary>
		public RecordAlarmCounters(DateTime t, int[] values32)
		{
			if (values32 == null)
			{
				throw new NullReferenceException("DataBlock Values32 array is empty.Cannot create a ReocedAlarmCounters object");
			}
			_values32 = new int[33];
			_time = t;
			for (int i = 0; i < values32.Length; i++)
			{
				_values32[i] = values32[i];
			}
		}
	}
}
