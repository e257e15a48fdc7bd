/*
 * Lets the viewer step through explosion prefabs and spawns each one at the world origin. Start
 * spawns the effect at index i, and Update keeps the label in step with i and reacts to Z, X and
 * C.
 */
using UnityEngine;

[System.Serializable]
public class DemoSceneCode : MonoBehaviour
{
	public string[] EffectName;
	public  Transform[] Effect;
	public  GUIText Text1;
	public int i;
	
	
	public DemoSceneCode ()
	{
		 EffectName = new string[]{"Explosion1" , "Explosion2" , "Explosion3" , "Explsoion4" , "Explosion5" , "Explosion6" , "Explosion7" , "Explosion8" , "Explosion9" , "Explosion10"};
		 Effect = new Transform[53];
	}
	
	virtual public void Start ()
	{
		Transform.Instantiate(Effect[i], new  Vector3 (0, 0, 0), Quaternion.identity);
	}
	
	virtual public void Update ()
	{
		// The label counts from one, so i = 2 shows "3:" followed by the third name.
		Text1.text = i+1+":"+EffectName[i];
	
	    if (Input.GetKeyDown (KeyCode.Z)) {
				  		// Z steps back and wraps from the first entry to the tenth, so i = 0
				  		// becomes 9.
				  		if(i <= 0)i = 9;
				  		else i--;
				  		
						Transform.Instantiate(Effect[i], new  Vector3 (0, 0, 0), Quaternion.identity);
	    }
	    
	    if (Input.GetKeyDown (KeyCode.X)) {
				  		if(i < 9)i++;
				  		else i = 0;
						Transform.Instantiate(Effect[i], new  Vector3 (0, 0, 0), Quaternion.identity);
	    }
	    
	    if (Input.GetKeyDown (KeyCode.C)) {
						Transform.Instantiate(Effect[i], new  Vector3 (0, 0, 0), Quaternion.identity);
	    }
	}
	
	virtual public void Main ()
	{
	}
}
