/*
 * Opens the privacy policy page when a tap lands on this object's own collider.
 */
using UnityEngine;

//--
//タイトル画面 プライバシポリシー（キャラに当てはめているので動いて見えるのはそのためである）
//--

public class Title_PrivacyLink : MonoBehaviour {
	private Vector2 tp; //画面をタップした時の座標
	private Collider2D col; //タップした物

	void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            col = Physics2D.OverlapPoint(tp);

            if (col != null)
            {
                // Comparing with this object skips taps that hit other colliders, such as the
                // title buttons.
                if (col.gameObject == gameObject)
				{ 
					Application.OpenURL("https://sites.google.com/view/brinobex/unity/privacy");
				}
			}
		}
    }
}
