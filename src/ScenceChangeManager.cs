/*
 * Runs a scene change to a named scene and transfer point, with one instance kept across loads.
 * GetDestination stores both names and then raises a start event carrying the point name. It
 * starts a coroutine that shows a black panel, waits 0.6 seconds and loads the scene
 * asynchronously, and then raises an end event.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScenceChangeManager : MonoBehaviour
{
    public static ScenceChangeManager instanceSence;

    [HideInInspector]
    public string destinationScence;

    [HideInInspector]
    public string tpName;

    [HideInInspector]
    public event System.EventHandler SenceChangeStart;

    [HideInInspector]
    public event System.EventHandler SenceChangeEnd;

    public GameObject loadingPanel;

    [HideInInspector]
    public Animator loadingAni;
    private AnimatorStateInfo animatorInfo;

    private void Awake()
    {
        if (instanceSence == null)
        {
            instanceSence = this;
        }
        else if (instanceSence != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }

    // Start is called before the first frame update
    void Start()
    {
        // Start expects a Canvas with a child named Black that holds an Animator, and the panel
        // stays hidden until a switch begins.
        loadingPanel = GameObject.Find("Canvas/Black");
        loadingAni = loadingPanel.GetComponent<Animator>();
        loadingPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 场景切换的整个过程
    /// </summary>
    public void SenceChanged()
    {

        //传递在事件里面的参数
        TransferPointEventArgs _e = new TransferPointEventArgs();
        _e.tpName = tpName;

        SenceChangeStart?.Invoke(gameObject, _e);

        StartCoroutine(SceneSwitch());

        // The end event fires as soon as the coroutine has started, before the wait and the load,
        // so handlers run while the old scene is still active.
        SenceChangeEnd?.Invoke(gameObject, _e);

    }

    /// <summary>
    /// 传递在事件里面的参数
    /// </summary>
    /// <param name="_destinationScence"></param> 目标场景
    /// <param name="_tpName"></param>              传送点名
    public void GetDestination(string _destinationScence, string _tpName)
    {
        destinationScence = _destinationScence;
        tpName = _tpName;

        SenceChanged();

    }

    /// <summary>
    /// 协程实现场景切换
    /// </summary>
    /// <returns></returns>
    IEnumerator SceneSwitch()
    {
        //场景没加载之前把为了好看UI隐藏
        loadingPanel.SetActive(true);

        // Keeps the black panel on screen for 0.6 seconds before loading begins.
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadSceneAsync(destinationScence);
    }

}

/// <summary>
/// 传送点名字
/// </summary>
public class TransferPointEventArgs : System.EventArgs
{
    public string tpName { get; set; }
}
