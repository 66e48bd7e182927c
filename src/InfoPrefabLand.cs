/*
 * Measures a land prefab from its child tiles: it prepares each child's LandTideScript, then uses
 * the rightmost and topmost children to set the prefab's width and height.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoPrefabLand : MonoBehaviour
{
	public float prefabWidth;

	public float prefabHeight;

	private Transform childMaxX;

	private Transform childMaxY;

	private List<GameObject> listLand = new List<GameObject>();

	private void Start()
	{
	}

	private void LateUpdate()
	{
	}

	private void Update()
	{
	}

	public void setupBefore()
	{
		// Starting below any position, so a child at zero or below can still be the rightmost or
		// topmost.
		float maxX = float.MinValue;
		float maxY = float.MinValue;
		foreach (Transform child in transform)
		{
			// Every child needs a LandTideScript; otherwise this call throws.
			child.GetComponent<LandTideScript>().setupBefore();
			if (child.position.x > maxX)
			{
				maxX = child.position.x;
				childMaxX = child;
			}
			if (child.position.y > maxY)
			{
				maxY = child.position.y;
				childMaxY = child;
			}
		}
		if (childMaxX.GetComponent<LandTideScript>() != null)
		{
			// Size is measured from the world origin, not from the prefab's edge: a rightmost
			// child at x 4 with width 2 gives prefabWidth 6.
			prefabWidth = maxX + childMaxX.GetComponent<LandTideScript>().width;
			prefabHeight = maxY + childMaxY.GetComponent<LandTideScript>().height;
		}
	}
}
