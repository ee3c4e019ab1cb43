/*
 * A read-only view of a device's latest readings: import and export energy totals, power totals,
 * rates, voltage and current arrays, two images, an integer status and the time of the last
 * successful access.
 */
namespace Norvavan.Tracking
{

    public interface ILastValues
    {
        // properties
        System.DateTime LastSuccessAccess { get; }
        double RateTotalCapacitive { get; }
        double RateTotalInductive { get; }
        double ImportTotalPositiveActiveEnergy { get; }
        double ImportTotalInductiveReactiveEnergy { get; }
        double ImportTotalCapacitiveReactiveEnergy { get; }
        double ImportTotalAppearedEnergy { get; }
        double ExportTotalPositiveActiveEnergy { get; }
        double ExportTotalInductiveReactiveEnergy { get; }
        double ExportTotalCapacitiveReactiveEnergy { get; }
        double ExportTotalAppearedEnergy { get; }
        double TotalActivePower { get; }
        double TotalInductivePower { get; }
        double TotalCapacitivePower { get; }
        /// <summary>
        /// The interface fixes no length for these arrays.
        /// </summary>
        float[] Voltages { get; }
        float[] Currents { get; }
        /// <summary>
        /// Bitmap is IDisposable, and nothing here says whether each get returns a new bitmap, so
        /// disposal is left to the implementation.
        /// </summary>
        System.Drawing.Bitmap DeviceConnectionStatusImage { get; }
        System.Drawing.Bitmap DeviceImage { get; }
        int DeviceStatus { get; }
    }

}
