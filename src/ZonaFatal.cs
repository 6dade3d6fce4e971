using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reloads the stage, or shows game over, one second after the player dies or enters this zone.
/// </summary>
public class ZonaFatal: MonoBehaviour{
	//conexao com o codigo do jogador
	private Player player;
	//nome da nova fase
	public string reloadFase;
	
	void Start(){
		player = FindObjectOfType<Player>();
	}

	void Update(){
		//caso a vida do jogador zere, depois de um tempo, um novo nivel eh carregado com a vida do jogador no topo
		if(player.vida <= 0){
			// This starts a coroutine every frame while the player is dead; the first load ends
			// them all.
			StartCoroutine(Tempo(1f));
		}
	}
	
	void OnTriggerEnter2D(Collider2D outro){
		//caso o jogador entre nessa zona, depois de um tempo, um novo nivel eh carregado com a sua vida no topo
		if(outro.tag == "jogador"){
			StartCoroutine(Tempo(1f));
		}
	}
	//faz que uma determinada fase seja demorada para recarregar
	public IEnumerator Tempo(float delay){
		yield return new WaitForSeconds(delay);
		//caso ainda haja vida, a mesma fase eh carregada, caso contrario, a tela de game over eh ativada
		if(Player.cont > 0){
			SceneManager.LoadScene (reloadFase);
		}
		else{
			SceneManager.LoadScene ("FimDeJogo");
		}
	}
}
