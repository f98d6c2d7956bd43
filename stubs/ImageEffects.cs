// Stand-in for the Standard Assets image effects (not the real package): an empty namespace, since
// MenuScript and PauseMenu import it and use nothing from it.
namespace UnityStandardAssets.ImageEffects { }
