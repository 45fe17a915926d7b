/// <summary>
/// Eleven panel kinds; UIManager keys each one to a prefab path read from the UIPanelType text
/// resource.
/// </summary>
public enum UIPanelType
{
    Message,
    Start,
    SetGame,
    Game,
    Skin,
    Property,
    Happiness,
    Questions,
    Personalitys,
    Die,
    Business,
}
