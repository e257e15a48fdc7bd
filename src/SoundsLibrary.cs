/*
 * Holds integer sound identifiers that other scripts pass to the sound players, such as the
 * level-completed and achievement sounds used by Simulator.
 */
using UnityEngine;

[System.Serializable]
public class SoundsLibrary : MonoBehaviour
{
    /// <summary>
    /// These first two have no initializer, so both are 0; LEVEL_COMPLETED shares the value 1 with
    /// EXPLOSION_SHIP_DEATH.
    /// </summary>
    static public int EXPLOSION_SHIP_DAMAGE;
    static public int MUSIC_MAIN_MENU;
    static public int EXPLOSION_SHIP_DEATH = 1;
    static public int EXPLOSION_NUCLEAR = 2;
    static public int EXPLOSION_UNDERWATER = 3;
    static public int EXPLOSION_WATER_SURFACE = 4;
    static public int GEN_MINE = 5;
    static public int GEN_COUNTERS = 6;
    static public int GEN_NUCLEAR_MISSILE = 7;
    static public int GEN_CHARGE = 8;
    static public int POWER_UP = 9;
    static public int ACHIEVEMENT = 10;
    static public int SHOOT = 11;
    static public int LEVEL_COMPLETED = 1;

    public virtual void Main()
    {
    }

}
