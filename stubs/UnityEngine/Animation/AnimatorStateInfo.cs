// Stand-in for UnityEngine.AnimatorStateInfo and UnityEngine.AvatarIKGoal (Unity 5 API). States live on the
// single "Base Layer"; the full path of state S is "Base Layer.S".
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        string m_Name;
        float m_Time, m_Length;

        internal AnimatorStateInfo(string name, float time, float length) { m_Name = name ?? ""; m_Time = time; m_Length = length; }

        public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + m_Name); } }
        public int nameHash { get { return fullPathHash; } }
        public int shortNameHash { get { return Animator.StringToHash(m_Name); } }
        public float normalizedTime { get { return m_Length > 0f ? m_Time / m_Length : 0f; } }
        public float length { get { return m_Length; } }
    }

    public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
}
