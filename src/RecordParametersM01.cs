using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Cette classe vous permet d'enregistrer, de lire et d'effacer l'enregistrement des paramètres du M01
    /// </summary>
    internal class RecordParametersM01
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
        /// Date de l'enregistrement utilisée comme index dans la table SQL.
        /// </summary>
        private DateTime _time;
        public DateTime Time
        {
            get { return _time; }
        }

        /// <summary>
        /// Valeurs enregistrées.
        /// </summary>
        private int[] _values32;
        public int[] Values32
        {
            get { return _values32; }
            set { _values32 = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="DateTime">Valeur du champ DateTime.</param>
        /// <param name="Values32">Valeurs enregistrées.</param>
        public RecordParametersM01(DateTime DateTime, int[] Values32)
        {
            // A null array is rejected up front so the copy below never dereferences it.
            if (Values32 == null)
            {
                throw new NullReferenceException("Values32 null reference");
            }

            // Storage is always seven values, matching the seven registers read by ReadParameters;
            // an input longer than seven throws IndexOutOfRangeException, a shorter one leaves
            // trailing zeros.
            this._values32 = new int[7];
            this._time = DateTime;

            for (int i = 0; i < Values32.Length; i++)
            {
                this._values32[i] = Values32[i];
            }                        
        }

        /// <summary>
        /// Constructeur à partir d'une ligne de la table : RecordId, Time puis les sept valeurs.
        /// </summary>
        public RecordParametersM01(System.Data.DataRow row)
        {
            this._values32 = new int[7];
            this._recordId = int.Parse(row[0].ToString());
            this._time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < 7; i++)
            {
                this._values32[i] = int.Parse(row[i + 2].ToString());
            }
        }

        /// <summary>
        /// Compare deux instances de RecordParameters
        /// </summary>
        /// <param name="record">Record à comparer.</param>
        /// <returns>True si différent</returns>
        public bool Compare(RecordParametersM01 record)
        {
            // A null record counts as different, so a first reading is always treated as a change.
            if (record == null)
            {
                return true;
            }

            // Compares all seven stored values; the other record must hold at least seven values.
            for (int i = 0; i < _values32.Length; i++)
            {
                if (this._values32[i] != record.Values32[i])
                {
                    return true;
                }
            }

            return false;
        }        
    }
}
