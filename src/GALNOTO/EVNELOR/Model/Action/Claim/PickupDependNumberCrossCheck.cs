/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace GALNOTO.EVNELOR.Model.Action.Claim
{
    public class PickupDependNumberCrossCheck
    {
        public PickupDependNumberCrossCheck()
        {
        }

    }
}
