/*
 * Keeps one music object alive across scene loads and plays or stops its AudioSource according to
 * the active scene's name.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MusicaControle: MonoBehaviour{
	private static GameObject somControle;
	private bool tocando;
	
	void Start(){
	//permite que apenas uma musica esteja ativada no jogo todo
		if (somControle == null) {
			somControle = gameObject;
			DontDestroyOnLoad (this);
		} else {
			Destroy (gameObject);
		}
	}
	
	void Update(){
	//controla a musica do jogo
		if(SceneManager.GetActiveScene().name == "Level_1" && tocando == false){
			GetComponent<AudioSource>().Play ();
			tocando = true;
		}
		if(SceneManager.GetActiveScene().name == "FimDeJogo" && tocando == true){
			GetComponent<AudioSource>().Stop ();
			tocando = false;
		}
		if(SceneManager.GetActiveScene().name == "MissaoCompleta" && tocando == true){
			GetComponent<AudioSource>().Stop ();
			tocando = false;
		}
	}
}
