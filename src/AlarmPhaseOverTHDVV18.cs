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
  }
}
