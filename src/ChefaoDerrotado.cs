using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Death effect: after two seconds it pays the bonus and becomes the explosion.
/// </summary>
public class ChefaoDerrotado:MonoBehaviour{
	//conexao do chefao derrotado com o codigo do jogador
	private Player player;
	//efeito de explosao que antecede a morte definitiva do chefao
	public GameObject explosao;
	
	void Start(){
		player = FindObjectOfType<Player>();
		StartCoroutine(Explode(2f));
	}
	
	//quando o chefao eh derrotado, a explosao eh ativada depois de um determinado tempo
	//ele tambem te concede pontos bonus
	IEnumerator Explode(float delay){
		yield return new WaitForSeconds(delay);
		// Bonus is 5000 per remaining continue plus 5000 per remaining health point, e.g. cont 3
		// and vida 4 gives 35000.
		ScoreControle.AdicionaPontos(5000*(Player.cont+player.vida));
		Instantiate (explosao, transform.position,Quaternion.identity);
		Destroy (gameObject);
	}
}
