/*
 * Declares an empty public class with no members.
 */
namespace Norvavan.Tracking
{
    public class ICurrentValues
    {
    }
}
