/*
 * Holds eleven record objects together as one container: measurements, current values, energies,
 * three step records, parameters, two harmonics records, harmonic events and alarm counters.
 * Nothing is loaded or computed here. A caller fills each slot through its property setter, and
 * readers get the same references back through the getters.
 */
namespace Norvavan.Tracking
{
    public class DeviceDataV18
    {
        #region Member Variables
        /// <summary>
        /// None of the backing fields is initialised, so each stays null until its property setter
        /// is called.
        /// </summary>
        RecordMeasurementsV18 _measurements;
        RecordCurrentValuesV18 _currentValues;
        RecordEnergiesV18 _energies;
        RecordSteps1V18 _steps1;
        RecordSteps2V18 _steps2;
        RecordSteps3 _steps3;
        RecordParametersV18 _parameters;
        RecordHarmonics1V18 _harmonics1;
        RecordHarmonics2V18 _harmonics2;
        RecordHarmonicEvents _harmonicEvents;
        RecordAlarmCounters _alarmCounters;
        #endregion

        #region Propeties

        public RecordMeasurementsV18 Measurements
        {
            get { return _measurements; }
            set { _measurements = value; }
        }

        public RecordCurrentValuesV18 CurrentValues
        {
            get { return _currentValues; }
            set { _currentValues = value; }
        }

        public RecordEnergiesV18 Energies
        {
            get { return _energies; }
            set { _energies = value; }
        }

        public RecordSteps1V18 Steps1
        {
            get { return _steps1; }
            set { _steps1 = value; }
        }

        public RecordSteps2V18 Steps2
        {
            get { return _steps2; }
            set { _steps2 = value; }
        }

        public RecordSteps3 Steps3
        {
            get { return _steps3; }
            set { _steps3 = value; }
        }

        public RecordParametersV18 Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public RecordHarmonics1V18 Harmonics1
        {
            get { return _harmonics1; }
            set { _harmonics1 = value; }
        }

        public RecordHarmonics2V18 Harmonics2
        {
            get { return _harmonics2; }
            set { _harmonics2 = value; }
        }

        public RecordHarmonicEvents HarmonicEvents
        {
            get { return _harmonicEvents; }
            set { _harmonicEvents = value; }
        }

        public RecordAlarmCounters AlarmCounters
        {
            get { return _alarmCounters; }
            set { _alarmCounters = value; }
        }
        #endregion

        /// <summary>
        /// The body is an empty statement, so a new instance has every record set to null, and code
        /// that reads a property before assigning it must handle null.
        /// </summary>
        public DeviceDataV18()
        {
            ;
        }
    }
}
