using UnityEngine;
using UnityEngine.SceneManagement;

public class ProximaArea : MonoBehaviour
{
	//nome da proxima fase
    public string proximaFase;
    
	void OnTriggerEnter2D(Collider2D outro){
		//caso a fase detecte o jogador, a proxima fase eh carregada
		if(outro.tag == "jogador"){
			SceneManager.LoadScene(proximaFase);
		}
	}
}
