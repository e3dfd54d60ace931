// Stand-in for Plugin.Maui.Audio, which the package feed here does not serve: the members the app
// calls (AudioManager.Current.CreatePlayer(stream).Play()). This machine has no sound device, so
// a player reads its sound and plays it nowhere.
namespace Plugin.Maui.Audio
{
    public interface IAudioPlayer
    {
        void Play();
    }

    public interface IAudioManager
    {
        IAudioPlayer CreatePlayer(Stream audioStream);
    }

    public class AudioManager : IAudioManager
    {
        public static IAudioManager Current { get; } = new AudioManager();

        public IAudioPlayer CreatePlayer(Stream audioStream) => new AudioPlayer(audioStream);

        private sealed class AudioPlayer(Stream audioStream) : IAudioPlayer
        {
            public void Play() => audioStream.CopyTo(Stream.Null);
        }
    }
}
