/// <summary>
/// The folders under Resources/Audios.
/// </summary>
public enum mAudioType
{
    BGM,
    UI,
    Pro,
}
