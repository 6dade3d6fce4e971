using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Title or transition screen that advances on a button press, or automatically when trocaAuto is
/// set.
/// </summary>
public class MenuControle: MonoBehaviour{
	//conexao com o nome da proxima tela que o jogador vai acessar
	public string proximaTela;
	public bool trocaAuto;
	//indica se a resolucao padrao ainda deve ser aplicada
	private static bool telaPadrao = true;
	
	void Start(){
		Cursor.visible = false;
		//define a resolucao e tamanho da tela caso o usuario nao tenha outras preferencias no menu de configuracao
		if(telaPadrao == true){
			Screen.fullScreen = true;
			Screen.SetResolution (800, 600, true);
			telaPadrao = false;
		}
	}
	
	void Update(){
		//faz mudar a tela no jogador presiona a tecla Z
		if(trocaAuto == false){
		if(Input.GetKeyDown (KeyCode.Z)||Input.GetButtonDown("A")||Input.GetButtonDown("Y")){
			SceneManager.LoadScene (proximaTela);
		}
		}
		else{
			// This runs every frame, so a new coroutine starts every frame; the first one to
			// finish loads the scene.
			StartCoroutine(TrocaTela(2f));
		}
		//sai do jogo
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit(); //no android o sistema tenta efetuar esse codigo, mas falha, porque nao eh um sistema desktop - essa funcao serve apenas no desktop
		}
	}
	//cria um certo delay na troca de tela
	IEnumerator TrocaTela(float delay){
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene(proximaTela);
	}
}
