/*
 * Wraps two AudioSources added to one GameObject, one for background music and one for sound
 * effects, which share a single volume setting.
 */
using UnityEngine;

/// <summary>
/// 音楽プレイヤー．
/// BGM,音声の管理
/// </summary>
public class MusicPlayer {

    private AudioSource bgm_source;
    private AudioSource se_source;

    /// <summary>
    /// コンストラクタ．
    /// </summary>
    /// <param name="gameobject"></param>
    public MusicPlayer(GameObject gameobject){
        bgm_source = gameobject.AddComponent<AudioSource>();
        bgm_source.loop = true;
        se_source = gameobject.AddComponent<AudioSource>();
        // Looping applies to the clip that playSEReplay sets; PlayOneShot in playSE plays once
        // regardless of loop.
        se_source.loop = true;
    }
    
    public void playSE(AudioClip ac){
        // Can overlap other one-shots on the same source and does not replace its clip.
        se_source.PlayOneShot(ac);
    }
    
    /// <summary>
    /// Returns the source so the caller can stop the looping effect.
    /// </summary>
    public AudioSource playSEReplay(AudioClip ac){
        se_source.clip = ac;
        se_source.Play();
        return se_source;
    }
    
    /// <summary>
    /// BGMをMuteに設定
    /// </summary>
    /// <param name="bMute"></param>
    public void setBGMMute(bool bMute){
        bgm_source.mute = bMute;
    }
    
    /// <summary>
    /// SEのMuteを切り替える
    /// </summary>
    public void SwitchSEMute()
    {
        se_source.mute = !se_source.mute;
    }
    
    /// <summary>
    /// BGMをならす．
    /// </summary>
    public AudioSource playBGM(AudioClip ac){
        bgm_source.clip = ac;
        bgm_source.Play();
        return bgm_source;
    }
    
    /// <summary>
    /// Sets one level for both music and effects.
    /// </summary>
    public void setVolume(float v){
        bgm_source.volume = v;
        se_source.volume = v;
    }
    
    public float getVolume(){
        return bgm_source.audio.volume;
    }
    
    public void setRepeat(bool r){
        bgm_source.audio.loop = r;
    }
}
