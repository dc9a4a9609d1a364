// Stand-in for the Master Audio plug-in (DarkTonic.MasterAudio): there is no audio device, so a
// sound is only logged by name.
namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) =>
            UnityEngine.Debug.Log("Sound " + sType + "/" + variationName);
    }
}
