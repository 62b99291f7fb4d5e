/*
 * Acts as a teleport menu button that the transfer panel fills with a scene and point name. It
 * shows the point name as its label and, on click, clears the panel before asking the scene change
 * manager to travel.
 */
using UnityEngine;
using TMPro;

public class TransferButton : MonoBehaviour
{
    public string scenceName;
    public string tpName;
    public TextMeshProUGUI textPro;
    private void Awake()
    {
        // Awake runs when the button is instantiated, so textPro is ready before GetScenceInfo is
        // called.
        textPro = GetComponentInChildren<TextMeshProUGUI>();
    }
    public void GetScenceInfo(string _scenceName, string _tpName)
    {
        scenceName = _scenceName;
        tpName = _tpName;

        //通过名字显示按钮
        if(textPro != null)
        {
            textPro.text = _tpName;
        }
    }
    public void Transfer()
    {
        UIManage.instanceUI.ReFlashTransferPlane();
        ScenceChangeManager.instanceSence.GetDestination(scenceName, tpName);
    }
}
