// Stand-in for Unity's Animator (UnityEngine.Animator, AnimatorStateInfo): holds its parameters and the last state played.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly int m_Name;
        internal AnimatorStateInfo(int shortNameHash, float normalizedTime) { m_Name = shortNameHash; this.normalizedTime = normalizedTime; }
        public bool IsName(string name) => m_Name == Animator.StringToHash(name);
        public float normalizedTime { get; }
        public float length => 0f;
    }

    // The animation clips are missing art, blank and of zero length: a state played has run to its end.
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly HashSet<int> playedStates = new HashSet<int>();
        int currentState;
        public float speed { get; set; } = 1f;
        // The animation event of the clip that plays when this object is shown (host's table): called on the target.
        internal MonoBehaviour eventTarget;
        internal string eventMethod;
        internal int eventFrames;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void SetTrigger(int id) => parameters[id] = true;
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;

        public void Play(string stateName)
        {
            currentState = StringToHash(stateName);
            playedStates.Add(currentState);
        }

        // The controller's states are missing art; the states known are those played.
        public bool HasState(int layerIndex, int stateID) => playedStates.Contains(stateID);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo(currentState, playedStates.Contains(currentState) ? 1f : 0f);

        // Unity's hash of a name: the CRC-32 of its UTF-8 bytes.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            return (int)~crc;
        }
    }
}
