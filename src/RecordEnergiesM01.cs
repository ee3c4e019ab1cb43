/*
 * Holds one energy reading as six 64-bit slots: slot 0 is a time counter and slots 1 to 5 are five
 * energy totals scaled by 10^6. A record is built either from a block of raw registers, whose
 * groups DataConvert2 joins into 64-bit numbers, or from a stored table row. SetEnergies turns a
 * raw reading into running totals by comparing it with the last raw reading in
 * TableLastEnergiesM01 and adding the step to the newest record of TableEnergiesM01. It then
 * writes this reading back as the new last raw reading. Because SetEnergies overwrites _values64
 * in place, the record holds totals, not raw values, after that call.
 */
using System;
using System.Data;
using System.Globalization;

namespace Norvavan.Tracking
{
    class RecordEnergiesM01 : IRecordEnergies
    {
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public long[] Values64
        {
            get { return _values64; }
            set { _values64 = value; }
        }

        /// <summary>
        /// The four status properties are constants: every read returns 1 and assignments are
        /// discarded.
        /// </summary>
        public byte StatusF1
        {
            get
            {
                return 1;
            }
            set
            {
                //empty
            }
        }

        public byte StatusF2
        {
            get
            {
                return 1;
            }
            set
            {
                //empty
            }
        }

        public byte StatusF3
        {
            get
            {
                return 1;
            }
            set
            {
                //empty
            }
        }

        public byte StatusTotal
        {
            get
            {
                return 1;
            }
            set
            {
                //empty
            }
        }

        /// <summary>
        /// Each Total property divides its slot by one million; for example a slot of
        /// 1002003004005000 gives 1002003004.005. Slot 0, the time counter, has no Total property.
        /// </summary>
        public double TotalActiveEnergy
        {
            get
            {
                return ((double)_values64[1] / (Math.Pow(10, 6)));
            }
        }

        public double TotalInductiveEnergy
        {
            get
            {
                return ((double)_values64[2] / (Math.Pow(10, 6)));
            }
        }

        public double TotalCapacitiveEnergy
        {
            get
            {
                return ((double)_values64[3] / (Math.Pow(10, 6)));
            }
        }

        public double TotalReactiveEnergy
        {
            get
            {
                return ((double)_values64[4] / (Math.Pow(10, 6)));
            }
        }

        public double TotalApparentEnergy
        {
            get
            {
                return ((double)_values64[5] / (Math.Pow(10, 6)));
            }
        }

        /// <summary>
        /// Registers read at 0x4000: [0..1] the time counter (high word first), then five energies
        /// of six three-digit groups each, joined by DataConvert2. A failed read (null) throws.
        /// </summary>
        public RecordEnergiesM01(DateTime time, int[] values)
        {
            _time = time;
            _values64 = new long[6];
            // Slot 0 joins the two 16-bit words into one 32-bit counter; for example words 0x0001
            // and 0x0002 give 0x00010002, that is 65538. Masking with 0xFFFF keeps a negative
            // register value from spreading sign bits into the high part.
            _values64[0] = ((long)(values[0] & 0xFFFF) << 16) | (long)(values[1] & 0xFFFF);
            for (int i = 1; i < 6; i++)
            {
                // Energy i starts at register 2 + (i - 1) * 6, so energy 1 uses registers 2 to 7
                // and energy 5 uses 26 to 31; values needs at least 32 entries.
                int j = 2 + (i - 1) * 6;
                _values64[i] = DataConvert2(values[j], values[j + 1], values[j + 2], values[j + 3], values[j + 4], values[j + 5]);
            }
        }

        /// <summary>
        /// Row of the Energies table: Id, Time, V64_1..V64_6 and the four status columns.
        /// </summary>
        public RecordEnergiesM01(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _values64 = new long[6];
            for (int i = 0; i < 6; i++)
                _values64[i] = (long)decimal.Parse(row[i + 2].ToString(), NumberStyles.Float);
        }

