// Stand-in for the Unity engine's Timeline player (not the engine): a director only counts its time
// and stops by itself once its duration has passed.
using System;

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public double duration;
        double time;
        bool playing;
        public event Action<PlayableDirector> stopped;

        public void Play()
        {
            playing = true;
            time = 0;
        }

        public void Stop()
        {
            playing = false;
            time = 0;
            stopped?.Invoke(this);
        }

        internal void Advance()
        {
            if (!playing) return;
            time += Time.deltaTime;
            if (time >= duration - 1e-6) Stop();
        }
    }
}
