/*
 * Static helpers for swapping shaders on renderers, converting screen positions, and formatting
 * numbers with zero padding for timers and scores.
 */
using UnityEngine;

[System.Serializable]
public class CustomTools : MonoBehaviour
{
	[System.NonSerialized]
	public static string SHADER_DIFFUSE = "Diffuse";
	[System.NonSerialized]
	public static string SHADER_FX_FLARE = "FX/Flare";
	
	//NOTE: THIS FUNCTION HAS BEEN CREATED TO SET THE DESIRED SHADER TO SIMPLE OBJECTS, MESHES WITH ONE MATERIAL LIKE FX, BULLETS, PROJECTILES. FROM AS MANY SHADERS ARE IN UNITY
	public static void SetShader (GameObject thisObject, string newShader)
	{
		int i = 0;
		for (; i<thisObject.GetComponent<Renderer>().materials.Length; i++) {
			// Shader.Find runs once per material. Reading materials gives this renderer its own
			// material copies, so other objects that use the same asset keep their shader.
			thisObject.GetComponent<Renderer>().materials[i].shader = Shader.Find (newShader);
		}
	}

	//NOTE: THIS FUNCTION HAS BEEN CREATED TO SET THE DESIRED SHADER TO SIMPLE OBJECTS, MESHES WITH ONE MATERIAL LIKE FX, BULLETS, PROJECTILES. FROM AS MANY SHADERS ARE IN UNITY
	public static void SetShader (Transform thisObject, string newShader)
	{
		int i;
		for(i = 0; i < thisObject.GetComponent<Renderer>().materials.Length; i++){
			thisObject.GetComponent<Renderer>().materials[i].shader = Shader.Find (newShader);
		}
	}
	
	//NOTE: THIS FUNCTION IS CREATED TO SET THE DESIRED SHADER TO AN OBJECT THAT CONTAINS MANY COMPLEX COMPONENTS TRANSFORMS, CHIDLREN, PARTICLES SKINNED MESHES, ETC. FROM AS MANY SHADERS ARE IN UNITY
	public static void SetShaderForComplex (Transform thisObject, string newShader)
	{
		int numChild = thisObject.childCount;
		int i = 0;
		
		// Only direct children that have a Renderer are changed. The object itself and deeper
		// descendants keep their shaders.
		for(i = 0; i < numChild; i++)
		{
			Transform thisChild = thisObject.GetChild(i);
			if(thisChild.GetComponent<Renderer>())
			{
				SetShader(thisChild , newShader);
			}
		}
	}
	
	//NOTE: THIS FUNCTION BASICALLY EVALUATES A VALUE TO CLAMPS IT BETWEEN 0 AND 360
	public static float ClampAngle (float angle)
	{
		// Worked values: -30 becomes 330 and 400 becomes 40.
		if(angle >= 0){
			if(angle <= 360)angle = angle;
			else angle -=360;
		}else{
			angle = 360+angle;
		}
		return angle;
	}
	
	public static float GetScreenWidthPos(float val)
	{
		if(val != 0)
		{
			// Values strictly between -1 and 1 count back from the far edge. On a 1280-pixel-wide
			// screen, -0.2 gives 1280 - 200 = 1080. An input of 0 stays 0, and any other value is
			// taken as pixels.
			if(val > -1 && val < 1)return Screen.width+(val*1000);
			else return val;
		}
		else return 0;
	}
	
	public static float GetScreenHeightPos(float val)
	{
		if(val != 0)
		{
			if(val > -1 && val < 1)return Screen.height+(val*1000);
			else return val;
		}
		else return 0;
	}
	
	public static object GetTimerDigit(int _digit)
	{
		// Returns a string for 0 to 9, so 7 gives "07", but returns the int itself for larger
		// values. The result therefore fits only where either type works, such as string
		// concatenation.
		if(_digit < 10)return "0"+_digit;
		else return _digit;
	}
	
	public static  string GetScoreDigit(int _digit)
	{
		// Pads to seven characters, so 42 gives "0000042". Values of 10,000,000 or more come back
		// without padding.
		if(_digit < 10)return "000000"+_digit;
		else if(_digit < 100)return "00000"+_digit;
		else if(_digit < 1000)return "0000"+_digit;
		else if(_digit < 10000)return "000"+_digit;
		else if(_digit < 100000)return "00"+_digit;
		else if(_digit < 1000000)return "0"+_digit;
		else if(_digit < 10000000)return ""+_digit;
		else return ""+_digit;
	}
	
	public static int GetFirstDecimalDigit(int n)
     {
         // Returns the leading digit: 4567 falls to the n < 10000 case and gives 4567/1000 % 10 =
         // 4. An n of 1,000,000,000 or more comes back unchanged.
         if (n < 10)     return n%10;
         if (n < 100)    return n/10%10;
         if (n < 1000)   return n/100%10;
         if (n < 10000)  return n/1000%10;
         if (n < 100000)  return n/10000%10;
         if (n < 1000000) return n/100000%10;
         if (n < 10000000)  return n/1000000%10;
         if (n < 100000000) return n/10000000%10;
         if (n < 1000000000) return n/100000000%10;
         else return n;
     }

	virtual public void Main ()
	{
	}
}
