/// <summary>
/// A settings asset; initSettings applies the values stored in GameMaster.saveSettings.
/// </summary>
public interface ISettings
{
    void initSettings();
}