        /// <summary>
        /// Weights the groups by 10^15, 10^12, 10^9, 10^6 and 10^3, then adds the last group
        /// divided by 3.6 and truncated; for example (1, 2, 3, 4, 5, 0) gives 1002003004005000.
        /// </summary>
        private long DataConvert2(int energyEw, int energyEy, int energyCw, int energyCy, int powerW, int powerC)
        {
            return (energyEw * (long)Math.Pow(10, 15)) + (energyEy * (long)Math.Pow(10, 12)) + (energyCw * (long)Math.Pow(10, 9)) + (energyCy * (long)Math.Pow(10, 6)) + (powerW * (long)Math.Pow(10, 3)) + (long)(powerC / 3.6);
        }
                
        /// <summary>
        /// Adds the step since the last raw reading to the newest stored record and replaces the
        /// last raw reading with this one. period comes from parameter.Values32[3] and sets the
        /// tolerance period * 60 + 900 against the time counter.
        /// </summary>
        public bool SetEnergies(TableEnergiesM01 table, TableLastEnergiesM01 tableLast, RecordParametersM01 parameter)
        {
            RecordEnergiesM01 old;
            RecordLastEnergiesM01 last;
            int period;
            long deltaTime;
            byte type;                      //0: OldOk    1: Restart     2:IgnoreLastTime
            bool returnValue = true;

            // A null result from GetLastRecord passes the cast and counts as a zero base at the
            // summing step below.
            old = (RecordEnergiesM01)table.GetLastRecord();
            last = tableLast.GetRecord();
            period = parameter.Values32[3];

            // A zero time counter means no usable reading; copying the last raw values makes
            // deltaTime 0, which takes the no-step path, so the totals stay those of old.
            if (_values64[0] == 0 && last != null)
            {
                for (int i = 0; i < 6; i++)
                {
                    _values64[i] = last.Values64[i];
                }
            }

            //First time without any data in database
            if (last == null)
            {
                //Don't any change
                if (_values64[0] == 0)
                {
                    return false;
                }

                // With no earlier raw reading there is no step to add, so this record keeps its
                // raw values and they also seed the last reading.
                last = new RecordLastEnergiesM01(_values64);

                // Returns false when stored records already exist, though the last reading is
                // still rewritten below.
                if (table.GetRecordCount() > 0)
                {
                    returnValue = false;
                }
            }
            else
            {
                type = 0;

                // A positive deltaTime means the counter went backwards. With period 15 the
                // tolerance is 15 * 60 + 900 = 1800: a counter that rose gives type 0, a drop of 0
                // to 1800 gives type 1, and a larger drop gives type 2.
                deltaTime = last.Values64[0] - _values64[0];

                if (deltaTime < 0)
                {
                    type = 0;
                }
                else if (deltaTime <= (period * 60 + 900))
                {
                    type = 1;
                }
                else
                {
                    type = 2;
                }

                for (int i = 0; i < 6; i++)
                {
                    long val;
                    // Type 0 adds the rise of each raw counter, type 1 adds nothing, and type 2
                    // counts the whole current raw value as the step.
                    switch (type)
                    {
                        case 0:
                            val = _values64[i] - last.Values64[i];
                            break;
                        case 1:
                            val = 0;
                            break;
                        default:
                            val = _values64[i];
                            break;
                    }

                    last.Values64[i] = _values64[i];
                    // Slot 0 goes through the same step, so a stored time counter accumulates too;
                    // for example old 500 plus a rise from 1000 to 1060 stores 560.
                    _values64[i] = (old != null ? old._values64[i] : 0) + val;
                }
            }

            // Clearing before adding leaves this reading as the reference that the next call
            // compares against.
            tableLast.DeleteRecord();
            tableLast.AddRecord(last);

            return returnValue;
        }

        private long DataConvert3(int energyEw, int energyEy, int energyP)
        {
            // Adds the first two groups without weighting, scales the sum by 10^3 and adds the
            // third group divided by 3.6 and truncated; for example (1, 2, 0) gives 3000.
            return (((energyEw * (long)Math.Pow(10, 0)) + energyEy) * (long)Math.Pow(10, 3)) + (long)(energyP / 3.6);

        }

        private int _recordId;
        private DateTime _time;
        /// <summary>
        /// Slot 0 is the time counter and slots 1 to 5 are the energies scaled by 10^6.
        /// </summary>
        private long[] _values64;
    }
}
