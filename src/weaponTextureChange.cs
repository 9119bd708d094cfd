[System.Serializable]
public class weaponTextureChange : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle weaponStyle;
    /// <summary>
    /// The weapon1 through weapon8 textures are set in the Inspector. Each one pairs with one
    /// weapon constant in Update, in this order: pistol, SMG, AK47, M16, minigun, sniper, Python,
    /// M60.
    /// </summary>
    public UnityEngine.Texture weapon1;
    public UnityEngine.Texture weapon2;
    public UnityEngine.Texture weapon3;
    public UnityEngine.Texture weapon4;
    public UnityEngine.Texture weapon5;
    public UnityEngine.Texture weapon6;
    public UnityEngine.Texture weapon7;
    public UnityEngine.Texture weapon8;
    #region Methods

    public weaponTextureChange() {}

    /// <summary>
    /// Runs every frame. It compares the selected weapon with each UserPrefs constant and copies
    /// the matching texture onto this object's GUITexture. The checks are separate ifs, so if two
    /// constants shared a value, the later one would win. If nothing matches, the last texture
    /// stays.
    /// </summary>
    public virtual void  Update() {
        if (Weapons.CurrentSelectedWeapon == UserPrefs.PISTOL)
            this.guiTexture.texture = weapon1;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.SMG)
        this.guiTexture.texture = weapon2;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.AK47)
                this.guiTexture.texture = weapon3;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.M16)
        this.guiTexture.texture = weapon4;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.MINIGUN)
        this.guiTexture.texture = weapon5;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.Sniper)
        this.guiTexture.texture = weapon6;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.Python)
                this.guiTexture.texture = weapon7;
    if (Weapons.CurrentSelectedWeapon == UserPrefs.M60)
                this.guiTexture.texture = weapon8;
    }

    public virtual void  Main() {}
    #endregion
}



/// <summary>
/// With no explicit values, yes is 0 and no is 1. Swapping the members would flip any stored or
/// cast integer.
/// </summary>
[System.Serializable]
public enum BloodStatus {
    yes, 
    no, 
}
[System.Serializable]
public enum DriveResponseStatus {
    less, 
    normal, 
    more, 
}
[System.Serializable]
public enum Era {
    Today, 
    Thisweek, 
    Thismonth, 
    Alltime, 
}
[System.Serializable]
public enum GameStatus {
    Tutorial, 
    Ready, 
    Normal, 
    GameOver, 
    Pause, 
    Resume, 
    StageEnd, 
    AskQuit, 
    SwitchWeapon, 
}
[System.Serializable]
public enum HurdleState {
    Idle, 
    Jump, 
    OnCar, 
    Missed, 
    Dead, 
    Hit, 
}
[System.Serializable]
public enum MainTab {
    MILES, 
    KILLS, 
}
/// <summary>
/// The values are explicit, so casting returns these numbers, for example (int)Mass.heavy is 30.
/// </summary>
[System.Serializable]
public enum Mass {
    light = 20, 
    med = 25, 
    heavy = 30, 
}
/// <summary>
/// The members take 0 through 4 from their declaration order, so reordering them changes their
/// integer values.
/// </summary>
[System.Serializable]
public enum Response {
    zero, 
    one, 
    two, 
    three, 
    four, 
}
[System.Serializable]
public enum SoundsStatus {
    yes, 
    no, 
}
[System.Serializable]
public enum Speed {
    slower = 65, 
    slow = 70, 
    med = 75, 
    fast = 80, 
}
/// <summary>
/// These values are set by hand, for example (int)Steer.manual2 is 267. Casting any other int gives
/// an unnamed Steer value rather than an error.
/// </summary>
[System.Serializable]
public enum Steer {
    manual0 = 225, 
    manual = 250, 
    manual2 = 267, 
    hpower = 275, 
    epower = 300, 
}
[System.Serializable]
public enum SteeringPosition {
    Left, 
    Center, 
    Right, 
}
[System.Serializable]
public enum Vehicles {
    Jeep, 
    SportsCar, 
    Formula1, 
    Pickup, 
    SportyTruck, 
    AmericanClassic, 
    PoliceCar, 
}
[System.Serializable]
public enum isMobileStatus {
    yes, 
    no, 
}
