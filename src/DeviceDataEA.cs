namespace Norvavan.Tracking
{
    /// <summary>
    /// Cette classe contient les données des tables associées à un dispositif K-37 EA-1000
    /// </summary>
    public class DeviceDataEA
    {
        /// <summary>
        /// Enregistrement de la table MEASUREMENTS
        /// </summary>
        private RecordMeasurementsEA _measurements;
        /// <summary>
        /// Each member holds one record from its matching table; all stay null until assigned,
        /// since the constructor sets nothing.
        /// </summary>
        internal RecordMeasurementsEA Measurements
        {
            get { return _measurements; }
            set { _measurements = value; }
        }

        /// <summary>
        /// Enregistrement de la table CURRENTVALUES
        /// </summary>
        private RecordCurrentValuesEA _currentValues;
        internal RecordCurrentValuesEA CurrentValues
        {
            get { return _currentValues; }
            set { _currentValues = value; }
        }

        /// <summary>
        /// Enregistrement de la table ENERGIES
        /// </summary>
        private RecordEnergiesEA _energies;
        internal RecordEnergiesEA Energies
        {
            get { return _energies; }
            set { _energies = value; }
        }

        /// <summary>
        /// Enregistrement de la table PARAMETERS
        /// </summary>
        private RecordParametersEA _parameters;
        internal RecordParametersEA Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Enregistrement de la table HARMONICS1
        /// </summary>
        private RecordHarmonics1EA _harmonics1;
        internal RecordHarmonics1EA Harmonics1
        {
            get { return _harmonics1; }
            set { _harmonics1 = value; }
        }

        /// <summary>
        /// Enregistrement de la table HARMONICS2
        /// </summary>
        private RecordHarmonics2EA _harmonics2;
        internal RecordHarmonics2EA Harmonics2
        {
            get { return _harmonics2; }
            set { _harmonics2 = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public DeviceDataEA(){}
    }
}
