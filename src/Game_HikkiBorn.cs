/*
 * Keeps the enemies as its children and writes their count each frame into the static hikkic,
 * which the spawning check reads.
 */
using UnityEngine;

public class Game_HikkiBorn : MonoBehaviour
{
    public static int hikkic;

    // Update is called once per frame
    void Update()
    {
        hikkic = this.transform.childCount;
    }

    public void EnemyBorn(int num, int x, int y)
    {
        GameObject HikkiPrefab = Resources.Load("Prefabs/Hikki") as GameObject;
        GameObject Hikki = Instantiate(HikkiPrefab);
        Hikki.transform.parent = this.transform;
        Hikki.GetComponent<Game_HikkiCtrl>().HBorn(num, x, y);
    }

    public void DestroyEnemys()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            // Destroy takes effect only after the frame ends, so childCount stays the same during
            // the loop and every child is reached.
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }
}
