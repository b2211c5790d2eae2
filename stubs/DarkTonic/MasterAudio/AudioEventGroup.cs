// Stand-in for MasterAudio's AudioEventGroup (not its code): only named by ICustomEventReceiver.
namespace DarkTonic.MasterAudio {
    public class AudioEventGroup {
    }
}
