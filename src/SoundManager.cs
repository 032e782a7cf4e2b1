/*
 * Plays background music on one AudioSource and sound effects on another, with looping chosen per
 * BGM track from a parallel array.
 */
using UnityEngine;

//--
//サウンド制御
//--

public class SoundManager : MonoBehaviour
{
	public AudioSource bgmSource;
    public AudioSource seSource;
    
    //BGMトラック(title,game,result)
    public AudioClip[] bgmtrack = new AudioClip[3];
    //ループ再生するかの指定(title,game,result)
    public bool[] bgmloopf = {true, true, false};

    //SEトラック
    public AudioClip[] setrack = new AudioClip[6];

    void Start () //継続して再生するobj
    {
    }

	/// <summary>
	/// track indexes both bgmtrack and bgmloopf, so it must be 0..2 with the default arrays; track
	/// 2 plays once without looping.
	/// </summary>
	public void bgmPlay(int track, float vol) //ＢＧＭ再生
	{
		bgmSource.clip = bgmtrack[track];
        bgmSource.volume = vol;
        bgmSource.loop = bgmloopf[track];
		bgmSource.Play();
	}
    
    public void bgmVolC(float vol) //ＢＧＭボリューム変更
    {
        bgmSource.volume = vol;
    }

	public void bgmStop() //ＢＧＭ停止
	{
        bgmSource.Stop();
    }

    public bool bgmCheck() //ＢＧＭ判定
    {
        return bgmSource.isPlaying;
    }

    public void sePlay(int track, float vol) //ＳＥ再生
    {
        // PlayOneShot lets effects overlap one another on the SE source while the BGM source keeps
        // playing.
        seSource.PlayOneShot(setrack[track],vol);
    }
}
