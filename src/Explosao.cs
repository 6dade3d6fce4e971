using UnityEngine;

/// <summary>
/// One-shot explosion that plays its sound and removes itself after delay seconds.
/// </summary>
public class Explosao : MonoBehaviour
{
    //parametros da explosao
    public float delay;
    public AudioClip sfx_morte;

    void Start()
    {
		//ao ser chamada a explosao eh ativada com premissas/parametros ja descritos
        GetComponent<AudioSource>().PlayOneShot(sfx_morte);
    }

    void Update()
    {
        // Calling this every frame keeps rescheduling the same destruction, which still happens
        // delay seconds after the first call.
        Destroy(gameObject, delay);
    }
}
