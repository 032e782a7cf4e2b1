using UnityEngine;

public class Game_WallDraw : MonoBehaviour
{
    int anic;
    public Sprite[] Chr;
    SpriteRenderer wlSR;

    // Use this for initialization
    void Start()
    {
        wlSR = this.GetComponent<SpriteRenderer>();
        anic = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Six-frame loop over three sprites, two frames each.
        anic = (anic + 1) % 6;
        wlSR.sprite = Chr[anic / 2];
    }
}
