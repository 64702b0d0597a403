// Stand-in for the NGUI interface kit: the sprite, label, tween and event-trigger members these
// scripts use. Nothing is drawn; the host sets UIEventTrigger.current when it presses a button.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	float fill = 1f;
	public string spriteName;

	/// <summary>Kept between 0 and 1, as NGUI keeps it.</summary>
	public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class TweenScale : MonoBehaviour { }

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
}
