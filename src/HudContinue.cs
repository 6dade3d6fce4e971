using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the static continue count, which carries over between scenes.
/// </summary>
public class HudContinue: MonoBehaviour{
	//conexao com a variavel que salva a contagem de vidas (continues)
	//essa variavel se mantem intacta mesmo que a cena seja recarregada
	private Text text;
	
	void Start(){
		text = GetComponent<Text> ();
	}
	
	void Update(){
		//atualiza o texto da HUD para caso a variavel submeter
		text.text = "" + Player.cont;
	}
}
