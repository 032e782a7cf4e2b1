/*
 * Sets the attached SpriteRenderer's sprite to the sprite named font_ plus the given index, found
 * among every sprite under Resources Images.
 */
using UnityEngine;

public class CharChip : MonoBehaviour
{
    //文字描画
    public void SetChar(int idx)
    {
        //sprite作成
        var name = "font_" + idx;
        var Res = this.GetComponent<SpriteRenderer>();
        var Tex = Resources.LoadAll<Sprite>("Images/");
        var Ims = System.Array.Find<Sprite>(Tex, sprite => sprite.name.Equals(name));
        Res.sprite = Ims;
    }
}
