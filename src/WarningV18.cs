using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds inductive and capacitive power-factor values per phase, a total and a bound for each.
    /// </summary>
    public class WarningV18 : IWarning
    {
        private DeviceV18 device;
        private DateTime dateTime;
        private float inductiveF1;
        private float inductiveF2;
        private float inductiveF3;
        private float inductiveTotal;
        private float inductiveBound;
        private float capacitiveF1;
        private float capacitiveF2;
        private float capacitiveF3;
        private float capacitiveTotal;
        private float capacitiveBound;
    }
}
