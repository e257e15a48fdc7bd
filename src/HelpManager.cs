/*
 * Shows the attached help object only on the first Start in a run and sets Simulator.state to
 * help; later loads, and ClickOnClose, hide it and switch to the opening state.
 */
using UnityEngine;
using System;

[Serializable]
public class HelpManager : MonoBehaviour
{
	[NonSerialized] public static bool FIRST_TIME = true;
	
	public void Start(){
		if(FIRST_TIME){
			gameObject.SetActive(true);
			Simulator.state = Simulator.STATE_HELP;
			FIRST_TIME = false;
		}else{
			gameObject.SetActive(false);
			Simulator.state = Simulator.STATE_OPENING;
		}
	}
	
	public void ClickOnClose(){

		// Diabling the object
		gameObject.SetActive(false);
		// Changing the state
		Simulator.state = Simulator.STATE_OPENING;
	}
}
