using System;


namespace Norvavan.Tracking
{
  /// <summary>
  /// Same alarm record for an EA device, with no success flag.
  /// </summary>
  public class AlarmPhaseOverTHDCEA : IAlarm
  {
    private DeviceEA _device; //Cible de l'alarm
    private DateTime _dateTime; //Date et heure de l'alarm
    private int _phaseOrder; //Phase sur laquelle se trouve l'anomalie  
    private string _harmonicOrder; //Rang de l'harmonique dont l'anomalie  
    private double _maxHarmonicRate; //Taux de l'harmonique maximum sur la phase considérée
    private int _setRate; //Seuil de déclenchement de cette alarm UH Unique

    /// <summary>
    /// The THD (order 1) of this phase's current in the second harmonics record
    /// read with the measurement (tenths of a percent), against the alarm definition's SetOverTHDC.
    /// </summary>
    public AlarmPhaseOverTHDCEA(IDevice d, RecordPhaseAlarmsEA e)
    {
        _dateTime = DateTime.Now;
        _device = d as DeviceEA;
        if (_device == null)
            return;
        _phaseOrder = e.PhaseOrder;
        DatabaseDeviceEA db = (DatabaseDeviceEA)_device.DbDevice;
        RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
        if (def != null)
            _setRate = def.SetOverTHDC;
        RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
        if (m != null)
            _dateTime = m.Time;
        RecordHarmonics2EA h = db.tableHarmonics2.GetRecord(_dateTime);
        int block = 3 * 16 + (_phaseOrder - 1) * 16;
        if (h == null)
            return;
        _harmonicOrder = "1";
        _maxHarmonicRate = h.Values32[block] * 0.1;
    }

    /// <summary>
    /// Laid out like AlarmPhaseOverTHDVEA, for the current; empty without a device.
    /// </summary>
    public string ToHtml()
    {
      string result = "";
      if (this._device != null)
      {
        result = string.Concat(new object[]
        {
          result,
          "<b>",
          this._dateTime.ToString("yyyy/MM/dd HH:mm:ss"),
          "</b><br>",
          Language.getInstance().GetString("L"),
          ": ",
          this._phaseOrder,
          ", ",
          Language.getInstance().GetString("Current"),
          ": ",
          Language.getInstance().GetString("Harmonic"),
          " THDC ",
          Language.getInstance().GetString("Order"),
          ": ",
          this._harmonicOrder,
          ", ",
          this._maxHarmonicRate.ToString("N2"),
          ", ",
          this._setRate,
          " %"
        });
      }
      return result;
    }
  }
}
