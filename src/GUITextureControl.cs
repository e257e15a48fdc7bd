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
    this.fadeSpeed = 0.0005f;
    this.colorOn = new UnityEngine.Color((float)1, (float)1, (float)1, (float)1);
    this.colorOff = new UnityEngine.Color((float)1, (float)1, (float)1, (float)0);
    this.colorMiddle = new UnityEngine.Color((float)1, (float)1, (float)1, (float)0.5);
    return;
}

public virtual void Start()
{
    if (this.fullScreen)
    {
        UnityEngine.Vector3 _pos = this.transform.position;
        _pos.x = (float)0;
        _pos.y = (float)0;
        this.transform.position = _pos;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height);
    }
    return;
}

public virtual void FadeOn()
{
    if (this.GetComponent<UnityEngine.GUITexture>().color.a == this.colorOn.a)
      this.offset = (float)0;
    else
    {
        float _a;
        UnityEngine.Color _color = this.GetComponent<UnityEngine.GUITexture>().color;
        _color.a = _a = this.GetComponent<UnityEngine.GUITexture>().color.a + (this.offset * UnityEngine.Time.deltaTime);
        this.GetComponent<UnityEngine.GUITexture>().color = _color;
        if (this.GetComponent<UnityEngine.GUITexture>().color.a > this.colorOn.a)
        {
            float _a_1;
            UnityEngine.Color _color_1 = this.GetComponent<UnityEngine.GUITexture>().color;
            _color_1.a = _a_1 = (float)this.colorOn.a;
            this.GetComponent<UnityEngine.GUITexture>().color = _color_1;
        }
        this.offset = this.offset + this.fadeSpeed;
    }
    return;
}

public virtual void FadeOff()
{
    if (this.GetComponent<UnityEngine.GUITexture>().color.a == this.colorOff.a)
      this.offset = (float)0;
    else
    {
        float _a;
        UnityEngine.Color _color = this.GetComponent<UnityEngine.GUITexture>().color;
        _color.a = _a = this.GetComponent<UnityEngine.GUITexture>().color.a - (this.offset * UnityEngine.Time.deltaTime);
        this.GetComponent<UnityEngine.GUITexture>().color = _color;
        if (this.GetComponent<UnityEngine.GUITexture>().color.a < this.colorOff.a)
        {
            float _a_1;
            UnityEngine.Color _color_1 = this.GetComponent<UnityEngine.GUITexture>().color;
            _color_1.a = _a_1 = this.colorOff.a;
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
