using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds the text label of a tip line and replaces its content on request.
/// </summary>
public class TipCOntent : MonoBehaviour
{
    public Text text;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 改变内容
    /// </summary>
    /// <param name="content"></param>
    public void ChangeText(string content)
    {
        text.text = content;
    }
}
