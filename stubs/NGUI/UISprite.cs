// Stand-in for NGUI's UISprite: a sprite widget; the game only finds and removes them.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
