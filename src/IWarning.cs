/*
 * Anything that can render itself as an HTML string through ToHtml.
 */
namespace Norvavan.Tracking
{

    public interface IWarning
    {
        // methods
        string ToHtml();
    }
}
