/*
 * Moves a RectTransform's pivot and both anchors to the same normalized point; for example, (0, 1)
 * puts it at the parent's top-left corner.
 */
using UnityEngine;

public class PivotUtil {
	public PivotUtil () {
	}

	public static void SetPivot (RectTransform transform, float x, float y) {
		transform.pivot = new Vector2 (x, y);
		transform.anchorMin = new Vector2 (x, y);
		transform.anchorMax = new Vector2 (x, y);
	}
}
