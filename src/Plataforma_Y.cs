using UnityEngine;

/// <summary>
/// Vertical counterpart of Plataforma_X, moving between min_y and max_y.
/// </summary>
public class Plataforma_Y : MonoBehaviour
{
	//guarda se a plataforma se move para alguma direcao
    private bool sobe;
	//parametros de movimentacao da plataforma no eixo Y (vertical)
    [SerializeField]
    private float velocidade;
    [SerializeField]
    private float max_y;
    [SerializeField]
    private float min_y;
	//conexao da plataforma com o codigo
    private Rigidbody2D plataforma_y;

	void Start(){
		plataforma_y = GetComponent<Rigidbody2D>();
	}

    void FixedUpdate()
    {
		//executa o movimento da plataforma na vertical
        if (plataforma_y.position.y <= max_y&&sobe)
        {
            transform.Translate(0,velocidade*Time.deltaTime,0);
        }
        else
        {
            sobe=false;
        }

        if(plataforma_y.position.y >=min_y&&!sobe)
        {
           transform.Translate(0,-velocidade*Time.deltaTime,0);
        }
        else
        {
            sobe=true;
        }

    }
}
