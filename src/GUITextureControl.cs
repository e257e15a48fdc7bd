/*
 * Fades a GUITexture's alpha between 0 and 1 with a step that grows on each call, and can stretch
 * the texture over the whole screen. FadeOn and FadeOff are meant to be called every frame until
 * the matching IsFade...Completed check returns true. Both share offset, so reversing a fade
 * midway keeps the speed already built up. The SetColor methods jump straight to an alpha without
 * touching offset.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextureControl : UnityEngine.MonoBehaviour
{
public float fadeSpeed;
  
public bool fullScreen;
  
private UnityEngine.Color colorOn;
  
private UnityEngine.Color colorOff;
  
private UnityEngine.Color colorMiddle;
  
private float offset;

public GUITextureControl()
{
    // Amount added to offset per call. From rest, alpha advances by about
    // deltaTime·fadeSpeed·n(n−1)/2 after n calls, so a full fade at 60 fps takes roughly 490
    // frames (about 8 s).
    this.fadeSpeed = 0.0005f;
    this.colorOn = new UnityEngine.Color(1, 1, 1, 1);
    this.colorOff = new UnityEngine.Color(1, 1, 1, 0);
    this.colorMiddle = new UnityEngine.Color(1, 1, 1, 0.5f);
    return;
}

public virtual void Start()
{
    // Zeroing the viewport position and setting pixelInset to the screen size in pixels makes the
    // texture cover the whole screen.
    if (this.fullScreen)
    {
        UnityEngine.Vector3 _pos = this.transform.position;
        _pos.x = 0;
        _pos.y = 0;
        this.transform.position = _pos;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
    }
    return;
}

public virtual void FadeOn()
{
    // Offset drops back to 0 once alpha sits exactly at the target, so the next fade starts slowly
    // again.
    if (this.GetComponent<UnityEngine.GUITexture>().color.a == this.colorOn.a)
      this.offset = 0;
    else
    {
        UnityEngine.Color _color = this.GetComponent<UnityEngine.GUITexture>().color;
        _color.a = this.GetComponent<UnityEngine.GUITexture>().color.a + (this.offset * UnityEngine.Time.deltaTime);
        this.GetComponent<UnityEngine.GUITexture>().color = _color;
        // Clamping makes alpha land exactly on the target, which the exact equality tests in
        // IsFadeOnCompleted and the reset above depend on.
        if (this.GetComponent<UnityEngine.GUITexture>().color.a > this.colorOn.a)
        {
            UnityEngine.Color _color_1 = this.GetComponent<UnityEngine.GUITexture>().color;
            _color_1.a = this.colorOn.a;
            this.GetComponent<UnityEngine.GUITexture>().color = _color_1;
        }
        this.offset = this.offset + this.fadeSpeed;
    }
    return;
}

public virtual void FadeOff()
{
    if (this.GetComponent<UnityEngine.GUITexture>().color.a == this.colorOff.a)
      this.offset = 0;
    else
    {
        UnityEngine.Color _color = this.GetComponent<UnityEngine.GUITexture>().color;
        _color.a = this.GetComponent<UnityEngine.GUITexture>().color.a - (this.offset * UnityEngine.Time.deltaTime);
        this.GetComponent<UnityEngine.GUITexture>().color = _color;
        if (this.GetComponent<UnityEngine.GUITexture>().color.a < this.colorOff.a)
        {
            UnityEngine.Color _color_1 = this.GetComponent<UnityEngine.GUITexture>().color;
            _color_1.a = this.colorOff.a;
            this.GetComponent<UnityEngine.GUITexture>().color = _color_1;
        }
        this.offset = this.offset + this.fadeSpeed;
    }
    return;
}

public virtual bool IsFadeOnCompleted()
{
    return this.GetComponent<UnityEngine.GUITexture>().color.a == this.colorOn.a;
}

public virtual bool IsFadeOffCompleted()
{
    return this.GetComponent<UnityEngine.GUITexture>().color.a == this.colorOff.a;
}

public virtual void SetColorOn()
{
  this.GetComponent<UnityEngine.GUITexture>().color = this.colorOn;
  return;
}

public virtual void SetColorMiddle()
{
  this.GetComponent<UnityEngine.GUITexture>().color = this.colorMiddle;
  return;
}

public virtual void SetColorOff()
{
  this.GetComponent<UnityEngine.GUITexture>().color = this.colorOff;
  return;
}

public virtual void Main()
{
    return;
}
}
