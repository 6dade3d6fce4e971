using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player health bar indexed by the player's vida.
/// </summary>
public class HudVida : MonoBehaviour
{
	//array que guarda os sprites que do efeito da vida do jogador
    public Sprite[] hpJogador;
    //conexao com a HUD de vida
	public Image hpJogadorUI;
	//conexsao com o codigo do jogador
	private Player player;
	
    void Start()
    {
		player = FindObjectOfType <Player>();
    }
	
    void Update()
    {
//de acordo com a vida do jogador, a HUD troca o sprite mostrado na tela
		hpJogadorUI.sprite = hpJogador[player.vida];

    }
}
