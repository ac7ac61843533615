/*
 * Snaps the hero to whole-number x and y with z 0 when it touches this trigger while its attack
 * beats the current enemy's defence, e.g. (3.6, -1.2) becomes (4, -1, 0).
 */
using UnityEngine;

public class MapBackTest : MonoBehaviour {
	
	public GameObject Hero;
	
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Hero")
        {
             if (GameManager.instance.totalAtk > BattleManager.instance.EnemyDfn)
            {
                Hero.transform.position = new Vector3(Mathf.Round(Hero.transform.position.x), Mathf.Round(Hero.transform.position.y), 0);
            }
        }
    }
	
	void Update () {
	
	}
}
