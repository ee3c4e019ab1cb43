/*
 * Declares an empty internal class with no fields, properties or methods.
 */
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    class DeviceDataM02
    {
    }
}
