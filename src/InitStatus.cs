/*
 * A three-state status whose first member, WAITING, has the value 0, so it is the default of any
 * unset field.
 */
namespace Norvavan.Tracking
{
    public enum InitStatus
    {
        WAITING, DONE, ERROR
    }
}
