/*
 * Plays a dragon's Animator states by numeric command id, and fades the head-look weight in or out
 * with a coroutine that some commands restart.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


[System.Serializable]
public class AnimController : MonoBehaviour {

	//視線操作のコントローラー
	public HeadLookController headLook;
	//表示させるドラゴンのアニメーター
	public Animator myDragonAnm;
	
	public virtual void KoryuAnimation (int id) {
		// Read before any change, so case 2 can skip jumping to Sleep_now while SleepStart is
		// still playing.
		AnimatorStateInfo nowState = myDragonAnm.GetCurrentAnimatorStateInfo(0);
		switch(id){
			case 0:
				myDragonAnm.CrossFade("idle", 0.5f);
				break;
			case 1:
				// Stopping first keeps an older fade from competing over headLook.effect.
				StopAllCoroutines();
				StartCoroutine(LookAtFade());
				myDragonAnm.CrossFade("hima_akubi", 0.5f);
				break;
			case 2:
				StopAllCoroutines();
				headLook.effect = 0;
				if(!nowState.IsName("SleepStart")){
					myDragonAnm.Play("Sleep_now");
				}
				break;
			case 3:
				StopAllCoroutines();
				StartCoroutine(LookAtFade());
				myDragonAnm.CrossFade("SleepStart", 0.5f);
				break;
			case 4:
				myDragonAnm.CrossFade("idle_Nemui", 0.6f);
				break;
			case 10:
				myDragonAnm.CrossFade("Walk",0.5f);
				break;
			case 11:
				myDragonAnm.CrossFade("Walk_down",0.5f);
				break;
			case 12:
				myDragonAnm.CrossFade("hima_akubi",0.5f);
				break;
			case 13:
				myDragonAnm.CrossFade("StandUp",0.2f);
				break;	
			case 98:
				myDragonAnm.Play("happy_tail");
				break;	
			case 99:
				// Restarts click from its beginning on layer 0, even mid-play.
				myDragonAnm.Play("click", 0, 0f);
				break;
		}
	}
	
	public virtual IEnumerator LookAtFade() {
		// Above 0.5 fades out to 0, otherwise in to 1, in ten steps of 0.1.
		if(headLook.effect > 0.5f){
			while(headLook.effect>0){
				headLook.effect = Mathf.Clamp01(headLook.effect - 0.1f);
				yield return new WaitForSeconds(0.015f);
			}
		}else{
			while(headLook.effect<1){
				headLook.effect = Mathf.Clamp01(headLook.effect + 0.1f);
				yield return new WaitForSeconds(0.015f);
			}
		}
	}
}
