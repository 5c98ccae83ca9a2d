using UnityEngine;

/// <summary>
/// Sends the name of the GUI element under a mouse click to ClickEventManager. While clickedNow is
/// set, clicks are ignored, so one tap can't change a screen twice.
/// </summary>
public class GUIClickEvent : MonoBehaviour
{
    public bool clickedNow;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !clickedNow)
        {
            GUIElement clicked = Camera.main.GetComponent<GUILayer>().HitTest(Input.mousePosition);
            if (clicked != null)
            {
                ClickEventManager.CheckGUIClick(clicked.name);
            }
        }
    }

    public void AfterClick()
    {
        Invoke("ClickDone", 0.3f);
    }

    void ClickDone()
    {
        clickedNow = false;
    }
}
