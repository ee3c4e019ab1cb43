/*
 * Gathers six V12 record values into one holder, each exposed through a read-write property that
 * stores and returns its value directly, with no validation.
 */
namespace Norvavan.Tracking
{
    /// <summary>
    /// No constructor assigns the fields, so each property returns its type's default until a
    /// caller sets it.
    /// </summary>
    public class DeviceDataV12
    {
        private RecordMeasurementsV12 _measurements;
        private RecordCurrentValuesV12 _currentValues;
        private RecordEnergiesV12 _energies;
        private RecordSteps1V12 _steps1;
        private RecordSteps2V12 _steps2;
        private RecordParametersV12 _parameters;

        /// <summary>
        /// Each setter overwrites its field outright, so the last assignment wins and nothing
        /// checks the value given.
        /// </summary>
        public RecordMeasurementsV12 Measurements
        {
            get { return _measurements; }
            set { _measurements = value; }
        }

        public RecordCurrentValuesV12 CurrentValues
        {
            get { return _currentValues; }
            set { _currentValues = value; }
        }

        public RecordEnergiesV12 Energies
        {
            get { return _energies; }
            set { _energies = value; }
        }

        public RecordSteps2V12 Steps2
        {
            get { return _steps2; }
            set { _steps2 = value; }
        }

        public RecordSteps1V12 Steps1
        {
            get { return _steps1; }
            set { _steps1 = value; }
        }

        public RecordParametersV12 Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
    }
}
