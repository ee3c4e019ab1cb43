/*
 * Follows one rule through up to four stages of readings, keeping the record id of the reading
 * that reached each stage in _m1Id to _m4Id, with -1 meaning not reached. EventControl is called
 * once per reading. It uses Control1 to find a reading past Rule1, Control2 to find one at or past
 * Rule2 with the comparison turned round, and Control3 to find one meeting the Rule4 return test
 * with hysteresis. It then compares the minutes between stored stages against Rule3 to decide
 * success and, when the episode closes, sets _m4Id and _complete. The stage ids persist between
 * calls, so one instance tracks a single episode across successive readings, and the measurement
 * table is used to fetch stored readings by id.
 */
using System;
namespace Norvavan.Tracking
{
    /// <summary>
    /// Tracks any periodically fluctuating value like frequency or current if it stay beyond a certain point.
    /// </summary>
    public class RecordEvent_3_4_EA
    {
        #region Variables
        /// <summary>
        /// Row id. The ruleId constructor leaves it at 0.
        /// </summary>
        private int _recordId;
        private int _ruleId;
        /// <summary>
        /// Latest reading found beyond Rule1. Control1 overwrites it on each such reading while
        /// _m2Id is still -1.
        /// </summary>
        private int _m1Id;
        private int _m2Id;
        /// <summary>
        /// Set by Control3 on each passing reading, or copied from _m2Id when EventControl takes
        /// the stage 2 reading as the return point.
        /// </summary>
        private int _m3Id;
        private int _m4Id;
        /// <summary>
        /// Apart from values read from a row or set through Complete, this class assigns only 0 and
        /// 1.
        /// </summary>
        private byte _complete; //0:Parametre aralığına dönmedi, 1:Parametre aralığına dönüldü, 2:Süre bitti
        /// <summary>
        /// Reading period in minutes from the last EventControl call. It is neither read from nor
        /// written to a row, so Control4 needs EventControl to have run first.
        /// </summary>
        private int _interval;
        #endregion

