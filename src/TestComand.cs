/*
 * Hooks the child button "commandBtn" to SendCommand, which reads the child "commandInput" text
 * and logs it after looking up GameInit on "GameLoader".
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public class TestComand : MonoBehaviour
{
    private InputField commandInput;
    private Button commandBtn;
    // Start is called before the first frame update
    void Start()
    {
        // Both children must exist under this transform, or Start throws a null reference.
        commandInput = this.transform.Find("commandInput").GetComponent<InputField>();
        commandBtn = this.transform.Find("commandBtn").GetComponent<Button>();
        commandBtn.onClick.AddListener(this.SendCommand);
    }

    public void SendCommand()
    {
        GameObject go =GameObject.Find("GameLoader");
        GameInit game = go.GetComponent<GameInit>();
        string content = commandInput.text;
        Debug.Log("SendCommand"+ content);
    }
}
