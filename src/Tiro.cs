using UnityEngine;

/// <summary>
/// Player shot that picks its direction from the player on its first physics step.
/// </summary>
public class Tiro : MonoBehaviour
{
    private Rigidbody2D tiro;
    private float velocidade;
	//prefab do efeito de explosao que ocorre quando o tiro atinge algum objeto
    public GameObject explosao;
	//conexao com o codigo do jogador
    private Player player;

    void Start()
    {
        tiro = GetComponent<Rigidbody2D>();
		player = FindObjectOfType<Player>();
    }

    void FixedUpdate()
    {
		//o tiro eh desviado na direcao que o jogador estah olhando (olha a config. no codigo do jogador)
        if (player.direcao > 0)
        {
            // Speed is set only while velocity.x is zero, so turning the player later doesn't
            // steer shots already in flight.
            if(tiro.velocity.x == 0)
            {
                velocidade = 9f;
                tiro.velocity = new Vector2(velocidade,0);
            }
        }
        if (player.direcao < 0)
        {
            if(tiro.velocity.x == 0)
            {
                velocidade = 9f;
                tiro.velocity = new Vector2(-velocidade,0);
            }
        }

        // The sprite is flipped to match the direction of travel.
        if(tiro.velocity.x >0){
            transform.localScale = new Vector3(1f,1f,1f);
        }
        if(tiro.velocity.x <0){
            transform.localScale = new Vector3(-1f,1f,1f);
        }

    }
	//caso o tiro saia da tela, ele eh destruido para otimizacao de processos
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D outro)
    {
		//caso colisione algum desses objetos, o tiro eh destruido e a animacao de destruicao eh ativada no ponto em que o tiro foi destruido
        if (outro.tag =="inimigo"||outro.tag =="chao"||outro.tag =="plataforma"||outro.tag == "bloqueio")
        {
            Destroy (gameObject);
            Instantiate (explosao,transform.position,Quaternion.identity);
        }

    }
}
