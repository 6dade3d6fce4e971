using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss that patrols between min_x and max_x, hops whenever it lands on "chao", fires every
/// delayTiro seconds and spawns a facing-specific death effect when vida reaches zero.
/// </summary>
public class Chefao: MonoBehaviour{
	//configura os parametros de movimento do inimigo
	public int vida;
	public float velocidade;
	public float max_x;
	public float min_x;
	//configura os parametros de ataque do chefao
	public float delayTiro;
	public float forcaDoPulo;
	public GameObject tiro1;
	public GameObject tiro2;
	public GameObject pontoDeTiro;
	//efeito de morte do chefao depois que o jogador o derrota
	public GameObject chefaoDerrotadoD;
	public GameObject chefaoDerrotadoE;
	//sons que o chefao usa no jogo
	public AudioClip sfx_tiro;
	public AudioClip sfx_pulo;
	//"valvulas" de controle de acoes especificas
	private bool podePular;
	private bool direita;
	private bool invencivel;
	//conexao do chefao com o codigo
	private Animator ani;
	private Rigidbody2D chefao;
	
	void Start(){
		StartCoroutine(Tiro());
		chefao = GetComponent<Rigidbody2D>();
		ani = GetComponent<Animator>();
	}
	
	void FixedUpdate(){
		//caso o chefao se mova, ativa a animacao de andar
		if(velocidade > 0 || velocidade < 0){
			ani.SetBool("anda",true);
		}
		else{
			ani.SetBool("anda",false);
		}
		//descreve o movimento de ir e voltar do chefao
		if (chefao.position.x <= max_x && direita){
			transform.localScale = new Vector3 (1f, 1f, 1f);
			transform.Translate(velocidade * Time.deltaTime,0,0);
		}
		else{
			direita = false;
		}
		
		if (chefao.position.x >= min_x && !direita){
			transform.localScale = new Vector3 (-1f, 1f, 1f);
			transform.Translate(-velocidade * Time.deltaTime,0,0);
		}
		else{
			direita = true;
		}
		
		//caso a vida do chefao zere, ele morre e um efeito de morte eh ativado
		if(vida <= 0){
			if(direita){
				Instantiate (chefaoDerrotadoD,pontoDeTiro.transform.position,Quaternion.identity);
				Destroy (gameObject);
			}
			else{
				Instantiate (chefaoDerrotadoE,pontoDeTiro.transform.position,Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D outro){
		//caso o chefao colida com o chao, a animacao de pulo eh desativada
		if(outro.tag == "chao"){
			ani.SetBool("pula",false);
			podePular = true;
			// Each landing schedules one jump a second later; podePular stops a second landing
			// inside that second from producing a double jump.
			StartCoroutine(Pulo(1f));
			
		}
		//se ele for atingido pelo tiro do jogador, ele perde vida
		if(outro.tag == "tiroJogador" && !invencivel){
			vida--;
			ScoreControle.AdicionaPontos(150);
			invencivel = true;
			StartCoroutine (SofreDano(1f));
		}
	}
	//controla o pulo do chefao
	IEnumerator Pulo(float delay){
		yield return new WaitForSeconds(delay);
		if(podePular){
			ani.SetBool("pula",true);
			GetComponent<AudioSource>().PlayOneShot (sfx_pulo);
			chefao.velocity = new Vector2 (chefao.velocity.x,forcaDoPulo);
			podePular = false;
		}
	}
	//controla o tiro do chefao
	IEnumerator Tiro(){
		// Runs until the boss is destroyed, which also stops the coroutine.
		while (true){
			//o chefao atira a cada intervalo de delayTiro segundos, emitindo um som
			yield return new WaitForSeconds (delayTiro);
			GetComponent<AudioSource> ().PlayOneShot (sfx_tiro);
			//de acordo com sua direcao de movimento, ele atira uma bola de fogo pronta para o seu lado - esquerdo ou direito
			if (direita){
				Instantiate (tiro1,pontoDeTiro.transform.position,Quaternion.identity);
			}
			else{
				Instantiate (tiro2,pontoDeTiro.transform.position,Quaternion.identity);
			}
		}
	}
	//controla o tempo de invencibilidade do chefao depois de atingido
	IEnumerator SofreDano(float delay){
		yield return new WaitForSeconds(delay);
		invencivel = false;
	}
}
