/*
 * Holds one row of the Event_3_4_Rules data: a time, phase, type and unit byte, five integer rule
 * values, a hysteresis percentage and an active flag. An instance is filled either from separate
 * values or by parsing a DataRow column by column. HysteresisValue is the one derived member,
 * computed from Rule4 and Hysteresis on every read.
 */
namespace Norvavan.Tracking
{
    using System;

    public class RecordEvent_3_4_RuleEA
    {
        private int _recordId;
        private DateTime _time;
        private byte _phase;
        private byte _type;
        private byte _unit;
        private int _rule1;
        private int _rule2;
        private int _rule3;
        private int _rule4;
        private int _rule5;
        private byte _hysteresis;
        private byte _active;


        #region Properties
        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public byte Phase { get { return _phase; } set { _phase = value; } }
        public byte Type { get { return _type; } set { _type = value; } }
        public byte Unit { get { return _unit; } set { _unit = value; } }
        public int Rule1 { get { return _rule1; } set { _rule1 = value; } }
        public int Rule2 { get { return _rule2; } set { _rule2 = value; } }
        public int Rule3 { get { return _rule3; } set { _rule3 = value; } }
        public int Rule4 { get { return _rule4; } set { _rule4 = value; } }
        public int Rule5 { get { return _rule5; } set { _rule5 = value; } }

        /// <summary>
        /// The product Rule4 * Hysteresis is computed in int arithmetic, and only the division by
        /// 100.0f is done in float, e.g. Rule4 = 230 and Hysteresis = 5 give 1150 / 100 = 11.5.
        /// </summary>
        public float HysteresisValue { get { return _rule4 * _hysteresis / 100.0f; } }
        public byte Hysteresis { get { return _hysteresis; } set { _hysteresis = value; } }
        public byte Active { get { return _active; } set { _active = value; } }
        #endregion

        #region Constructor and other methods

        /// <summary>
        /// RecordId is not a parameter, so it stays 0 until a caller assigns it.
        /// </summary>
        public RecordEvent_3_4_RuleEA(DateTime time, byte phase, byte type, byte unit, int rule1, int rule2, int rule3, int rule4, int rule5, byte hysteresis, byte active)
        {
            _time = time;
            _phase = phase;
            _type = type;
            _unit = unit;
            _rule1 = rule1;
            _rule2 = rule2;
            _rule3 = rule3;
            _rule4 = rule4;
            _rule5 = rule5;
            _hysteresis = hysteresis;
            _active = active;
        }

        /// <summary>
        /// Columns in Event_3_4_Rules order: Id, Time, Phase, Type, Unit, Rule1 to Rule5, Hysteresis,
        /// Active.
        /// </summary>
        public RecordEvent_3_4_RuleEA(System.Data.DataRow row)
        {
            // Each column is read by position through its string form, so a DBNull column gives ""
            // and makes Parse throw FormatException. A byte column outside 0 to 255 throws
            // OverflowException, and the time is parsed with the current culture.
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _phase = byte.Parse(row[2].ToString());
            _type = byte.Parse(row[3].ToString());
            _unit = byte.Parse(row[4].ToString());
            _rule1 = int.Parse(row[5].ToString());
            _rule2 = int.Parse(row[6].ToString());
            _rule3 = int.Parse(row[7].ToString());
            _rule4 = int.Parse(row[8].ToString());
            _rule5 = int.Parse(row[9].ToString());
            _hysteresis = byte.Parse(row[10].ToString());
            _active = byte.Parse(row[11].ToString());
        }

        #endregion
    }
}
