using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ghost trail effect: while openGhostTrail is set it records a ghost at the object's position every
/// interval and lets each fade out after its lifetime; closing it clears the trail.
/// </summary>
public class AboutVFXGhostTrail : MonoBehaviour
{
    public bool openGhostTrail;
    public float interval = 0.1f;
    public float lifetime = 0.5f;

    public readonly List<KeyValuePair<float, Vector3>> ghosts = new List<KeyValuePair<float, Vector3>>();
    private float lastTime = float.MinValue;

    private void Update()
    {
        ghosts.RemoveAll(ghost => !openGhostTrail || Time.time - ghost.Key >= lifetime);
        if (openGhostTrail && Time.time - lastTime >= interval)
        {
            lastTime = Time.time;
            ghosts.Add(new KeyValuePair<float, Vector3>(Time.time, transform.position));
        }
    }
}
