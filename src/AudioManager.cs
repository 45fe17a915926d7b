/*
 * Plays background music and one-off sounds for the player, the UI and items through four
 * AudioSource components, loading clips by path from Resources. Start calls OnInit, which reads
 * both volume settings from the player's character data, so PlayerContorller must already have its
 * data by then. The player source is added to the player's own GameObject, and the other three
 * share one GameObject created here. Every play call goes through GetAudio and PlaySound and
 * scales the stored volume by 0.7.
 */
using UnityEngine;
public class AudioManager : Singleton<AudioManager>
{
    #region 字段
    /// <summary>
    /// Holds the background, UI and item sources; the player source lives on the player object
    /// instead.
    /// </summary>
    private GameObject audioSourceGo;
    private AudioSource bgAudioSource;
    private AudioSource PlayerAudioSource;
    private AudioSource UIAudioSource;
    private AudioSource ProSource;

    /// <summary>
    /// Music volume setting, copied from the character data in OnInit; BgSoundValue changes only
    /// the source and leaves this field as it is.
    /// </summary>
    public float musicValue = 1;
    public float musicEffValue = 1;
    #endregion
    #region 生命周期
    private void Start()
    {
        OnInit();
    }
    #endregion

    public void OnInit()
    {
        musicValue = PlayerContorller.Instance.playerData.characterData.musicValue;
        musicEffValue = PlayerContorller.Instance.playerData.characterData.musicEffValue;
        DontDestroyOnLoad(this);
        audioSourceGo = new GameObject("AudioSource(GameObject)");
        audioSourceGo.AddComponent<DontDestory>();

        // Init_BGAudio also starts the looping track, so music begins as soon as OnInit finishes.
        Init_PlayerAudio();
        Init_BGAudio();
        Init_UIAudioSource();
        Init_ProAudioSource();
    }
    /// <summary>
    /// 获取音频资源
    /// </summary>
    /// <param name="audioType"></param>
    /// <param name="str"></param>
    /// <returns></returns>
    public AudioClip GetAudio(mAudioType audioType, string str)
    {
        // Joining the enum to a string uses its name, so BGM with "TestBGM" loads
        // "Audios/BGM/TestBGM"; a missing clip is logged and null is returned.
        AudioClip audio = Resources.Load("Audios/" + audioType + "/" + str) as AudioClip;
        if (audio != null)
            return audio;
        Debug.Log("找不到" + str + "对应的AudioClip");
        return null;
    }
    public AudioClip GetStepAudio(mAudioType audioType, string str)
    {
        // The integer Random.Range leaves out its upper bound, so a str of "X" loads one of X1 to
        // X4 at random.
        AudioClip audio = Resources.Load("Audios/" + audioType + "/" + str + Random.Range(1, 5)) as AudioClip;
        if (audio != null)
            return audio;
        Debug.Log("找不到" + str + "对应的AudioClip");
        return null;
    }
    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="clip"></param>
    /// <param name="volume"></param>
    /// <param name="loop"></param>
    public void PlaySound(AudioSource audioSource, AudioClip clip, float volume, bool loop = false)
    {
        // Replacing the clip on a shared source cuts off whatever that source was playing; the
        // clip is not checked for null here.
        audioSource.clip = clip;
        audioSource.volume = volume;
        audioSource.loop = loop;
        audioSource.Play();
    }

    #region 输出音频时间
    /// <summary>
    /// 获取音频长度
    /// </summary>
    /// <param name="audio"></param>
    /// <returns></returns>
    public float GetSoundLength(AudioClip audio)
    {
        return audio.length;
    }
    #endregion

    #region 背景音乐
    private void Init_BGAudio()
    {
        bgAudioSource = audioSourceGo.AddComponent<AudioSource>();
        PlayBgSound("TestBGM");
    }
    public void PlayBgSound(string BGMName)
    {
        // Loops the track at 70% of the music setting, so a setting of 1 plays at 0.7.
        PlaySound(bgAudioSource, GetAudio(mAudioType.BGM, BGMName), musicValue * 0.7f, true);
    }
    /// <summary>
    /// Sets the volume at 70% of the setting, as PlayBgSound does.
    /// </summary>
    public void BgSoundValue(float f)
    {
        bgAudioSource.volume = f * 0.7f;
    }
    #endregion
    #region 人物音效
    public void Init_PlayerAudio()
    {
        Transform playerTrans = PlayerContorller.Instance.transform;
        PlayerAudioSource = playerTrans.gameObject.AddComponent<AudioSource>();
    }
    public void PlayPlayerSound(mAudioType audioType, string clipName)
    {
        // Player, UI and item sounds all scale musicEffValue by 0.7 and never loop.
        PlaySound(PlayerAudioSource, GetAudio(audioType, clipName), musicEffValue * 0.7f);
    }
    #endregion
    #region UI音效
    public void Init_UIAudioSource()
    {
        UIAudioSource = audioSourceGo.AddComponent<AudioSource>();
    }
    public void PlayUISound(mAudioType audioType, string clipName)
    {
        PlaySound(UIAudioSource, GetAudio(audioType, clipName), musicEffValue * 0.7f);
    }
    #endregion
    #region 道具音效
    public void Init_ProAudioSource()
    {
        ProSource = audioSourceGo.AddComponent<AudioSource>();
    }
    public void PlayProSound(mAudioType audioType, string clipName)
    {
        PlaySound(ProSource, GetAudio(audioType, clipName), musicEffValue * 0.7f);
    }
    #endregion


}
