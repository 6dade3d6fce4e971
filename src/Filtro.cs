using UnityEngine;

/// <summary>
/// Screen filter that survives scene loads; F2 toggles its sprite.
/// </summary>
public class Filtro: MonoBehaviour{
	private static GameObject obj_filtro;
	//conexao com o filtro de efeito CRT
	private SpriteRenderer renFiltro;
	/// <summary>
	/// Static so the visibility choice outlives the object it was toggled on.
	/// </summary>
	private static bool visivel = true;

	void Start(){
		renFiltro = GetComponent<SpriteRenderer> ();
		//permite que apenas um filtro esteja ativado no jogo todo
		if (obj_filtro == null) {
			obj_filtro = gameObject;
			DontDestroyOnLoad (this);
		} else {
			Destroy (gameObject);
		}
	}

	void Update(){
		//caso a teclado F2 seja pressionado, o filtro eh ativado/desativado
		if (Input.GetKeyDown (KeyCode.F2)) {
			if (visivel) {
				renFiltro.enabled = false;
				visivel = false;
			} else {
				renFiltro.enabled = true;
				visivel = true;
			}
		}
	}
}
