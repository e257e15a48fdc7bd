/*
 * A screen button drawn as a GUITexture fires a weapon prefab from the ship when clicked, then
 * stays unusable for timeDisabled seconds. While the ship is alive, Update polls CheckHitTexture;
 * a click spawns the weapon according to its tag, and for most tags it starts the cooldown by
 * zeroing timer. When the cooldown ends, Update re-enables the button and, if
 * GameManager.currentNuclears is above zero, shows missilePos and buttonMissile. LaunchMissile
 * uses those markers to fire the nuclear missile and spend one nuclear. Every click highlights the
 * texture, and ResetTexture later restores it to desireColor.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIButtonControl : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Cooldown length in seconds; timer counts up from 0 to this value while the button is disabled.
  /// </summary>
  public float timeDisabled;
  
  public Ship ship;
  
  public UnityEngine.GameObject weapon;
  
  public UnityEngine.Transform missilePos;
  
  private UnityEngine.Color hilightedColor;
  
  private UnityEngine.Color normalColor;
  
  private UnityEngine.Color disabledColor;
  
  private UnityEngine.Color desireColor;
  
  /// <summary>
  /// Gates clicks separately from MonoBehaviour.enabled; when Start clears enabled, Update never
  /// runs at all.
  /// </summary>
  private bool isEnabled;

  private float timer;

  public UnityEngine.GameObject buttonMissile;

  /// <summary>
  /// The three states differ mainly by alpha: 1 highlighted, 0.5 normal and 0.1 disabled.
  /// </summary>
  public GUIButtonControl()
  {
    this.hilightedColor = new UnityEngine.Color(0.4f, 0.4f, 0.4f, 1);
    this.normalColor = new UnityEngine.Color(0.4f, 0.4f, 0.4f, 0.5f);
    this.disabledColor = new UnityEngine.Color(0.4f, 0.48f, 0.4f, 0.1f);
    return;
  }
  
  public virtual void  Start()
  {
    // Only the object named buttonCharge moves, and only on screens wider than 750 pixels.
    if (UnityEngine.Screen.width > 750 && this.transform.name == "buttonCharge")
    {
        UnityEngine.Vector3 _pos = this.transform.position;
        _pos.x = 0.868f;
        this.transform.position = _pos;
    }

      // Starting timer at timeDisabled keeps the cooldown branch idle, so the button is ready on
      // the first frame.
      this.timer = this.timeDisabled;
      this.isEnabled = true;
      this.GetComponent<UnityEngine.GUITexture>().color = this.normalColor;
      // With zero counters or nuclears, the component is disabled and drawn in disabledColor, so
      // it never reacts.
      if (this.weapon.gameObject.tag == "counter_group")
        this.enabled = GameManager.currentCounters > 0;
      else if (this.weapon.gameObject.tag == "missile_nuclear")
        this.enabled = GameManager.currentNuclears > 0;
      if (this.enabled)
        this.GetComponent<UnityEngine.GUITexture>().color = this.normalColor;
      else
        this.GetComponent<UnityEngine.GUITexture>().color = this.disabledColor;
        return;
  }

  public virtual void  Update()
  {
    if (this.ship.isAlive)
    {
      if (this.isEnabled)
      {
        if (this.CheckHitTexture())
        {
          UnityEngine.Vector3 pos;
          UnityEngine.GameObject shoot;
            // The default spawn point is 0.4 below the ship; the counter group overrides this to
            // 0.7 below.
            pos = new UnityEngine.Vector3(this.ship.transform.position.x, this.ship.transform.position.y - 0.4f, 0);
            if (this.weapon.gameObject.tag == "counter_group")
            {
            pos = new UnityEngine.Vector3(this.ship.transform.position.x, this.ship.transform.position.y - 0.7f, 0);
              shoot = UnityEngine.Object.Instantiate(this.weapon, pos, UnityEngine.Quaternion.identity);
              shoot.transform.Rotate(0, 0, 0);
              EffectManager.PlaySound(SoundsLibrary.GEN_COUNTERS);
            }
            else if (this.weapon.gameObject.tag == "missile_nuclear")
            {
            }
            else if (this.weapon.gameObject.tag == "mine_nuclear" && GameManager.currentNuclears > 0)
            {
                pos = new UnityEngine.Vector3(this.ship.transform.position.x, this.ship.transform.position.y, 0);
                shoot = UnityEngine.Object.Instantiate(this.weapon, pos, UnityEngine.Quaternion.identity);
                EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
            }
              if (weapon.gameObject.tag == "missile_nuclear")
              {
              }
              else
                this.timer = 0;

          // Every accepted click disables the button and makes disabledColor the color restored
          // once the 0.2 s highlight ends.
          this.isEnabled = false;
          this.desireColor = this.disabledColor;
        }
      }
      else
      {
        // Example: with timeDisabled 2 at 60 fps (deltaTime about 0.0167), the cooldown lasts
        // about 120 frames.
        if (this.timer < this.timeDisabled)
        {
            this.timer += (1 * UnityEngine.Time.deltaTime);
          if (this.timer >= this.timeDisabled)
          {
              this.isEnabled = true;
              this.GetComponent<UnityEngine.GUITexture>().color = this.normalColor;
              // With no nuclears, isEnabled is cleared here, but timer already reaches
              // timeDisabled, so the next frame's final else enables it again; only the missile
              // markers stay hidden.
              if (GameManager.currentNuclears > 0)
              {
                  this.isEnabled = true;
                  this.missilePos.gameObject.SetActive(true);
                  this.buttonMissile.gameObject.SetActive(true);
              }
              else
                  this.isEnabled = false;
          }
        }
        else
            this.isEnabled = true;
      }
  }
}

/// <summary>
/// Returns true only on the frame the left mouse button goes down over the texture. ResetTexture is
/// scheduled by name through Invoke, so renaming it breaks the highlight reset.
/// </summary>
public virtual bool CheckHitTexture()
{
    if (this.GetComponent<UnityEngine.GUITexture>().HitTest(UnityEngine.Input.mousePosition))
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            this.GetComponent<UnityEngine.GUITexture>().color = this.hilightedColor;
            this.Invoke("ResetTexture", 0.2f);
            return true;
        }
    }
    return false;
}

/// <summary>
/// Fires from missilePos's x at the ship's y, rotated 180 degrees about x. The nuclear count is
/// clamped at 0. Only when nuclears remain is the cooldown restarted, and its end shows the markers
/// again; spending the last one (1 to 0) leaves timer untouched.
/// </summary>
public virtual void LaunchMissile()
{
    UnityEngine.Vector3 pos;
    pos = new UnityEngine.Vector3(this.missilePos.position.x, this.ship.transform.position.y, 0);
    this.missilePos.gameObject.SetActive(false);
    UnityEngine.GameObject shoot = UnityEngine.Object.Instantiate(this.weapon, pos, UnityEngine.Quaternion.identity);
    shoot.transform.Rotate(180, 0, 0);
    EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
    if (--GameManager.currentNuclears <= 0)
      GameManager.currentNuclears = 0;
    else
    {
      UnityEngine.MonoBehaviour.print("pongo timer a 0");
      this.timer = 0;
    }
    this.isEnabled = false;
    this.buttonMissile.gameObject.SetActive(false);
    this.missilePos.gameObject.SetActive(false);
    return;
}
    
/// <summary>
/// Called by the Invoke in CheckHitTexture 0.2 s after a click.
/// </summary>
public virtual void ResetTexture() 
{
  this.GetComponent<UnityEngine.GUITexture>().color = this.desireColor;
  return;
}

public virtual void Main()
{
    return;
}
}
