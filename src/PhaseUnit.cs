namespace Norvavan.Tracking
{
    /// <summary>
    /// Phase of an EA event rule: 0 to 2 are L1 to L3, PolyPhase is all phases.
    /// </summary>
    public enum PhaseUnit
    {
        L1 = 0,
        L2 = 1,
        L3 = 2,
        PolyPhase = 3
    }
}
