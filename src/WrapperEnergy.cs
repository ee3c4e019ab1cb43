/*
 * Carries the settings and results of one energy report: the title, the date range, start and end
 * counters for import, export and combined energy, the tariff, the prices, two flags and a cancel
 * flag. It also holds total arrays for three-tariff and one-tariff calculations and three
 * EnergyInfo lists. Apart from ClearData it only stores values through properties. None of the
 * arrays or lists is created here, so callers must assign them before ClearData runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class WrapperEnergy
    {

        private string _title;
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        private double _startImportEnergyCounter;
        private double _endImportEnergyCounter;
        private double _startExportEnergyCounter;
        private double _endExportEnergyCounter;
        private double _startImpExpEnergyCounter;
        private double _endImpExpEnergyCounter;
        private bool _reactiveCheck;
        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        private bool _raporOlustur;
        /// <summary>
        /// Stored only; this class does not choose between the three-tariff and one-tariff arrays
        /// by it.
        /// </summary>
        private int _tariff;
        private float _oneTimePrice;
        private float _dayPrice;
        private float _puantPrice;
        private float _nightPrice;
        /// <summary>
        /// Exposed through Cancel; only callers act on it.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// ClearData indexes this as at least 4 by 9.
        /// </summary>
        private double[,] _totalEnergiesFor3Tariff;
        private double[] _totalEnergiesFor1Tariff;

        private double[,] _totalTimesFor3Tariff;
        private double[] _totalTimesFor1Tariff;

        /// <summary>
        /// Assigned from outside and cleared in place by ClearData, so any caller holding the same
        /// list sees it emptied.
        /// </summary>
        private List<EnergyInfo> _energyImportList;
        private List<EnergyInfo> _energyExportList;
        private List<EnergyInfo> _energyImportExportList;


        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }

        public bool RaporOlustur
        {
            get { return _raporOlustur; }
            set { _raporOlustur = value; }
        }


        public bool ReactiveCheck
        {
            get { return _reactiveCheck; }
            set { _reactiveCheck = value; }
        }

        public DateTime StartDateTime
        {
            get { return _startDateTime; }
            set { _startDateTime = value; }
        }

        public DateTime EndDateTime
        {
            get { return _endDateTime; }
            set { _endDateTime = value; }
        }

        public double StartImportEnergyCounter
        {
            get { return _startImportEnergyCounter; }
            set { _startImportEnergyCounter = value; }
        }

        public double EndImportEnergyCounter
        {
            get { return _endImportEnergyCounter; }
            set { _endImportEnergyCounter = value; }
        }

        public double StartExportEnergyCounter
        {
            get { return _startExportEnergyCounter; }
            set { _startExportEnergyCounter = value; }
        }

        public double EndExportEnergyCounter
        {
            get { return _endExportEnergyCounter; }
            set { _endExportEnergyCounter = value; }
        }

        public double StartImpExpEnergyCounter
        {
            get { return _startImpExpEnergyCounter; }
            set { _startImpExpEnergyCounter = value; }
        }

        public double EndImpExpEnergyCounter
        {
            get { return _endImpExpEnergyCounter; }
            set { _endImpExpEnergyCounter = value; }
        }

        public int Tariff
        {
            get { return _tariff; }
            set { _tariff = value; }
        }

        public float OneTimePrice
        {
            get { return _oneTimePrice; }
            set { _oneTimePrice = value; }
        }

        public float DayPrice
        {
            get { return _dayPrice; }
            set { _dayPrice = value; }
        }

        public float PuantPrice
        {
            get { return _puantPrice; }
            set { _puantPrice = value; }
        }

        public float NightPrice
        {
            get { return _nightPrice; }
            set { _nightPrice = value; }
        }

        public List<EnergyInfo> EnergyImportList
        {
            get { return _energyImportList; }
            set { _energyImportList = value; }
        }

        public List<EnergyInfo> EnergyExportList
        {
            get { return _energyExportList; }
            set { _energyExportList = value; }
        }

        public List<EnergyInfo> EnergyImportExportList
        {
            get { return _energyImportExportList; }
            set { _energyImportExportList = value; }
        }

        public double[,] TotalEnergiesFor3Tariff
        {
            get { return _totalEnergiesFor3Tariff; }
            set { _totalEnergiesFor3Tariff = value; }
        }

        public double[] TotalEnergiesFor1Tariff
        {
            get { return _totalEnergiesFor1Tariff; }
            set { _totalEnergiesFor1Tariff = value; }
        }

        public double[,] TotalTimesFor3Tariff
        {
            get { return _totalTimesFor3Tariff; }
            set { _totalTimesFor3Tariff = value; }
        }

        public double[] TotalTimesFor1Tariff
        {
            get {return _totalTimesFor1Tariff; }
            set { _totalTimesFor1Tariff = value; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// Zeroes only the first 4 by 9 cells of the three-tariff energy totals and empties the
        /// three lists. The one-tariff totals, both time arrays, the counters and the prices are
        /// left unchanged. An unassigned array or list causes a NullReferenceException, and an
        /// array smaller than 4 by 9 causes an IndexOutOfRangeException.
        /// </summary>
        public void ClearData()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    _totalEnergiesFor3Tariff[i, j] = 0.0;
                }
            }

            _energyImportList.Clear();
            _energyExportList.Clear();
            _energyImportExportList.Clear();
        }
    }


}
