using System.ComponentModel;

namespace vAr0eumD3OthEj5Unr
{
    // Members of the licence provider that its other parts call and that the project lacks.
    internal partial class TusGwQPYVSjIs6xc4Y : LicenseProvider
    {
        // The sign of a multi-word integer.
        internal enum W5242kqKJsfBB0xQ7O
        {
            Negative = -1,
            Zero = 0,
            Positive = 1
        }
    }
}
