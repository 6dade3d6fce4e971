using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss health bar picked by indexing sprites with the boss's vida.
/// </summary>
public class HudChefao: MonoBehaviour{
	//array que guarda os sprites que do efeito da vida do chefao
	public Sprite[] hpChefao;
	//conexao com a HUD de vida
	public Image hpChefaoUI;
	//conexao com o codigo do chefao
	private Chefao chefao;
	
	void Start(){
		chefao = FindObjectOfType <Chefao>();
	}
	
	void Update(){
		//de acordo com a vida do chefao, a HUD troca o sprite mostrado na tela
		hpChefaoUI.sprite = hpChefao[chefao.vida];
	}
}
