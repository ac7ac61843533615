// Stand-in for NGUI's widgets: a label's text and a sprite's fill, which the start prints.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}
