using UnityEngine;
/// <summary>
/// 뭐가 되었든 이게 켜질때만 tick나게 됨.
/// </summary>
public class DeactivateParticle : MonoBehaviour
{
    ParticleSystem ps; // << 우리가 조정할 파티클.
    // 한번만 실행..
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }
    // 매 프레임 파티클 확인하고 재생이 끝났으면 꺼버림.

    void Update()
    {
        // Also true if the system never started playing, so the object switches off at once.
        if (!ps.isPlaying)
        {
            gameObject.SetActive(false);
        }
    }
    // 화면에서 보이지 않게 되면 꺼버림.
    void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
