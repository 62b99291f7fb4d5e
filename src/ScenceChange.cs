using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 切换场景的
/// </summary>
public class ScenceChange : MonoBehaviour
{
    [Header("目标")]
    public string Destination;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            SceneManager.LoadScene(Destination);
        }
    }
}
