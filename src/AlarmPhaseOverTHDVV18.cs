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
