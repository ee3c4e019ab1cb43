/*
 * Tracks one threshold event across a stream of measurement records by storing the record ids of
 * three milestones. M1 is a record past Rule1 and M2 is a later record back past Rule2. M3 is a
 * record still past Rule2 with hysteresis at least Rule3 minutes after M2. In the M fields, -1
 * means that milestone is not yet reached. EventControl is called once per incoming record and
 * runs Control1, Control2 and the Rule3 step in that order, each gated by which milestones are
 * already set, so a single record can advance more than one stage. Every check scales raw integers
 * from Values32 by factors carried in the same record before comparing with the rule thresholds.
 */
using System;

namespace Norvavan.Tracking {
    /// <summary>
    /// Evento 1.2 FrontEnd del FW
    /// </summary>
    public class RecordEvent_1_2_EA {
        /// <summary>
        /// Id of the stored row this state came from; the int constructor leaves it at 0.
        /// </summary>
        private int _recordId;
        private int _ruleId;
        /// <summary>
        /// Stays -1 until Control1 sees a record past Rule1. While M2 is still -1, every further
        /// matching record replaces it, so it ends up holding the latest crossing before M2.
        /// </summary>
        private int _m1Id; //id RM inicial
        private int _m2Id; //id RM final
        private int _m3Id; //id RM calculo de histeresis
        /// <summary>
        /// Set to 1 together with M3 and 0 otherwise. It is kept as a byte but loaded from a
        /// boolean column.
        /// </summary>
        private byte _complete;
        public int RecordId {
            get { return _recordId; }
            set { _recordId = value; }
        }
        public int RuleId {
            get { return _ruleId; }
            set { _ruleId = value; }
        }
        public int M1Id {
            get { return _m1Id; }
            set { _m1Id = value; }
        }
        public int M2Id {
            get { return _m2Id; }
            set { _m2Id = value; }
        }
        public int M3Id {
            get { return _m3Id; }
            set { _m3Id = value; }
        }
        /// <summary>
        /// Set to 1 only by EventControl or Control3 once M3 is filled. Callers can test it to know
        /// the event needs no more records.
        /// </summary>
        public byte Complete {
            get { return _complete; }
            set { _complete = value; }
        }
        /// <summary>
        /// Columns in kb_EVENTS order: RecordId, RuleId, M1Id, M2Id, M3Id, Complete (a bit, read
        /// back as True/False).
        /// </summary>
        public RecordEvent_1_2_EA(System.Data.DataRow row) {
            // Each column goes through ToString and int.Parse, so a column whose text is not an
            // integer throws FormatException here.
            this._recordId = int.Parse(row[0].ToString());
            this._ruleId = int.Parse(row[1].ToString());
            this._m1Id = int.Parse(row[2].ToString());
            this._m2Id = int.Parse(row[3].ToString());
            this._m3Id = int.Parse(row[4].ToString());
            // Convert.ToBoolean on a string accepts only "True" or "False" (ignoring case and
            // surrounding spaces) and throws otherwise. ToByte then maps the result to 1 or 0.
            this._complete = Convert.ToByte(Convert.ToBoolean(row[5].ToString()));
        }
        /// <summary>
        /// Starts a fresh event for the given rule id with no milestones reached. RecordId is left
        /// at its default of 0.
        /// </summary>
        public RecordEvent_1_2_EA(int d) {
            this._ruleId = d;
            // -1 is the "not reached" marker that every gate in EventControl tests, so a new event
            // always starts at the Control1 stage.
            this._m1Id = this._m2Id = this._m3Id = -1;
            this._complete = 0;
        }
        /// <summary>
        /// Advances the event with one measurement record and returns false only for null inputs or
        /// when the Rule3 step rejects the record. The tmea argument is read only by Control3,
        /// which runs when Rule3 is nonzero.
        /// </summary>
        public bool EventControl(RecordEvent_1_2_RuleEA recordEvent_1_2_RuleEA, RecordMeasurementsEA recordMeasurementsEA, TableMeasurementsEA tmea) {
            try {
                // Null inputs leave all milestones untouched.
                if (recordEvent_1_2_RuleEA == null) return false;
                if (recordMeasurementsEA == null) return false;
                bool ret = true;

                // Control1 runs on every call until M2 is set, even if M1 already holds an id.
                // This is what lets M1 move forward to the newest crossing.
                if (this._m2Id == -1) {
                    this.Control1(recordEvent_1_2_RuleEA, recordMeasurementsEA);
                }
                // This is checked after Control1 on purpose. A record that just set M1 is tested
                // against Rule2 in the same call and can set M2 at once.
                if (this._m1Id != -1 && this._m2Id == -1) {
                    this.Control2(recordEvent_1_2_RuleEA, recordMeasurementsEA);
                }
                if (this._m2Id != -1 && this._m3Id == -1) {
                    // With Rule3 at 0 there is no waiting period: M3 reuses M2's id and the event
                    // completes on the same call that reached M2.
                    if (recordEvent_1_2_RuleEA.Rule3 == 0) {
                        this._m3Id = this._m2Id;
                        this._complete = 1;
                    } else {
                        // Only this branch can change ret. When it is not taken, the method
                        // returns true.
                        ret = this.Control3(recordEvent_1_2_RuleEA, recordMeasurementsEA, tmea);
                    }
                }

                return ret;
            } catch (System.Threading.ThreadAbortException ee) {
                // Only ThreadAbortException is caught, and it is rethrown. Any other exception
                // from parsing, indexing or the helpers reaches the caller.
                throw (ee);
            }
        }
        /// <summary>
        /// Comprobacion Valor RM Inicial
        /// </summary>
        private void Control1(RecordEvent_1_2_RuleEA recordEvent_1_2_RuleEA, RecordMeasurementsEA recordMeasurementsEA) {
            try {
                if (recordEvent_1_2_RuleEA == null || recordMeasurementsEA == null) return;

                // The voltage factor is Values32[0] divided by ten. For example, a raw 10 gives
                // vscale 1.0, and cscale is Values32[1] taken as it is.
                float vscale = recordMeasurementsEA.Values32[0] * 0.1f;
                int cscale = recordMeasurementsEA.Values32[1];

                // Type 0 (marked Bajada) sets M1 when the scaled value is below Rule1, and Type 1
                // (marked Subida) sets M1 when it is above Rule1. Any other Type or Unit leaves M1
                // unchanged.
                if (recordEvent_1_2_RuleEA.Type == 0) { //Bajada
                    switch (recordEvent_1_2_RuleEA.Unit) {
                        // Voltage is read at offset 3 plus Phase. For example, raw 2300 with
                        // vscale 1.0 gives 2300 × 1.0 × 0.1 = 230, which is compared with Rule1.
                        case 0: if (recordMeasurementsEA.Values32[3 + recordEvent_1_2_RuleEA.Phase] * vscale * 0.1 < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break; /*V*/
                        // Current is read at offset 6 plus Phase and scaled by cscale/1000. For
                        // example, raw 1000 with cscale 5 gives 5.
                        case 1: if (recordMeasurementsEA.Values32[6 + recordEvent_1_2_RuleEA.Phase] * cscale * 0.001 < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break; /*A */
                        // Units 2 to 4 read offsets 9, 12 and 15 plus Phase and multiply by both
                        // factors. For example, raw 40 with cscale 5 and vscale 1.0 gives 200.
                        case 2: if (recordMeasurementsEA.Values32[9 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*VA*/
                        case 3: if (recordMeasurementsEA.Values32[12 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*W*/
                        case 4: if (recordMeasurementsEA.Values32[15 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*VAR*/
                        // Units 5 to 7 read the fixed slots 26, 27 and 28, so Phase has no effect
                        // on them.
                        case 5: if (recordMeasurementsEA.Values32[26] * cscale * vscale < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*PF PosW*/
                        case 6: if (recordMeasurementsEA.Values32[27] * cscale * vscale < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*PF NegW*/
                        case 7: if (recordMeasurementsEA.Values32[28] * cscale * vscale < recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*PF PosVar*/
                    }
                } else if (recordEvent_1_2_RuleEA.Type == 1) { //Subida
                    switch (recordEvent_1_2_RuleEA.Unit) {
                        case 0: if (recordMeasurementsEA.Values32[3 + recordEvent_1_2_RuleEA.Phase] * vscale * 0.1 > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*V*/
                        case 1: if (recordMeasurementsEA.Values32[6 + recordEvent_1_2_RuleEA.Phase] * cscale * 0.001 > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*A */
                        case 2: if (recordMeasurementsEA.Values32[9 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*VA*/
                        case 3: if (recordMeasurementsEA.Values32[12 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*W*/
                        case 4: if (recordMeasurementsEA.Values32[15 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*VAR*/
                        case 5: if (recordMeasurementsEA.Values32[26] * cscale * vscale > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*PF PosW*/
                        case 6: if (recordMeasurementsEA.Values32[27] * cscale * vscale > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*PF NegW*/
                        case 7: if (recordMeasurementsEA.Values32[28] * cscale * vscale > recordEvent_1_2_RuleEA.Rule1) this._m1Id = recordMeasurementsEA.RecordId; break;  /*PF PosVar*/
                    }
                }
            } catch (System.Threading.ThreadAbortException ee) {
                throw (ee);
            }
        }
        /// <summary>
        /// Comprobacion Valor RM Final
        /// </summary>
        private void Control2(RecordEvent_1_2_RuleEA recordEvent_1_2_RuleEA, RecordMeasurementsEA recordMeasurementsEA) {
            try {
                if (recordEvent_1_2_RuleEA == null || recordMeasurementsEA == null) return;

                // Uses the same scaling and slots as Control1 but compares against Rule2 with the
                // directions reversed. It looks for the value coming back after the M1 crossing.
                float vscale = recordMeasurementsEA.Values32[0] * 0.1f;
                int cscale = recordMeasurementsEA.Values32[1];

                // Type 0 needs the value to rise above Rule2, while Type 1 needs it to fall below
                // Rule2. Each match overwrites M2, but EventControl stops calling this once M2 is
                // set.
                if (recordEvent_1_2_RuleEA.Type == 0) { //Bajada
                    switch (recordEvent_1_2_RuleEA.Unit) {
                        case 0: if (recordMeasurementsEA.Values32[3 + recordEvent_1_2_RuleEA.Phase] * vscale * 0.1 > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*V*/
                        case 1: if (recordMeasurementsEA.Values32[6 + recordEvent_1_2_RuleEA.Phase] * cscale * 0.001 > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*A */
                        case 2: if (recordMeasurementsEA.Values32[9 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*VA*/
                        case 3: if (recordMeasurementsEA.Values32[12 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*W*/
                        case 4: if (recordMeasurementsEA.Values32[15 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*VAR*/
                        case 5: if (recordMeasurementsEA.Values32[26] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*PF PosW*/
                        case 6: if (recordMeasurementsEA.Values32[27] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*PF NegW*/
                        case 7: if (recordMeasurementsEA.Values32[28] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*PF PosVar*/
                    }
                } else if (recordEvent_1_2_RuleEA.Type == 1) { //Subida
                    switch (recordEvent_1_2_RuleEA.Unit) {
                        case 0: if (recordMeasurementsEA.Values32[3 + recordEvent_1_2_RuleEA.Phase] * vscale * 0.1 < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*V*/
                        case 1: if (recordMeasurementsEA.Values32[6 + recordEvent_1_2_RuleEA.Phase] * cscale * 0.001 < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*A */
                        case 2: if (recordMeasurementsEA.Values32[9 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*VA*/
                        case 3: if (recordMeasurementsEA.Values32[12 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*W*/
                        case 4: if (recordMeasurementsEA.Values32[15 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*VAR*/
                        case 5: if (recordMeasurementsEA.Values32[26] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*PF PosW*/
                        case 6: if (recordMeasurementsEA.Values32[27] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*PF NegW*/
                        case 7: if (recordMeasurementsEA.Values32[28] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2) this._m2Id = recordMeasurementsEA.RecordId; break;  /*PF PosVar*/
                    }
                }
            } catch (System.Threading.ThreadAbortException ee) {
                throw (ee);
            }
        }
        /// <summary>
        /// Comprobacion Valor RM Final con Histeresis
        /// </summary>
        private bool Control3(RecordEvent_1_2_RuleEA recordEvent_1_2_RuleEA, RecordMeasurementsEA recordMeasurementsEA, TableMeasurementsEA tmea) {
            try {
                // Null inputs report success so that EventControl does not signal a rejection.
                if (recordEvent_1_2_RuleEA == null || recordMeasurementsEA == null) return true;

                float vscale = recordMeasurementsEA.Values32[0] * 0.1f;
                int cscale = recordMeasurementsEA.Values32[1];

                // Becomes true only when the current value is still past Rule2, widened by the
                // hysteresis margin.
                bool compleet = false;

                if (recordEvent_1_2_RuleEA.Type == 0) { //Bajada
                    switch (recordEvent_1_2_RuleEA.Unit) {
                        // For Type 0 the threshold is Rule2 minus HysteresisValue. For example,
                        // with Rule2 220 and hysteresis 5, a reading of 217 passes because 217 >
                        // 215.
                        case 0: if (recordMeasurementsEA.Values32[3 + recordEvent_1_2_RuleEA.Phase] * vscale * 0.1 > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*V*/
                        case 1: if (recordMeasurementsEA.Values32[6 + recordEvent_1_2_RuleEA.Phase] * cscale * 0.001 > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*A */
                        case 2: if (recordMeasurementsEA.Values32[9 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*VA*/
                        case 3: if (recordMeasurementsEA.Values32[12 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*W*/
                        case 4: if (recordMeasurementsEA.Values32[15 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*VAR*/
                        case 5: if (recordMeasurementsEA.Values32[26] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*PF PosW*/
                        case 6: if (recordMeasurementsEA.Values32[27] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*PF NegW*/
                        case 7: if (recordMeasurementsEA.Values32[28] * cscale * vscale > recordEvent_1_2_RuleEA.Rule2 - recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*PF PosVar*/
                    }
                } else if (recordEvent_1_2_RuleEA.Type == 1) { //Subida
                    switch (recordEvent_1_2_RuleEA.Unit) {
                        // For Type 1 the threshold is Rule2 plus HysteresisValue. For example,
                        // with Rule2 250 and hysteresis 5, a reading of 253 passes because 253 <
                        // 255.
                        case 0: if (recordMeasurementsEA.Values32[3 + recordEvent_1_2_RuleEA.Phase] * vscale * 0.1 < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*V*/
                        case 1: if (recordMeasurementsEA.Values32[6 + recordEvent_1_2_RuleEA.Phase] * cscale * 0.001 < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*A */
                        case 2: if (recordMeasurementsEA.Values32[9 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*VA*/
                        case 3: if (recordMeasurementsEA.Values32[12 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*W*/
                        case 4: if (recordMeasurementsEA.Values32[15 + recordEvent_1_2_RuleEA.Phase] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*VAR*/
                        case 5: if (recordMeasurementsEA.Values32[26] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*PF PosW*/
                        case 6: if (recordMeasurementsEA.Values32[27] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*PF NegW*/
                        case 7: if (recordMeasurementsEA.Values32[28] * cscale * vscale < recordEvent_1_2_RuleEA.Rule2 + recordEvent_1_2_RuleEA.HysteresisValue) compleet = true; break;  /*PF PosVar*/
                    }
                }
                // The elapsed time is measured from the M2 record, which is looked up by id
                // through tmea, to the current record.
                if (compleet) {
                    //Calculo Tiempo, entre M2 y M3 >= Rule3 minutos
                    RecordMeasurementsEA recordMeasurementsEA1 = tmea.GetRecord(this._m2Id);
                    // If the M2 record cannot be found, the method returns false and leaves M3 at
                    // -1, so the next call tries again.
                    if (recordMeasurementsEA1 == null) return false;
                    // TotalMinutes is fractional. For example, M2 at 10:00 and a record at 10:15
                    // gives 15.0, which meets a Rule3 of 15, while 10:14:30 gives 14.5 and does
                    // not.
                    if (recordMeasurementsEA.Time.Subtract(recordMeasurementsEA1.Time).TotalMinutes >= (recordEvent_1_2_RuleEA.Rule3)) {
                        this._m3Id = recordMeasurementsEA.RecordId;
                        this.Complete = 1;
                        return true;
                    } else return true;
                }
                // Reached when the value fails the hysteresis test, or when Type or Unit match
                // none of the cases. EventControl passes this false on to its caller.
                return false;
            } catch (System.Threading.ThreadAbortException ee) {
                throw (ee);
            }
        }
    }
}
