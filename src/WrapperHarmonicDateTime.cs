/*
 * Holds one timestamp together with two optional harmonic record references, their two integer ids
 * and two scale values, all as plain read-write properties. A new instance starts with the current
 * UTC time, null records and ids of -1, and callers fill in the rest.
 */
using System;

namespace Norvavan.Tracking
{
    public class WrapperHarmonicDateTime
    {
        private DateTime _time;
        private RecordHarmonics1EA _recordHarmonics1EA;
        private RecordHarmonics2EA _recordHarmonics2EA;
        private int _ctrf;
        private float _vtrf;
        private int _rh1Id;
        private int _rh2Id;

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        internal  RecordHarmonics1EA RecordHarmonics1EA
        {
            get { return _recordHarmonics1EA; }
            set { _recordHarmonics1EA = value; }
        }

        internal RecordHarmonics2EA RecordHarmonics2EA
        {
            get { return _recordHarmonics2EA; }
            set { _recordHarmonics2EA = value; }
        }

        public int CTRF { 
            get { return _ctrf; }
            set { _ctrf = value; }
        }

        public float VTRF
        {
            get { return _vtrf; }
            set { _vtrf = value; }
        }

        public int Rh1Id
        {
            get {
                return _rh1Id; 
            }
            set {
                _rh1Id = value;
            }
        }

        public int Rh2Id
        {
            get
            {
                return _rh2Id;
            }
            set
            {
                _rh2Id = value;
            }
        }

        public WrapperHarmonicDateTime()
        {
            // The default is UTC, not local time, so callers mixing this with local DateTime
            // values must convert first.
            _time = DateTime.UtcNow;
            _recordHarmonics1EA = null;
            _recordHarmonics2EA = null;
            // Ids start at -1 next to null records, so an untouched instance differs from one
            // whose ids were set, even to 0.
            _rh1Id = _rh2Id = -1;
        }

    }
}
