// Stand-in for Unity's ParticleSystem, written from the game's callers: nothing is drawn; it
// records whether it plays and its module settings.
namespace UnityEngine
{
    /// <summary>Stand-in: a particle effect that records what it is asked.</summary>
    public class ParticleSystem : Component
    {
        private bool playing;
        private int maxParticles = 1000;
        private bool emissionEnabled = true;
        private float rateOverTime = 10f;

        public bool isPlaying => playing;

        public MainModule main => new MainModule(this);

        public EmissionModule emission => new EmissionModule(this);

        public void Play() => playing = true;

        public void Stop() => playing = false;

        public void Emit(int count) { }

        /// <summary>Stand-in: a view on the system's main settings; writes go to the system.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) => this.system = system;

            public int maxParticles
            {
                get => system.maxParticles;
                set => system.maxParticles = value;
            }
        }

        /// <summary>Stand-in: a view on the system's emission; writes go to the system.</summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) => this.system = system;

            public bool enabled
            {
                get => system.emissionEnabled;
                set => system.emissionEnabled = value;
            }

            /// <summary>Particles a second (a plain number in the stand-in).</summary>
            public float rateOverTime
            {
                get => system.rateOverTime;
                set => system.rateOverTime = value;
            }
        }
    }
}
