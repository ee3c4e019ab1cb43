/*
 * Holds one pulse output's settings: two input values to send, six values read back by
 * SetPulseOutValues in fixed order, and Validate, which checks that the echoed order and energy
 * type match the input values.
 */
using System;

namespace Norvavan.Tracking
{
    class PulseOut
    {
        public int inputPOOrder, inputPOEnergyType;
        public int getSetPOOrder, getSetPOEnergyType;
        public int par_type;
        public int par_pulserate;
        public int par_pulsewidth;
        public int par_pulseperiod;

        public UInt16[] GetInputValues()
        {
            // Casting to ushort keeps only the low 16 bits, so 70000 becomes 4464.
            return new UInt16[] { (ushort)inputPOOrder, (ushort)inputPOEnergyType };
        }
        public Boolean Validate()
        {
            return (inputPOOrder == getSetPOOrder &&//validate
                inputPOEnergyType == getSetPOEnergyType);
        }

        public UInt16[] GetOutputValues()
        {
            return new UInt16[] { (ushort)par_type, (ushort)par_pulserate, 
                (ushort)par_pulsewidth, (ushort)par_pulseperiod};
        }
        public void SetPulseOutValues(int[] d)
        {
            getSetPOOrder = d[0];
            getSetPOEnergyType = d[1];
            par_type = d[2];
            par_pulserate = d[3];
            par_pulsewidth = d[4];
            par_pulseperiod = d[5];
        }
    }
}
