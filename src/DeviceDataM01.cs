namespace Norvavan.Tracking
{
    /// <summary>
    /// داده های دستگاه 01
    /// </summary>
    class DeviceDataM01
    {
        RecordInstantValuesM01 _instantValues;
        RecordCurrentValuesM01 _currentValues;
        RecordDemandValuesM01 _demandValues;
        RecordPeakValuesM01 _peakValues;
        RecordEnergiesM01 _energies;
        RecordParametersM01 _parameters;
        /// <summary>
        /// مقادیر لحظه ای
        /// </summary>
        internal RecordInstantValuesM01 InstantValues
        {
            set { _instantValues = value; }
            get { return _instantValues; }
        }
        /// <summary>
        /// مقادیر جاری
        /// </summary>
        internal RecordCurrentValuesM01 CurrentValues
        {
            set { _currentValues = value; }
            get { return _currentValues; }
        }
        /// <summary>
        /// دیماند جاری (نمایش داده نمی شود)
        /// </summary>
        internal RecordDemandValuesM01 DemandValues
        {
            set { _demandValues = value; }
            get { return _demandValues; }
        }
        /// <summary>
        /// دیماند های قبلی (نمایش داده نمی شود)
        /// </summary>
        internal RecordPeakValuesM01 PeakValues
        {
            set { _peakValues = value; }
            get { return _peakValues; }
        }
        /// <summary>
        /// مقدارانرژی های هفتگی و ماهیانه
        /// </summary>
        internal RecordEnergiesM01 Energies
        {
            set { _energies = value; }
            get { return _energies; }
        }
        /// <summary>
        /// مقادیر ذخیره شده قبلی
        /// </summary>
        internal RecordParametersM01 Parameters
        {
            set { _parameters = value; }
            get { return _parameters; }
        }
    }
}
