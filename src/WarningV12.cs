/*
 * Builds one warning row for a V12 device's energy record: inductive and capacitive energy as
 * percentages per phase and in total, plus their limits from the device's latest parameter record.
 * The constructor computes and stores every value, and ToHtml only formats them into an HTML table
 * row. A device that is not a V12 yields an empty row.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class WarningV12 : IWarning
    {
        /// <summary>
        /// Closes a value cell, adds a " V" cell and a spacer cell, then opens the next
        /// right-aligned value cell, so chaining five values with it gives five value columns.
        /// </summary>
        private const string ValueSeparator =
            "</td>" +
            "               <td path='0'> V</td>" +
            "               <td width='20'>&nbsp;</td>" +
            "               <td path='0' align='right'>";

        /// <summary>
        /// Null when the device passed in is not a DeviceV12; ToHtml then returns an empty string.
        /// </summary>
        private DeviceV12 device;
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

        /// <summary>
        /// Inductive and capacitive energy of the record in percent of its active energy, per
        /// phase and in total, with the limits RecordEnergiesV12 marks the warning by: minimum and
        /// maximum moved by the distance of the base (parameter 0) from 75.
        /// </summary>
        public WarningV12(IDevice d, RecordEnergiesV12 e)
        {
            // The as-cast yields null for other device types, and the constructor then returns
            // before reading the record, leaving all fields at their defaults.
            device = d as DeviceV12;
            if (device == null)
                return;
            dateTime = e.Time;
            RecordParametersV12 p = ((DatabaseDeviceV12)device.DbDevice).tableParameters.GetLastRecord();
            // Without a parameter record both limits stay 0.
            if (p != null)
            {
                // Worked example: with Values32 = {70, 20, 15} the shift is 75 - 70 = 5, giving an
                // inductive limit of 20 + 5 = 25 and a capacitive limit of 15 - 5 = 10.
                inductiveBound = p.Values32[1] + (75f - p.Values32[0]);
                capacitiveBound = p.Values32[2] - (75f - p.Values32[0]);
            }
            // Casting the numerator to float makes this a float division, so a zero denominator
            // yields Infinity or NaN rather than an exception. Indices 4 to 6 and 1 are the
            // divisors, for example 30 / 200 * 100 = 15.00.
            inductiveF1 = (float)e.Values64[7] / e.Values64[4] * 100f;
            inductiveF2 = (float)e.Values64[8] / e.Values64[5] * 100f;
            inductiveF3 = (float)e.Values64[9] / e.Values64[6] * 100f;
            inductiveTotal = (float)e.Values64[2] / e.Values64[1] * 100f;
            capacitiveF1 = (float)e.Values64[10] / e.Values64[4] * 100f;
            capacitiveF2 = (float)e.Values64[11] / e.Values64[5] * 100f;
            capacitiveF3 = (float)e.Values64[12] / e.Values64[6] * 100f;
            capacitiveTotal = (float)e.Values64[3] / e.Values64[1] * 100f;
        }

        /// <summary>
        /// Percentages are printed with two decimals and limits with the default float format. The
        /// last column holds two blank rows.
        /// </summary>
        public string ToHtml()
        {
            string html = "";

            if (device == null)
            {
                return html;
            }

            html +=
                "<tr>" +
                "   <td>" + dateTime.ToString(DateTimeFormat.DATE_HOUR_MIN_SEC) + "</td>" +
                "   <td>" + Language.getInstance().GetString("Common.Warning") + "</td>" +
                "   <td>" +
                "       <table path='0' border='0' width='100%' cellpadding='0' cellspacing='0' >" +
                "           <tr>" +
                "               <td>F1:</td>" +
                "               <td path='0' align='right'>" + inductiveF1.ToString("0.00") +
                ValueSeparator + inductiveF2.ToString("0.00") +
                ValueSeparator + inductiveF3.ToString("0.00") +
                ValueSeparator + inductiveTotal.ToString("0.00") +
                ValueSeparator + inductiveBound.ToString() + "</td>" +
                "           </tr>" +
                "           <tr>" +
                "               <td>F1:</td>" +
                "               <td path='0' align='right'>" + capacitiveF1.ToString("0.00") +
                ValueSeparator + capacitiveF2.ToString("0.00") +
                ValueSeparator + capacitiveF3.ToString("0.00") +
                ValueSeparator + capacitiveTotal.ToString("0.00") +
                ValueSeparator + capacitiveBound.ToString() + "</td>" +
                "           </tr>" +
                "       </table>" +
                "   </td>" +
                "   <td></td>" +
                "   <td>" +
                "       <table border='0' width='100%' cellpadding='0' cellspacing='0'>" +
                "           <tr>" +
                "<td>&nbsp;</td>" +
                "           </tr>" +
                "           <tr>" +
                "<td>&nbsp;</td>" +
                "           </tr>" +
                "       </table>" +
                "   </td>" +
                "</tr>";

            return html;
        }
    }
}
