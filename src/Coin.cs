using System.Collections;
using UnityEngine;

public class Coin : MonoBehaviour
{
    private float endX = 1.6f;

    private float endY = 4f;

    public float xPotion;

    public float yPotion;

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
    /// Moves to (xPotion + 2, yPotion + 1) in 0.5 s. The 0.6 s wait lets that tween finish before
    /// the next one starts.
    /// </summary>
    private IEnumerator setupMove()
    {
        Vector3 v3New = new Vector3(xPotion + 2f, yPotion + 1f, base.transform.position.z);
        iTween.MoveTo(base.gameObject, iTween.Hash("position", v3New, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        iTween.ScaleTo(base.gameObject, iTween.Hash("scale", new Vector3(0.3f, 0.3f, base.transform.localPosition.z), "time", 0.3f, "easetype", iTween.EaseType.linear));
        // Shrinks and flies to the counter at the UI origin plus (1.6, 4) over 0.3 s. iTween then
        // calls moveCompl by name.
        iTween.MoveTo(base.gameObject, iTween.Hash("position", new Vector3(ControlUi.Instance.transform.position.x + endX, ControlUi.Instance.transform.position.y + endY, base.transform.position.z), "time", 0.3f, "easetype", iTween.EaseType.linear, "onComplete", "moveCompl"));
    }

    private void moveCompl()
    {
        // The coin is hidden, not destroyed, and its value is added only once it arrives.
        base.gameObject.SetActive(false);
        ControlCreate.Instance.addCoint(indexCoin);
    }
}
