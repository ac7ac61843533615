using UnityEngine;

public class BtnCtl : MonoBehaviour
{
    public int tempNum;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only the hero's collider triggers the switch.
        if (col.gameObject.tag == "Hero"){
            // Index must lie within SwitchManager's lockNum bounds or this throws; writing 1 again
            // on repeat contact is harmless.
            SwitchManager.instance.lockNum[tempNum] = 1;
            SwitchManager.instance.SetLockBtn();
            SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
            SwitchManager.instance.BtnUIIn.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }

}
