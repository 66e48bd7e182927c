/*
 * Animates a collected coin. setMoveEnd starts a coroutine that tweens the coin up and to the
 * right. It then shrinks the coin while flying it to a point offset from ControlUi's position.
 * When that last tween ends, the coin hides itself and reports indexCoin to ControlCreate.
 */
using System.Collections;
using UnityEngine;

public class Coin : MonoBehaviour
{
    private float endX = 1.6f;

    private float endY = 4f;

    public float xPosition;

    public float yPosition;

    public int indexCoin = 1;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void setMoveEnd()
    {
        StartCoroutine(setupMove());
    }

    /// <summary>
    /// Moves to (xPosition + 2, yPosition + 1) in 0.5 s. The 0.6 s wait lets that tween finish before
    /// the next one starts.
    /// </summary>
    private IEnumerator setupMove()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(xPosition + 2f, yPosition + 1f, transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.3f, 0.3f, transform.localPosition.z), "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(ControlUi.Instance.transform.position.x + endX, ControlUi.Instance.transform.position.y + endY, transform.position.z), "time", 0.3f, "easetype", iTween.EaseType.linear, "onComplete", "moveCompl"));
    }

    /// <summary>
    /// iTween calls this by name through the onComplete key, so renaming it silently stops the coin
    /// from being hidden and counted.
    /// </summary>
    private void moveCompl()
    {
        gameObject.SetActive(false);
        ControlCreate.Instance.addCoin(indexCoin);
    }
}
