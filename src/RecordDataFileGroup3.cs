using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Enregistrement d'un fichier de données du groupe 3
    /// </summary>
    internal class RecordDataFileGroup3 : IRecordValues
    {
        /// <summary>
        /// Données de l'enregistrement
        /// </summary>
        private List<object> _data;

        /// <summary>
        /// Public fields describing one data-file entry; the Data list is never assigned here and
        /// stays null.
        /// </summary>
        public DateTime _date;
        public float _value;
        public float _setValue;
        public byte _info;
        public byte _hrOrder;
        public bool _isFloat;

        public List<object> Data
        {
            get { return _data; }
        }
    }
}
