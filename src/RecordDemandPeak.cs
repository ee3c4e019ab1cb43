/*
 * Carries a set of peak readings as three parallel arrays, one of flags, one of float values and
 * one of time stamps. Each array has a plain get/set property that neither copies nor checks what
 * it is given. Static string tables give each value index a name: a relative and an absolute table
 * for single-phase meters, and the same pair for most meters. The two unit tables have 27 and 11
 * entries, the same counts as the absolute single-phase and absolute general label tables, so one
 * index serves both. Every label ends in a space, so text appended to it stays separated.
 */
namespace Norvavan.Tracking {
    using System;

    /// <summary>
    /// Männän demand piikkiarvot ja niiden ajankohdat sisältävä tietueluokka
    /// </summary>
    internal class RecordDemandPeak {
        /// <summary>
        /// All three arrays start as null and stay null until their setter runs, so readers must
        /// check for null before indexing. Nothing here ties their lengths together, so code
        /// reading them by a shared index has to confirm the lengths match.
        /// </summary>
        private bool[] _boolenValues = null;
        private float[] _floatValues = null;
        private DateTime[] _dateTimeValues = null;

        /// <summary>
        /// The getter hands back the stored array reference, so element changes made through it
        /// alter this record's data.
        /// </summary>
        public float[] FloatValues {
            get {
                return this._floatValues;
            }
            // The setter keeps the caller's array as is, so later changes the caller makes to that
            // array show through FloatValues.
            set {
                this._floatValues = value;
            }
        }

        /// <summary>
        /// Same pass-through behaviour as FloatValues, applied to the flag array.
        /// </summary>
        public bool[] BoolenValues {
            get {
                return this._boolenValues;
            }
            set {
                this._boolenValues = value;
            }
        }

        /// <summary>
        /// Same pass-through behaviour for the time stamps: entries are kept as given, with no
        /// time-zone conversion here.
        /// </summary>
        public DateTime[] DateTimeValues {
            get {
                return this._dateTimeValues;
            }
            set {
                this._dateTimeValues = value;
            }
        }

        /// <summary>
        /// Suhdeellinen PhaseValueType vain yksivaihemittareille
        /// </summary>
        public static string[] PhaseValueTypes = new string[] {
            /*0*/ "IL1 peak ",
            /*1*/ "IL1 tim ",
            /*2*/ "U peak ",
            /*3*/ "U tim ",
            /*4*/ "P peak ",
            /*5*/ "+kvar peak ",
            /*6*/ "Lag phi peak ",
            /*7*/ "P+ peak ",
            /*8*/ "Tamper tim "
        };

        /// <summary>
        /// Suhteellinen PhaseValueType useimmille mittareille
        /// </summary>
        public static string[] PublicValueTypes = new string[] {
            /*0*/ "IL1 peak ",
            /*1*/ "IL2 peak ",
            /*2*/ "IL3 peak ",
            /*3*/ "IN peak ",
            /*4*/ "U peak ",
            /*5*/ "U tim ",
            /*6*/ "P peak ",
            /*7*/ "+kvar peak ",
            /*8*/ "ULNC peak ",
            /*9*/ "+kvar peak ",
            /*10*/ "P+ peak ",
        };

        /// <summary>
        /// Absoluuttinen PhaseValueType vain yksivaihemittareille
        /// </summary>
        public static string[] PhaseValueTypes2 = new string[] {
            /*0*/ "IL1 peak ",
            /*1*/ "IL1 tim ",
            /*2*/ "U peak ",
            /*3*/ "U tim ",
            /*4*/ "Last U ",
            /*5*/ "Average U ",
            /*6*/ "P peak ",
            /*7*/ "P tim ",
            /*8*/ "Last P ",
            /*9*/ "Average P ",
            /*10*/ "+kvar peak ",
            /*11*/ "+kvar tim ",
            /*12*/ "Last +kvar ",
            /*13*/ "Average +kvar ",
            /*14*/ "Lag phi peak ",
            /*15*/ "Lag phi tim ",
            /*16*/ "P+ peak ",
            /*17*/ "P+ tim ",
            /*18*/ "Lag phi ",
            /*19*/ "P+ ",
            /*20*/ "Angle ",
            /*21*/ "Lag phi unused ",
            /*22*/ "P+ unused ",
            /*23*/ "Angle unused ",
            /*24*/ "Tamper tim ",
            /*25*/ "Cover tim ",
            /*26*/ "Short tim "
        };

        /// <summary>
        /// Absoluuttinen PhaseValueType useimmille mittareille
        /// </summary>
        public static string[] PublicValueTypes2 = new string[] {
            /*0*/ "IL1 peak ",
            /*1*/ "IL2 peak ",
            /*2*/ "IL3 peak ",
            /*3*/ "IN peak ",
            /*4*/ "Max IL ",
            /*5*/ "Last U ",
            /*6*/ "Last I ",
            /*7*/ "Last cos ",
            /*8*/ "Average cos ",
            /*9*/ "Last +kvar ",
            /*10*/ "Average +kvar "
        };

        /// <summary>
        /// Yksivaihemittarin arvojen yksiköt
        /// </summary>
        public static string[] PhaseValueTypeUnits = new string[] {
            /*0*/ "A", /*1*/ "A", /*2*/ "A", /*3*/ "V", /*4*/ "V", /*5*/ "V", 
            /*6*/ "kW", /*7*/ "kW", /*8*/ "kW", /*9*/ "kW", /*10*/ "kW", /*11*/ "kW",
            /*12*/ "kvar",/*13*/ "kvar",/*14*/ "kvar",/*15*/ "kvar",/*16*/ "kvar",/*17*/ "kvar",
            /*18*/ "Deg", /*19*/ "Deg", /*20*/ "Deg", /*21*/ "Min", /*22*/ "Min", /*23*/ "Min",
            /*24*/ "Min", /*25*/ "Min", /*26*/ "Min"
        };

        /// <summary>
        /// Useimpien mittareiden arvojen yksiköt
        /// </summary>
        public static string[] PublicValueTypeUnits = new string[] {
            /*0*/ "A", /*1*/ "A", /*2*/ "A", /*3*/ "V", /*4*/ "kW", /*5*/ "kW",
            /*6*/ "kvar", /*7*/ "kvar", /*8*/ "kvar", /*9*/ "kvar", /*10*/ "Deg"
        };
    }
}
