/*
 * A delegate type for handlers that receive a ModBusCommand and return nothing.
 */
namespace Norvavan.Tracking
{

    public delegate void ModBusCommandEventHandler(ModBusCommand command);

}
