// Stand-in for the Google VR SDK, not the real thing: GvrController.cs names this type and calls
// none of its members.
namespace Gvr.Internal
{
    public class ControllerState
    {
    }
}
