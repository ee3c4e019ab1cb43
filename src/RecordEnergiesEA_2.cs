using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Cette classe vous permet d'enregistrer, de lire et d'effacer l'enregistrement des energies EA-1000
    /// </summary>
    public class RecordEnergiesEA_2
    {
        /// <summary>
        /// Identifiant de l'enregistrement, généré dans la table Sql.
        /// </summary>
        private int _recordId;
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        /// <summary>
        /// Date de l'enregistrement.
        /// </summary>
        private DateTime _time;
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Énergie substituée active T1
        /// </summary>
        private long __2000;
        public long _2000
        {
            get { return __2000; }
            set { __2000 = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="Row">Ligne de table de base de données</param>
        public RecordEnergiesEA_2(DataRow Row)
        {
            // Any column count other than three leaves all fields at their defaults.
            if (Row.ItemArray.Length != 3)
            {
                return;
            }

            int.TryParse(Row[0].ToString(), out _recordId);
            // Unparsable text leaves each field at its default, such as DateTime.MinValue or zero.
            DateTime.TryParse(Row[1].ToString(), out _time);
            long.TryParse(Row[2].ToString(), out __2000);
        }
    }
}
