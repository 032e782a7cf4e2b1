using UnityEngine;

//--
//フェード制御（全画面の黒いスプライト）
//--

public class FadeChange : MonoBehaviour
{
    public static bool isFadeIn;  //黒から透明へ 40フレーム
    public static bool isFadeOut; //透明から黒へ 40フレーム

    private int fadec; //不透明度×40
    private SpriteRenderer fadeSR;

    void Start()
    {
        fadeSR = GetComponent<SpriteRenderer>();
        fadec = (int)(fadeSR.color.a * 40);
    }

    void Update()
    {
        if (isFadeOut)
        {   // A fade-out ends a fade-in still running, so the next scene loads on black.
            isFadeIn = false;
            fadec++;
            if (fadec >= 40) { fadec = 40; isFadeOut = false; }
        }
        else if (isFadeIn)
        {
            fadec--;
            if (fadec <= 0) { fadec = 0; isFadeIn = false; }
        }
        fadeSR.color = new Color(0, 0, 0, fadec / 40f);
    }
}
