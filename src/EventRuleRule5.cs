namespace Norvavan.Tracking
{
    /// <summary>
    /// Rule5 of an EA event 3/4 rule: 0 counts the limit as soon as it is exceeded, any other value
    /// needs the value to stay past it for Rule3 minutes (RecordEvent_3_4_EA).
    /// </summary>
    public enum EventRuleRule5
    {
        LIMIT_1 = 0,
        LIMIT_2 = 1
    }
}
