// Stand-in for UnityEngine.ParticleSystem (Unity 5 API): no particles, only their timing. A system plays from
// creation (playOnAwake); it emits for `duration` seconds of game time (for ever if `loop`), and is alive while it
// emits and for `startLifetime` seconds after. Play/Stop/IsAlive act on its child systems too (withChildren).
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool loop = true;
        public bool playOnAwake = true;
        // Read-only in Unity; settable here so that the host can lay out its prefabs.
        public float duration = 5f;
        public float startLifetime = 5f;
        public float startRotation; // radians

        bool m_Started, m_Emitting;
        float m_Time, m_Left;

        public void Play(bool withChildren = true) { ForAll(withChildren, p => p.PlaySelf()); }
        public void Stop(bool withChildren = true) { ForAll(withChildren, p => { p.Wake(); p.m_Emitting = false; }); }
        public bool IsAlive(bool withChildren = true)
        {
            bool alive = false;
            ForAll(withChildren, p => { p.Wake(); alive |= p.m_Emitting || p.m_Left > 0f; });
            return alive;
        }

        void ForAll(bool withChildren, Action<ParticleSystem> action)
        {
            action(this);
            if (withChildren)
                foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) action(p);
        }

        // playOnAwake takes effect the first time the system is looked at or updated.
        void Wake()
        {
            if (m_Started) return;
            m_Started = true;
            if (playOnAwake) PlaySelf();
        }

        void PlaySelf()
        {
            m_Started = true;
            if (!m_Emitting) m_Time = 0f;
            m_Emitting = true;
            m_Left = startLifetime;
        }

        internal override void OnCloned(Component original) { m_Started = m_Emitting = false; m_Time = m_Left = 0f; }

        internal override void EngineUpdate()
        {
            Wake();
            float dt = Time.deltaTime;
            if (m_Emitting)
            {
                m_Time += dt;
                m_Left = startLifetime;
                if (!loop && m_Time >= duration) m_Emitting = false;
            }
            else m_Left = Mathf.Max(0f, m_Left - dt);
        }
    }
}
