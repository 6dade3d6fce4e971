using UnityEngine;

/// <summary>
/// Horizontal platform moving back and forth between min_x and max_x.
/// </summary>
public class Plataforma_X : MonoBehaviour
{
	//guarda se a plataforma se move para alguma direcao
    private bool vai;
	//parametros de movimentacao da plataforma no eixo X (horizontal)
    [SerializeField]
    private float velocidade;
    [SerializeField]
    private float min_x;
    [SerializeField]
    private float max_x;
	//conexao da plataforma com o codigo
    private Rigidbody2D plataforma_x;
	
	void Start(){
		plataforma_x = GetComponent<Rigidbody2D>();
	}

    void FixedUpdate()
    {
		//executa o movimento da plataforma na horizontal
        if (plataforma_x.position.x <= max_x&&vai)
        {
            transform.Translate(velocidade*Time.deltaTime,0,0);
        }
        else
        {
            vai=false;
        }

        // Shares the flag with the check above, so the turn happens in the same physics step.
        if(plataforma_x.position.x >=min_x&&!vai)
        {
           transform.Translate(-velocidade*Time.deltaTime,0,0);
        }
        else
        {
            vai=true;
        }

    }
}
