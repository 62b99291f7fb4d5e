/*
 * Shows a tip by setting its text and image and then firing the Animator's "Play" trigger; TipOn
 * relies on Start having already fetched the Animator.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ImportantTip : MonoBehaviour
{
    public TextMeshProUGUI tmp;
    public Image ima;
    Animator ani;

    private void Start()
    {
        ani = GetComponent<Animator>();

    }

    public void TipOn(string _str,Sprite _spr)
    {
        tmp.text = _str;
        ima.sprite = _spr;
        ani.SetTrigger("Play");
    }
}
