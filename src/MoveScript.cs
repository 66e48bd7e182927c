/*
 * Moves its object each frame on one of three paths and destroys it once its x leaves the band
 * from the camera's x to 8 units right of it.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	
	public float countTimeDestroy;
	public Vector2 speed = new Vector2(1,1);
	
	public Vector2 direction = new Vector2(-1, 0);
	
	public float timeDestroyObject = 4;
	
	public bool isMove = true;
	
	public bool moveThuong = true;
	
	public bool moveKoThuongY = true;
	

	void Start () {
		countTimeDestroy = 0.0f;
	}
	
	void Update () {
		destroyObject();
		if (isMove == true)
		{
			if (moveThuong == true)
			{
				if (ControlCreate.stageGame == ControlCreate.STAGE_GAME.RUNNING)
				{
					// The step is per frame, not per second: speed (1,1) with direction (-1,0)
					// shifts x by -1 each frame.
					transform.position = new Vector3(transform.position.x + speed.x * direction.x, transform.position.y + speed.y * direction.y, transform.position.z);
				}
			}
			else
			{
				if (moveKoThuongY == true)
				{
					transform.position += transform.up * (-speed.y);
				}
				else
				{
					transform.position += transform.right * speed.x;
				}
			}
		}
	}
	
	void destroyObject()
	{
		if (transform.position.x < ControlCreate.Instance.cameraMain.transform.position.x || transform.position.x > ControlCreate.Instance.cameraMain.transform.position.x + 8.0f)
		{
			Destroy(gameObject);
		}
	}
}
