// Stand-in for Unity's ParticleSystem (UnityEngine.ParticleSystem): holds its module settings and playback time, emits nothing.
namespace UnityEngine
{
    // Plays on awake for its duration, in game time; a blank system does not loop.
    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get => ps.m_Duration; set => ps.m_Duration = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public Vector3 position { get => ps.m_ShapePosition; set => ps.m_ShapePosition = value; }
            public Vector3 scale { get => ps.m_ShapeScale; set => ps.m_ShapeScale = value; }
        }

        [SerializeField] float m_Duration = 5f;
        [SerializeField] Vector3 m_ShapePosition, m_ShapeScale = Vector3.one;
        float m_Time;
        bool playing;

        public MainModule main => new MainModule(this);
        public ShapeModule shape => new ShapeModule(this);
        public float time { get => m_Time; set => m_Time = Mathf.Clamp(value, 0f, m_Duration); }

        void Awake() => playing = true;

        void Update()
        {
            if (!playing) return;
            m_Time = Mathf.Min(m_Time + Time.deltaTime, m_Duration);
            playing = m_Time < m_Duration;
        }
    }
}
