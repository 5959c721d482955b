using UnityEngine;

/// <summary>
/// Opens an OK message box on click and logs the answer.
/// </summary>
public class EventStartHandler : MonoBehaviour
{

    public CommonMessageBox msgBox = null;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        if (msgBox != null)
        {
            msgBox.SendMsg("dd?", CommonMessageBox.MessageType.Message_OK, Res);
        }
    }

    void Res(bool isOk)
    {
        Debug.Log("idOk" + isOk);
    }
}
