using UnityEngine;

/// <summary>
/// Enemy shot that flies straight in the direction fixed by esquerda on its prefab.
/// </summary>
public class TiroInimigo : MonoBehaviour
{
    private Rigidbody2D tiro;

    //prefab da explosao que ocorre quando o tiro inimigo colide com algum objeto
	public GameObject explosao;

    //configura a direcao do tiro na horizontal (esquerda e direita) e seus estados de velocidade
	public bool esquerda;
    public float velocidade;

    void Start()
    {
        tiro = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
		//move o tiro na direita e gira o sprite para o canto direito
        if(!esquerda)
        {
            // Velocity is reapplied every step, so collisions can't slow or deflect the shot.
            tiro.velocity = new Vector2(velocidade,0);
            transform.localScale = new Vector3(1f,1f,1f);

        }
		//move o tiro para a esquerda e gira o sprite para o canto esquerdo
        if(esquerda)
        {
            tiro.velocity = new Vector2(-velocidade,0);
            transform.localScale = new Vector3(-1f,1f,1f);
        }
    }
	//caso o tiro saia da tela, ele eh destruido para diminuir o processamento do codigo
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D outro)
    {
		//caso colida com algum desses 4 objetos, ele eh destruido e a animacao da colisao eh ativada no ponto onde ele foi detectado
        if (outro.tag =="jogador"||outro.tag =="chao"||outro.tag =="plataforma"||outro.tag == "bloqueio")
        {
            Destroy (gameObject);
            Instantiate (explosao,transform.position,Quaternion.identity);
        }
    }
}
