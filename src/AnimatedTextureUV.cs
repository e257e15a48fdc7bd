/*
 * Plays a sprite-sheet animation by moving the main texture offset to the tile for the current
 * time.
 */
using UnityEngine;

[System.Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	public  int uvAnimationTileX;
	public  int uvAnimationTileY;
	public  float framesPerSecond;
	private  Vector2 offset;
	
	public AnimatedTextureUV ()
	{
		 uvAnimationTileX = 24;
		 uvAnimationTileY = 1;
		 framesPerSecond = 10.0f;
		 offset = new  Vector2 (0, 0);
	}
	
	virtual public void Update ()
	{
		// Calculate index
		int index = (int)(Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX*uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new  Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
	
		// With the default 24 by 1 sheet at 10 fps and Time.time 3.05, index is 30 % 24 = 6, so
		// offset is (6/24, 1 - 1 - 0) = (0.25, 0). Rows (vIndex) count down from the top of the
		// texture.
		offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y); 
	
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		
	}
	
	virtual public void Main ()
	{
	}
}
