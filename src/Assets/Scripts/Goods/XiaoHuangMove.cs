/*
 * Records the starting position at Start and adds OnRight and OnLeft as click listeners on
 * UIGameManager's right and left buttons. Both handler bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class XiaoHuangMove : MonoBehaviour
{
    private Vector3 pos;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        Singleton<UIGameManager>.Instance.rightBtn.GetComponent<Button>().onClick.AddListener(OnRight);
        Singleton<UIGameManager>.Instance.leftBtn.GetComponent<Button>().onClick.AddListener(OnLeft);
    }

    public void OnLeft()
    {
    }

    public void OnRight()
    {
    }

}
