/*
 * Draws a string as a row of glyph sprites. Each character is looked up by its position in a fixed
 * character table and shown by one CharChip child. Existing children are reused before new ones
 * are created.
 */
using UnityEngine;

public class CharParent : MonoBehaviour
{
    /// <summary>
    /// A character's position in this string is the glyph number passed to CharChip. A character
    /// missing from it gives -1, so no sprite named font_-1 matches and Array.Find leaves the
    /// chip's sprite null.
    /// </summary>
    static string _decode = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";

    //文字描画
    public void SetText(string text, float tr, float tg, float tb)
    {
        int i = 0;
        foreach (var chr in text)
        {
            GameObject chara = null;
            if (i < this.transform.childCount)
            {     //オブジェクトあるよ(゜д゜) 再利用壁!
                chara = this.transform.GetChild(i).gameObject;
            }
            else {      //オブジェクト無いよ(=゜ω゜)ﾉ 作成壁!!
                GameObject charl = Resources.Load("Prefabs/CharChip") as GameObject;
                // Each new chip sits 0.08 world units right of the one before it, so the fourth
                // character (i = 3) lands at x = 0.24.
                Vector3 chvc = new Vector3(i * (1 / 100f) * 8, 0, 0);
                chara = Instantiate(charl);
                chara.transform.parent = this.transform;
                chara.transform.localPosition = chvc;
                chara.transform.localRotation = Quaternion.Euler(0, 0, 0);
                chara.transform.localScale = new Vector3((1 / 100f), (1 / 100f), (1 / 100f));
            }
            //文字描画
            int cval = _decode.IndexOf(chr);     //文字列番号
            var sch = chara.GetComponent<CharChip>();
            sch.SetChar(cval);
            chara.GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1);
            i += 1;
        }
    }

    //文字消去
    public void ClrText()
    {
        foreach (Transform childTransform in gameObject.transform)
        {
            Destroy(childTransform.gameObject);
        }
    }
}
