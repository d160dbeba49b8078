// Stand-in for the ITweenMagic asset (UI movement tween): forward moves the local position from startPosition to
// endPosition over `time` seconds, reverse moves it back.
using UnityEngine;

public class ITweenMagic : MonoBehaviour
{
    public Vector3 startPosition;
    public Vector3 endPosition;
    public float time = 0.5f;

    /// <summary>Host-facing: true after PlayForwardUIMovement, false after PlayReverseUIMovement.</summary>
    public bool IsForward { get; private set; }
    bool moving;

    public void PlayForwardUIMovement() { IsForward = true; moving = true; }
    public void PlayReverseUIMovement() { IsForward = false; moving = true; }

    internal override void EngineUpdate()
    {
        if (!moving) return;
        Vector3 target = IsForward ? endPosition : startPosition;
        float rate = time > 0f ? Vector3.Distance(startPosition, endPosition) / time : float.MaxValue;
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, rate * Time.deltaTime);
        if (transform.localPosition == target) moving = false;
    }
}
