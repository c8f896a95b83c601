// Stand-in for Unity's standard assets input namespace: car_selection1 names it in a using and
// calls nothing in it, so it only needs to exist.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager { }
}
