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
		float num = float.MinValue;
		float num2 = float.MinValue;
		foreach (Transform transform in base.transform)
		{
			transform.GetComponent<LandTideScript>().setupBefore();
			if (transform.position.x > num)
			{
				num = transform.position.x;
				this.childMaxX = transform;
			}
			if (transform.position.y > num2)
			{
				num2 = transform.position.y;
				this.childMaxY = transform;
			}
		}
		if (this.childMaxX.GetComponent<LandTideScript>() != null)
		{
			// Size is measured from the world origin: rightmost x 4 plus its width 2 gives 6.
			this.prefabWidth = num + this.childMaxX.GetComponent<LandTideScript>().width;
			this.prefabHeight = num2 + this.childMaxY.GetComponent<LandTideScript>().height;
		}
	}
}
