/*
 * Each physics step, keeps a UI element 1.2 world units above the target transform by converting
 * that point to screen space with the main camera; GetTrans sets the target, and while it is null
 * the element stays where it is.
 */
using UnityEngine;

public class LittleEmojyMove : MonoBehaviour
{
    public Transform npcTrans;

    RectTransform rect;

    void Start()
    {
        rect = GetComponent<RectTransform>();
    }

    void FixedUpdate()
    {
        if (npcTrans != null)
        {
            Vector3 pos = npcTrans.position;
            Vector2 screenPosition = Camera.main.WorldToScreenPoint(pos + new Vector3(0, 1.2f, 0));
            rect.position = screenPosition;
        }
    }

    public void GetTrans(Transform _tran)
    {
        npcTrans = _tran;
    }
}