        #region Properties
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }
        public int RuleId
        {
            get { return _ruleId; }
            set { _ruleId = value; }
        }
        public int M1Id
        {
            get { return _m1Id; }
            set { _m1Id = value; }
        }
        public int M2Id
        {
            get { return _m2Id; }
            set { _m2Id = value; }
        }
        public int M3Id
        {
            get { return _m3Id; }
            set { _m3Id = value; }
        }
        public int M4Id
        {
            get { return _m4Id; }
            set { _m4Id = value; }
        }
        public byte Complete
        {
            get { return _complete; }
            set { _complete = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// All four stage ids start at -1. EventControl relies on -1 to decide which stage the
        /// current reading is tested against.
        /// </summary>
        /// <summary>
        /// Columns in Events_3_4_EA order: recordId, ruleId, m1Id to m4Id, complete, timeStamp. The
        /// rows AddRecord(ruleId) writes hold NULL ids, read as -1 like a new record, and
        /// complete 0.
        /// </summary>
        public RecordEvent_3_4_EA(System.Data.DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _ruleId = int.Parse(row[1].ToString());
            // DBNull.ToString() gives an empty string, which is what this test catches. Any other
            // non-numeric text throws FormatException.
            _m1Id = row[2].ToString() == "" ? -1 : int.Parse(row[2].ToString());
            _m2Id = row[3].ToString() == "" ? -1 : int.Parse(row[3].ToString());
            _m3Id = row[4].ToString() == "" ? -1 : int.Parse(row[4].ToString());
            _m4Id = row[5].ToString() == "" ? -1 : int.Parse(row[5].ToString());
            // A missing value counts as 0, the not-yet-finished state.
            _complete = row[6].ToString() == "" ? (byte)0 : byte.Parse(row[6].ToString());
        }
        /// <summary>
        /// RecordId stays 0 until assigned.
        /// </summary>
        public RecordEvent_3_4_EA(int ruleId)
        {
            _ruleId = ruleId;
            _m1Id = _m2Id = _m3Id = _m4Id = -1;
            _complete = 0;

        }
        #endregion
        #region Methods
        /// <summary>
        /// Parametrea aralığına geri dönmüş olup olmadığını kontrol eder.
        /// </summary>
        /// <param name="interval">Ölçüm aralığı dakika cinsinden</param>
        /// <param name="rule"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public bool EventControl(int interval, RecordEvent_3_4_RuleEA rule, RecordMeasurementsEA measurement, TableMeasurementsEA MeasurementTable)
        {
            // Only ThreadAbortException is caught, and it is rethrown. Any other exception,
            // including the failed lookups below, reaches the caller.
            try
            {
                // result records whether this call found or assumed the return point. success
                // starts true, so a reading that moves no stage returns true.
                bool control1 = false; bool control2 = false; bool result = false;
                _interval = interval;
                // Null input returns false and leaves every stage as it was.
                if (rule == null || measurement == null) return false;
                bool success = true;
                #region Kurala Uyan Degeri Bul
                // Stage 1 is re-checked on each reading until stage 2 is reached, so _m1Id ends at
                // the latest reading past Rule1.
                if (_m2Id == -1) control1 = Control1(rule, measurement);

                // Kural3 için bakılan değer
                if (_m1Id != -1 && _m2Id == -1 && !control1)
                    control2 = Control2(rule, measurement);
                // When this reading has just set _m2Id and Rule3 or Rule5 is 0, the same reading
                // also becomes stage 3. Setting result then keeps the stage 4 block below from
                // running in this call. If neither is 0, stage 3 waits for the next reading.
                if (control2)
                {

                    if (_m2Id != -1 && _m3Id == -1 && (rule.Rule3 == 0 || rule.Rule5 == 0))
                    {
                        _m3Id = _m2Id;
                        result = true;
                    }
                }
                else if (_m2Id != -1 && _m3Id == -1)
                {
                    // Runs only when stage 2 was set by an earlier call and Control2 was skipped.
                    // A reading that has not returned makes this call return false. A reading that
                    // has returned becomes _m3Id, and result then skips the stage 4 block until
                    // the next call.
                    result = Control3(rule, measurement, MeasurementTable);
                    if (!result) success = false;
                }
                #endregion
                #region Kayıt Dönene Kadar Geçen Süreyi Bul
                RecordMeasurementsEA record2;
                DateTime time;
                int timeInterval;
                RecordMeasurementsEA record3;
                int timeMinute;

                // Runs on later calls once stage 3 is set and stage 4 is not.
                if (_m3Id != -1 && _m4Id == -1 && !(result))
                {
                    // Repeated on each reading; on a pass Control3 moves _m3Id to the current
                    // reading.
                    result = Control3(rule, measurement, MeasurementTable);
                    record2 = MeasurementTable.GetRecord(_m2Id);
                    // A missing stage 2 reading throws instead of returning false.
                    if (record2 == null) throw new Exception("Kural ölçüm bulunamadı");
                    // The reading still meets the return test, so the episode stays open and only
                    // the minutes since the stage 2 reading are checked.
                    if (result)
                    {
                        // result 1 ise eger - dönen kayıt için hesap yap
                        time = measurement.Time.AddSeconds(-1 * (measurement.Time.Second));
                        // Whole seconds are dropped from the reading time and the int cast
                        // truncates TotalMinutes. A reading at 10:20:37 against a stage 2 reading
                        // at 10:02:00 gives 18, which fails a Rule3 of 15 when Rule5 is 0.
                        timeInterval = (int)time.Subtract(record2.Time).TotalMinutes;
                        // With Rule5 0 the limit is Rule3 minutes. Any other Rule5 allows up to
                        // Rule3 + 999 * _interval, for example 15 + 999 * 5 = 5010 for Rule3 15
                        // and _interval 5.
                        if (rule.Rule5 == 0)
                        {
                            if (timeInterval > rule.Rule3) { success = false; }
                        }
                        else if (timeInterval > rule.Rule3 + 999 * _interval)
                        { success = false; }
                    }
                    else
                    {
                        // The reading no longer meets the return test, so the span from the stage
                        // 2 reading to the stage 3 reading decides whether the episode closes.
                        // That span uses the stored times without dropping seconds.
                        record3 = MeasurementTable.GetRecord(_m3Id);
                        if (record3 == null) throw new Exception("Kural ölçüm bulunamadı");
                        timeMinute = (int)record3.Time.Subtract(record2.Time).TotalMinutes;
                        if (rule.Rule5 == 0)
                        {
                            if (timeMinute > rule.Rule3)
                            { success = false; }
                        }
                        else
                        {
                            // With Rule5 set, the span must lie between Rule3 and Rule3 + 999 *
                            // _interval inclusive.
                            if (timeMinute < rule.Rule3 || timeMinute > rule.Rule3 + 999 * _interval)
                            { success = false; }
                        }
                        // Only a passing span records the current reading as stage 4 and marks the
                        // record complete. A failing one leaves stage 4 at -1, so later readings
                        // come back into this block.
                        if (success)
                        {
                            _m4Id = measurement.RecordId;
                            _complete = 1;
                        }
                    }
                }
                #endregion
                return success;
            }
            catch (System.Threading.ThreadAbortException tae) { throw tae; }
        }
        /// <summary>
        /// Kural1'e uygun değeri kontrol eder
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private bool Control1(RecordEvent_3_4_RuleEA rule, RecordMeasurementsEA measurement)
        {
            bool result = false;
            try
            {
                if (rule == null || measurement == null)
                    return result;
                // The selected value is scaled by v, which is Values32[0] times 0.1, and by ci,
                // which is Values32[1]. For example, Values32[0] 10 gives v 1.0, so with Unit 0
                // and Phase 1 a Values32[4] of 2300 reads 2300 * 1.0 * 0.1 = 230.
                float v = (float)measurement.Values32[0] * 0.1f;
                int ci = measurement.Values32[1];
                // Type 2 matches below Rule1 and Type 3 above it. Any other Type, or a Unit above
                // 7, matches nothing and leaves _m1Id unchanged.
                if (rule.Type == 2)
                {
                    switch (rule.Unit)
                    {
                        // Units 0 to 4 read Values32 at base 3, 6, 9, 12 or 15 plus Phase, so with
                        // Phase 0 to 2 unit 0 reads slots 3 to 5. Units 5 to 7 read the fixed
                        // slots 26 to 28 and ignore Phase.
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v < rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        default: break;
                    }
                }
                else if (rule.Type == 3)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v > rule.Rule1) { _m1Id = measurement.RecordId; result = true; } break;
                        default: break;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException tae) { throw tae; }
            return result;
        }
        /// <summary>
        /// Kural2'ye uygun değeri kontrol eder
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private bool Control2(RecordEvent_3_4_RuleEA rule, RecordMeasurementsEA measurement)
        {
            bool result = false;
            try
            {
                if (rule == null || measurement == null)
                    return result;
                float v = (float)measurement.Values32[0] * 0.1f;
                int ci = measurement.Values32[1];
                // The value formulas are the same as in Control1, but the comparison is turned
                // round and inclusive: Type 2 matches at or above Rule2 and Type 3 at or below it.
                // A match records the reading as _m2Id.
                if (rule.Type == 2)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v >= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        default: break;
                    }
                }
                else if (rule.Type == 3)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v <= rule.Rule2) { _m2Id = measurement.RecordId; result = true; } break;
                        default: break;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException tae) { throw tae; }
            return result;
        }
        /// <summary>
        /// Kural3'e uygun değeri kontrol eder
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private bool Control3(RecordEvent_3_4_RuleEA rule, RecordMeasurementsEA measurement, TableMeasurementsEA MeasurementTable)
        {
            bool result = false;
            try
            {
                // This method has no null check of its own; EventControl has already returned
                // false for a null rule or measurement.
                float v = (float)measurement.Values32[0] * 0.1f;
                int ci = measurement.Values32[1];
                // Return test: Type 2 passes at or above Rule4 minus HysteresisValue and Type 3 at
                // or below Rule4 plus it, so the hysteresis widens the band the reading may come
                // back into.
                if (rule.Type == 2)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v >= rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        default: break;
                    }
                }
                else if (rule.Type == 3)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v <= rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        default: break;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException tae) { throw tae; }
            // _m3Id is set after the try, and only on a pass. MeasurementTable is not read here.
            if (result) _m3Id = measurement.RecordId;
            return result;
        }
        private bool Control4(RecordEvent_3_4_RuleEA rule, RecordMeasurementsEA measurement, TableMeasurementsEA MeasurementTable)
        {
            try
            {
                if (rule == null || measurement == null)
                    return false;
                float v = (float)measurement.Values32[0] * 0.1f;
                int ci = measurement.Values32[1];
                bool result = false;
                // The comparisons are the strict opposites of Control3, so result is true only
                // while the reading still fails the return test.
                if (rule.Type == 2)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v < rule.Rule4 - rule.HysteresisValue) { result = true; } break;
                        default: break;
                    }
                }
                else if (rule.Type == 3)
                {
                    switch (rule.Unit)
                    {
                        case 0: if (measurement.Values32[3 + rule.Phase] * v * 0.1 > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 1: if (measurement.Values32[6 + rule.Phase] * ci * 0.001 > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 2: if (measurement.Values32[9 + rule.Phase] * ci * v > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 3: if (measurement.Values32[12 + rule.Phase] * ci * v > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 4: if (measurement.Values32[15 + rule.Phase] * ci * v > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 5: if (measurement.Values32[26] * ci * v > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 6: if (measurement.Values32[27] * ci * v > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        case 7: if (measurement.Values32[28] * ci * v > rule.Rule4 + rule.HysteresisValue) { result = true; } break;
                        default: break;
                    }
                }
                // Needs _m2Id already set and _interval from an earlier EventControl call. A
                // missing stored reading gives false.
                RecordMeasurementsEA r1 = MeasurementTable.GetRecord(_m2Id);
                if (r1 == null) return false;
                // Minutes here keep their fraction and include seconds, unlike the truncated count
                // in EventControl.
                double interval = measurement.Time.Subtract(r1.Time).TotalMinutes;
                // With Rule5 0, any reading before Rule3 + 3 * _interval minutes returns true, and
                // a reading still failing the return test also closes the episode as stage 4.
                // After that window the result is false.
                if (rule.Rule5 == 0)
                {//Parametreye dönme kuralı
                    if (interval < rule.Rule3 + 3 * _interval)
                    {
                        if (result)
                        {
                            _m4Id = measurement.RecordId;
                            _complete = 1;
                            return true;
                        }
                        else return true;
                    }
                    else return false;
                }
                else
                {//Parametreden çıkma kuralı
                    // Otherwise the window runs from Rule3 to Rule3 + 3 * _interval minutes, for
                    // example 15 to 30 for Rule3 15 and _interval 5. Inside it a reading still
                    // failing the return test closes the episode; past it the method returns
                    // false.
                    if (interval >= rule.Rule3)
                    {
                        if (interval <= rule.Rule3 + 3 * _interval)
                        {
                            if (result)
                            {
                                _m4Id = measurement.RecordId;
                                _complete = 1;
                                return true;
                            }
                            else return true;
                        }
                        else return false;
                    }
                    else
                    {
                        // Before Rule3 minutes have passed, a reading still failing the return
                        // test gives false and one meeting it gives true.
                        if (result) return false;
                        else return true;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException tae) { throw tae; }
        }
        #endregion
    }
}
