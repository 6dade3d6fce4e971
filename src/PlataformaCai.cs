using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Platform that collapses three seconds after the player first touches it.
/// </summary>
public class PlataformaCai : MonoBehaviour
{
	//efeito que ocorre quando a plataforma desmorona
    public GameObject explosao;
	private Animator ani;
	
	void Start(){
//conecta a plataforma com o codigo
		ani = GetComponent<Animator>();
	}
	
	void OnCollisionEnter2D(Collision2D outro){
		//caso a plataforma seja tocada pelo jogador, ela eh destruida depois de um tempo e sua animacao eh preparada
		if(outro.gameObject.tag == "jogador"){
			ani.SetBool("vaiExplodir",true);
			// Each contact starts another timer; the first timer to finish destroys the platform,
			// which also stops the rest.
			StartCoroutine(Tempo(3f));
		}
	}
	
	//a plataforma eh destruida e um efeito de explosao eh realizado na posicao da plataforma
	public IEnumerator Tempo(float delay){
		yield return new WaitForSeconds(delay);
		Instantiate (explosao,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
}
