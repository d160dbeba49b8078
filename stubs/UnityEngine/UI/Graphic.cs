// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic (Unity 5 UI): color, and the canvas-renderer alpha
// that CrossFadeAlpha tweens over game time (real time if ignoreTimeScale); nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        float m_Alpha = 1f, m_From, m_To, m_Duration, m_Elapsed;
        bool m_Fading, m_IgnoreTimeScale;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            m_From = m_Alpha; m_To = alpha; m_Duration = duration; m_Elapsed = 0f;
            m_IgnoreTimeScale = ignoreTimeScale;
            m_Fading = duration > 0f;
            if (!m_Fading) m_Alpha = alpha;
        }

        internal override void EngineUpdate()
        {
            if (!m_Fading) return;
            m_Elapsed += m_IgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            m_Alpha = Mathf.Lerp(m_From, m_To, m_Elapsed / m_Duration);
            m_Fading = m_Elapsed < m_Duration;
        }
    }

    public abstract class MaskableGraphic : Graphic { }
}
