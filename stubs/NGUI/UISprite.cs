// Stand-in for NGUI's UISprite (not NGUI's code): keeps the fill of a bar, draws nothing.
using UnityEngine;

public class UISprite : MonoBehaviour {
    public float fillAmount = 1;
}
