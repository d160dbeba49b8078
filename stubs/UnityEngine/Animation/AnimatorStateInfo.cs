// Stand-in for UnityEngine.AnimatorStateInfo and UnityEngine.AvatarIKGoal (Unity 5 API). States live on the
// single "Base Layer"; the full path of state S is "Base Layer.S".
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        string m_Name;

        internal AnimatorStateInfo(string name) { m_Name = name ?? ""; }

        public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
    }

    public enum AvatarIKGoal { RightHand = 3 }
}
