namespace Norvavan.Tracking
{
    /// <summary>
    /// EA event rule kinds by the rule records' Type: 0 under, 1 over (event 1/2), 2 rate change
    /// and 3 range match (event 3/4).
    /// </summary>
    public static class PAC3200_1_2_Spec
    {
        public enum employmentType : byte
        {
            EVENT_RULE_UNDER = 0,
            EVENT_RULE_OVER = 1,
            EVENT_RULE_RATE_CHANGE = 2,
            EVENT_RULE_RANGE_MATCH = 3
        }
    }
}
