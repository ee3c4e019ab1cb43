using System;
namespace Norvavan.Tracking
{
    /// <summary>
    /// Aynı olay kurallarını barındırır
    /// </summary>

    public class RecordEvent_1_2_RuleEA
    {
        #region Variables
        private int _recordId;

        private DateTime _time;
        private byte _phase;
        private byte _type;
        private byte _unit;
        private int _rule1;
        private int _rule2;
        private int _rule3;
        private byte _hysteresis;
        private byte _active;

        #endregion
        #region Properties
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }
        /// <summary>
        /// Ölçüm zamanı
        /// </summary>
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// 0:R 1:S 2:T
        /// </summary>
        public byte Phase
        {
            get { return _phase; }
            set { _phase = value; }
        }
        /// <summary>
        /// 2:Alçak 3:Yüksek
        /// </summary>
        public byte Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 0:Gerilim Volt 1:Akım Amper 2:Etkin Güç KW 3:Görünür Güç KVA 4:Reaktif Güç KVAR 5:Frekans f 6: Güç Faktörü 7: DEMAND 
        /// </summary>
        public byte Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        /// <summary>
        /// Değer altında / üstünde
        /// </summary>
        public int Rule1
        {
            get { return _rule1; }
            set { _rule1 = value; }
        }
        /// <summary>
        /// Parametre ihlali için
        /// </summary>
        public int Rule2
        {
            get { return _rule2; }
            set { _rule2 = value; }
        }
        /// <summary>
        /// Sureli veya suresiz mesele
        /// </summary>
        public int Rule3
        {
            get { return _rule3; }
            set { _rule3 = value; }
        }
        /// <summary>
        /// Rule2'ye ekleme yapan kısım
        /// </summary>
        public float HysteresisValue
        {
            // Gives Rule2 scaled by the Hysteresis percentage, e.g. Rule2 220 and Hysteresis 5
            // give 1100/100 = 11.0. The product is formed in int before the conversion, so only
            // the division can yield a fraction.
            get { return ((float)(_rule2 * _hysteresis) / 100); }
        }
        /// <summary>
        /// Yüzdelik
        /// </summary>
        public byte Hysteresis
        {
            // Taken as a whole percentage of Rule2 and limited to 0–255 by the byte type.
            get { return _hysteresis; }
            set { _hysteresis = value; }
        }
        /// <summary>
        /// 0:Yok 1:Var
        /// </summary>
        public byte Active
        {
            get { return _active; }
            set { _active = value; }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// RecordId is not set here and stays 0 until it is assigned.
        /// </summary>
        public RecordEvent_1_2_RuleEA(DateTime time, byte phase, byte type, byte unit, int rule1, int rule2, int rule3, byte hysteresis, byte active)
        {
            _time = time;
            _phase = phase;
            _type = type;
            _unit = unit;
            _rule1 = rule1;
            _rule2 = rule2;
            _rule3 = rule3;
            _hysteresis = hysteresis;
            _active = active;
        }
        /// <summary>
        /// Columns in Event_1_2_Rules order: RecordId, Time, Phase, Type, Unit, Rule1, Rule2, Rule3,
        /// Hysteresis, Active (a bit, read back as True/False).
        /// </summary>
        public RecordEvent_1_2_RuleEA(System.Data.DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _phase = byte.Parse(row[2].ToString());
            _type = byte.Parse(row[3].ToString());
            _unit = byte.Parse(row[4].ToString());
            _rule1 = int.Parse(row[5].ToString());
            _rule2 = int.Parse(row[6].ToString());
            _rule3 = int.Parse(row[7].ToString());
            _hysteresis = byte.Parse(row[8].ToString());
            _active = Convert.ToByte(Convert.ToBoolean(row[9].ToString()));
        }
        #endregion
    }
}
