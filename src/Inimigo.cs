using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stationary enemy that shoots on a timer and pays a bonus on death.
/// </summary>
public class Inimigo : MonoBehaviour
{
    //configura os parametros de combate do inimigo
	public int vida;
	public int direcao;
	public float delayTiro;
	public GameObject tiro;
	//conecta com a explosao que ocorre quando o inimigo morre
	public GameObject explosao;
	public GameObject pontoDeTiro;
	public AudioClip sfx_tiro;
	//conexao com o jogador
	private Player player;
	
	void Start () {
		player = FindObjectOfType<Player>();
		StartCoroutine(Tiro());
	}
	
	void Update () {
		//quando a vida do inimigo zera, ele da pontos de bonus ao jogador, destroi o objeto e cria uma explosao
		if(vida <= 0){
			// Bonus grows with continues and health left, e.g. cont 3 and vida 5 gives 500 + 150 +
			// 100 = 750.
			ScoreControle.AdicionaPontos(500+(50*Player.cont+20*player.vida));
			Destroy (gameObject);
			Instantiate (explosao, transform.position, Quaternion.identity);
		}
		//direcao que o inimigo olha
		if(direcao == 1){
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if(direcao == -1){
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		}
		
	}
	
	//caso o inimigo seja atingido por um projetil, ele perde vida
	void OnTriggerEnter2D(Collider2D outro){
		// Unlike the boss, there is no invulnerability, so every hit counts.
		if(outro.tag == "tiroJogador"){
			vida--;
		}
	}
	//faz o inimigo atirar em um determinado delay
	IEnumerator Tiro(){
		while(true){
			yield return new WaitForSeconds(delayTiro);
			GetComponent<AudioSource> ().PlayOneShot (sfx_tiro);
			Instantiate (tiro, pontoDeTiro.transform.position, Quaternion.identity);
		}
	}
}
