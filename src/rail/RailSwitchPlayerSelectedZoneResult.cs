/*
 * Event class deriving from EventBase, adding no fields of its own.
 */
namespace rail
{
    public class RailSwitchPlayerSelectedZoneResult : EventBase
    {
    }
}
