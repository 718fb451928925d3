/*
 * Destroys its own game object once the attached particle system stops playing, checked every
 * frame.
 */
using UnityEngine;

public class DestroyParti : MonoBehaviour
{
    ParticleSystem ps;
    // 한번만 실행..
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }
    void Update()
    {
        if (!ps.isPlaying)
        {
            Object.Destroy(gameObject);
        }
    }
}
