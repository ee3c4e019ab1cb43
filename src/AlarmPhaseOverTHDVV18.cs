using System;


namespace Norvavan.Tracking
{
  /// <summary>
  /// Harmonic overrun alarm for a V18 device, holding the phase, the harmonic order, the highest
  /// rate and the threshold.
  /// </summary>
  public class AlarmPhaseOverTHDVV18 : IAlarm
  {
    private DeviceV18 _device; //Cible de l'alarm
    private DateTime _dateTime; //Date et heure de l'alarm
    private int _phaseOrder; //Phase sur laquelle se trouve l'anomalie  
    private string _harmonicOrder; //Rang de l'harmonique dont l'anomalie  
    private double _maxHarmonicRate; //Taux de l'harmonique maximum sur la phase considérée
    /// <summary>
    /// Threshold is a whole number while the measured rate is a double.
    /// </summary>
    private int _setRate; //Seuil de déclenchement de cette alarm UH Unique
    private bool _succes; //Réception des informations lisibles des appareils connectée avec succès

    /// <summary>
    /// The strongest active harmonic event of this phase for alarm bit 6 (HARMONIC_EVENTS, value in
    /// tenths of a percent, order 1 = THD) and its alarm boundary.
    /// </summary>
    public AlarmPhaseOverTHDVV18(IDevice d, RecordPhaseAlarmsV18 e)
    {
        _dateTime = DateTime.Now;
        _device = d as DeviceV18;
        if (_device == null)
            return;
        _phaseOrder = e.PhaseOrder;
        System.Collections.Generic.List<RecordHarmonicEvents> events = ((DatabaseDeviceV18)_device.DbDevice).tableHarmonicEvents.GetActiveRecords();
        if (events != null)
        {
            foreach (RecordHarmonicEvents h in events)
            {
                if (h.PhaseOrder != _phaseOrder || h.DataType != 6)
                    continue;
                if (_succes && Math.Abs(h.HarmonicValue * 0.1) <= Math.Abs(_maxHarmonicRate))
                    continue;
                _dateTime = h.Time;
                _harmonicOrder = h.HarmonicOrder.ToString();
                _maxHarmonicRate = h.HarmonicValue * 0.1;
                _setRate = h.AlarmBoundary;
                _succes = true;
            }
        }
    }

    /// <summary>
    /// Laid out like AlarmPhaseOverTHDCV18, for the voltage; empty without a device or when the
    /// values were not found.
    /// </summary>
    public string ToHtml()
    {
      string html = "";
      if (_device == null || !_succes) return html;

      html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
      html = html + Language.getInstance().GetString("电网") + _phaseOrder + Language.getInstance().GetString("相电压总谐波畸变率超限");
      html = html + "</dd>";

      html = html + "<div><h2>" + Language.getInstance().GetString("损失最严重谐波") + "</h2>";
      html = html + _harmonicOrder + "   ";
      html = html + _maxHarmonicRate.ToString("F1") + "%" + "/" + _setRate + "%" + "</div>";

      return html;
    }
  }
}
