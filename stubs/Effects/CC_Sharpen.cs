// Stand-in of the Colorful image effect CC_Sharpen: a renderer, so it only holds `enabled`.
using UnityEngine;

public class CC_Sharpen : MonoBehaviour { }
