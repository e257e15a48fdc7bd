/*
 * Shows a GUIText string taken from TextLibrary by numeric ID, and shows or hides the whole
 * GameObject. Initialize must run first: it initializes TextLibrary, applies the visble flag and
 * then loads textID's string. SetText later replaces the text by ID or with a literal string.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextControl : UnityEngine.MonoBehaviour
{
  public int textID;
  
  public bool visble;
  
  public virtual void Initialize()
  {
      TextLibrary.Initialize();
      if (this.visble)
      {
          this.Visible();
      }
      else
      {
          this.Invisible();
      }
      // The text is set even when the object was just deactivated, so it is ready when Visible is
      // called.
      this.GetComponent<UnityEngine.GUIText>().text = TextLibrary.GetString(this.textID);
  }
  
  public virtual void Visible()
  {
      this.gameObject.active = true;
      return;
  }
  
  public virtual void Invisible()
  {
      this.gameObject.active = false;
      return;
  }
  
  public virtual void SetText(int _textId)
  {
      this.GetComponent<UnityEngine.GUIText>().text = TextLibrary.GetString(_textId);
      return;
  }
  
  public virtual void SetText(string _text)
  {
      this.GetComponent<UnityEngine.GUIText>().text = _text;
      return;
  }
  
  public virtual void Main()
  {
      return;
  }
}
