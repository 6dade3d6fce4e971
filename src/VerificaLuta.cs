using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Detects a boss defeat while the player lives and loads the victory screen after six seconds.
/// </summary>
public class VerificaLuta: MonoBehaviour{
	//conexao com o codigo do chefao
	private Chefao chefao;
	//conexao com o codigo do jogador
	private Player player;
	//conexao com o codigo do controle do score do jogador
	private ScoreControle s_controle;
	
	void Start(){
		chefao = FindObjectOfType<Chefao>();
		player = FindObjectOfType<Player>();
		s_controle = FindObjectOfType<ScoreControle> ();
	}
	
	void Update(){
		//se o chefao ficar sem vida, e o jogador ainda estiver vivo, o jogo acaba com o jogador vencedor
		if (chefao.vida <= 0 && player.vida > 0){
			TerminaJogo();
		}
	}
	
	void TerminaJogo(){
		s_controle.venceuJogo = true;
		// While the condition holds, a new coroutine starts every frame; the first one to finish
		// loads the scene.
		StartCoroutine(ProximaTela(6f));
	}
	//conecta com a proxima tela do jogo depois que o jogador vence a fase
	IEnumerator ProximaTela(float delay){
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene ("MissaoCompleta");
		// Continues are refilled for the next run after the scene change is requested.
		Player.cont = 3;
	}
}
