using UnityEngine;

/// <summary>
/// Sets the orthographic size so each world unit covers pixelPorUnidade screen pixels times zoom.
/// </summary>
public class PixelPerfeito: MonoBehaviour{
	//atualiza a camera de acordo com a resolucao da tela
	public float pixelPorUnidade;
	public int zoomCamera=1;
	
	void Start(){
		UpdateSize();
	}
	
	void UpdateSize(){
		// Example: a height of 600, 16 pixels per unit and zoom 1 gives 18.75.
		float tamanhoCamera = ((Screen.height/pixelPorUnidade)/zoomCamera)/2;
		if(Camera.main.orthographicSize != tamanhoCamera){
			Camera.main.orthographicSize = tamanhoCamera;
		}
	}
}
