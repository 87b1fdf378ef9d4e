// Stand-in for UnityEngine.Animator: records triggers, bools, floats and layer weights so they can be read back; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        Dictionary<int, object> parameters;
        Dictionary<int, float> layerWeights;
        List<string> triggers;

        // Stand-in read-back: the triggers set, in order, and the last one.
        public List<string> Triggers => triggers ??= new List<string>();
        public string LastTrigger => Triggers.Count > 0 ? Triggers[Triggers.Count - 1] : null;

        Dictionary<int, object> Parameters => parameters ??= new Dictionary<int, object>();
        Dictionary<int, float> LayerWeights => layerWeights ??= new Dictionary<int, float>();

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name) h = (h ^ c) * 16777619;
            lock (names) names[(int)h] = name;
            return (int)h;
        }

        static string NameOf(int id) { lock (names) return names.TryGetValue(id, out var n) ? n : id.ToString(); }

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        /// <summary>
        /// The trigger stays true in the parameters from then on in this stub, whereas Unity clears
        /// a trigger once a transition consumes it.
        /// </summary>
        public void SetTrigger(int id) { Parameters[id] = true; Triggers.Add(NameOf(id)); }
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) => Parameters[id] = value;
        public bool GetBool(string name) => Parameters.TryGetValue(StringToHash(name), out var v) && v is true;
        public void SetFloat(string name, float value) => Parameters[StringToHash(name)] = value;
        public void SetLayerWeight(int layerIndex, float weight) => LayerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => LayerWeights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1f : 0f;
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
