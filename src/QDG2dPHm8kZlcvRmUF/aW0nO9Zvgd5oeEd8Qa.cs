using System;

namespace QDG2dPHm8kZlcvRmUF
{
    /// <summary>
    /// Resolves a type metadata token of this assembly to its type handle (used by the licence
    /// provider).
    /// </summary>
    public static class aW0nO9Zvgd5oeEd8Qa
    {
        public static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
        {
            return typeof(aW0nO9Zvgd5oeEd8Qa).Module.ResolveType(token).TypeHandle;
        }
    }
}
