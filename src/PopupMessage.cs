/*
 * Moves a popup and its deactivator to a target point and blocks world selection through
 * GameController.instance.canBeSelected; reset returns both to defaultPosition and allows
 * selection again.
 */
using UnityEngine;

public class PopupMessage : MonoBehaviour
{
    public GameObject deactivator;
    public Vector3 defaultPosition;
    public virtual void Show(Vector3 targetPosition)
    {
        GameController.instance.canBeSelected = false;
        Debug.Log(GameController.instance.name);
        transform.position = targetPosition;
        deactivator.transform.position = targetPosition;
    }

    public virtual void reset()
    {
        GameController.instance.canBeSelected = true;
        deactivator.transform.position = defaultPosition;
        transform.position = defaultPosition;
    }
}
