// Stand-in for UnityEngine.LayerMask (Unity 5 API) and the UnityEngine.Space enum.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        int m_Mask;
    }

    public enum Space { Self = 1 }
}
