/*
 * Holds the map's shared windows, level-state sprites and hover colors, which GUI_Map_Buttons and
 * GUI_Map_Level read through one reference.
 */
using UnityEngine;

public class GUI_MapData : MonoBehaviour{
    public GameObject LevelSelect;
    public GameObject Options;
    public GameObject LockWorld;
    public GameObject LockPack;
    public GameObject LockLevel;
    public GameObject NoLifes;
    public GameObject Thanks;
    public GameObject Shop;
    public GameObject buttonPlay;
    
    [Header ("Sprites")]
    public Sprite Open;                     //кнопочка с открытой опцией
    public Sprite Close;                    //кнопочка с закрытой опцией

    public Sprite LevelOpen;
    public Sprite LevelClose;
    public Sprite LevelStar;
    public Sprite LevelNonStar;
    public Sprite Transparent;

    [Header ("Colors")]
    public Color normalColor;
    public Color hoveredColor;
    /// <summary>
    /// True when level select, options or any of the three lock windows is active; NoLifes, Thanks
    /// and Shop are not checked.
    /// </summary>
    public bool fAnyWindowIsActive()
    {
        if (LevelSelect.activeInHierarchy || LockWorld.activeInHierarchy || LockPack.activeInHierarchy || LockLevel.activeInHierarchy || Options.activeInHierarchy)
        {
            return true;
        }
        return false;
    }  //проверка - активные ли окна на карте уровней
}
