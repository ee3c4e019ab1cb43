namespace Norvavan.Tracking
{
    /// <summary>
    /// EA event rule types as stored in the rule records' Type: 0 and 1 are the event 1/2 rules
    /// (below, above Rule1), 2 and 3 the event 3/4 rules (below, above with a return range).
    /// </summary>
    public enum EventRuleType
    {
        EVENT_1 = 0,
        EVENT_2 = 1,
        EVENT_3 = 2,
        EVENT_4 = 3
    }
}
