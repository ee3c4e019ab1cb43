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
