// Stand-in for UnityEngine.Animator (Unity 5 API): no state machine. A parameter store (bools, floats, ints,
// triggers; a trigger stays set until ResetTrigger), stored IK goals, and a current state that the host sets with
// Play(state) (no state until then), running the StateMachineBehaviours it gave that state with AddStateBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [Serializable]
        class Param { public int hash; public float value; }

        [Serializable]
        class StateBehaviour { public string state; public StateMachineBehaviour behaviour; }

        /// <summary>
        /// Nothing here reads these, so speed changes no playback and no root motion moves the
        /// object, unlike Unity.
        /// </summary>
        public float speed = 1f;
        public bool applyRootMotion;

        List<Param> m_Params = new List<Param>();
        List<StateBehaviour> m_Behaviours = new List<StateBehaviour>();
        string m_State;
        Vector3[] m_IKPosition = new Vector3[4];
        Quaternion[] m_IKRotation = new Quaternion[4];
        float[] m_IKPositionWeight = new float[4], m_IKRotationWeight = new float[4];

        public static int StringToHash(string name) { return (int)Crc32.Compute(System.Text.Encoding.UTF8.GetBytes(name ?? "")); }

        /// <summary>
        /// An unknown id reads as 0 and Set adds it, where Unity warns that the parameter does not
        /// exist.
        /// </summary>
        float Get(int id) { Param p = m_Params.Find(x => x.hash == id); return p == null ? 0f : p.value; }
        void Set(int id, float value)
        {
            Param p = m_Params.Find(x => x.hash == id);
            if (p == null) m_Params.Add(p = new Param { hash = id });
            p.value = value;
        }

        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return Get(id) != 0f; }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { Set(id, value ? 1f : 0f); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return Get(id); }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { Set(id, value); }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return (int)Get(id); }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { Set(id, value); }
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { Set(id, 1f); }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { Set(id, 0f); }

        /// <summary>
        /// IK goals are only stored and nothing reads them, while Unity applies them to the avatar.
        /// </summary>
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { m_IKPosition[(int)goal] = goalPosition; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { m_IKRotation[(int)goal] = goalRotation; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { m_IKPositionWeight[(int)goal] = value; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { m_IKRotationWeight[(int)goal] = value; }

        /// <summary>
        /// layerIndex is ignored here; Unity reports the state of the layer asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }
        public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }
        public bool HasState(int layerIndex, int stateID)
        {
            return layerIndex == 0 && (m_State != null && StringToHash(m_State) == stateID
                || m_Behaviours.Exists(b => StringToHash(b.state) == stateID || StringToHash("Base Layer." + b.state) == stateID));
        }

        // Host-facing: gives state `state` a behaviour (null only makes the state known to HasState).
        public void AddStateBehaviour(string state, StateMachineBehaviour behaviour)
        {
            m_Behaviours.Add(new StateBehaviour { state = state, behaviour = behaviour });
        }

        // Host-facing: the controller enters `stateName` (again, if it is the current one): OnStateExit of the old
        // state's behaviours, then OnStateEnter of the new state's.
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            // layer and normalizedTime are ignored here, while Unity uses them to pick the layer
            // and the start time.
            if (m_State != null)
                Run(m_State, (b, info) => b.OnStateExit(this, info, 0));
            m_State = stateName;
            Run(m_State, (b, info) => b.OnStateEnter(this, info, 0));
        }

        internal override void EngineUpdate()
        {
            if (m_State == null) return;
            Run(m_State, (b, info) => b.OnStateUpdate(this, info, 0));
        }

        void Run(string state, Action<StateMachineBehaviour, AnimatorStateInfo> call)
        {
            AnimatorStateInfo info = new AnimatorStateInfo(state);
            foreach (StateBehaviour s in m_Behaviours.ToArray())
            {
                if (s.state != state || s.behaviour == null) continue;
                try { call(s.behaviour, info); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // A clone gets its own parameters and its own copies of the behaviours, as Unity instantiates them per animator.
        internal override void OnCloned(Component original)
        {
            Animator o = (Animator)original;
            m_Params = o.m_Params.ConvertAll(p => new Param { hash = p.hash, value = p.value });
            m_Behaviours = o.m_Behaviours.ConvertAll(s => new StateBehaviour { state = s.state, behaviour = Copy(s.behaviour) });
        }

        static StateMachineBehaviour Copy(StateMachineBehaviour b)
        {
            if (b == null) return null;
            StateMachineBehaviour copy = (StateMachineBehaviour)ScriptableObject.CreateInstance(b.GetType());
            copy.name = b.name;
            for (Type t = b.GetType(); t != typeof(StateMachineBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, f.GetValue(b));
            return copy;
        }
    }
}
