/*
 * Toggles one menu object with a key, freeing the cursor while the menu is open and locking and
 * hiding it again on close.
 */
using UnityEngine;

public class OpenMenu : MonoBehaviour
{
    public GameObject Menu;

    public KeyCode Button;

    /// <summary>
    /// Tracks whether this menu is showing; each press of the key flips it.
    /// </summary>
    [SerializeField] bool IsOpen;

    void Start()
    {
        Menu.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(Button))
        {
            if (!IsOpen)
            {
                IsOpen = true;
                Menu.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;

                // While this menu is open every other OpenMenu is disabled, so their keys cannot
                // open a second menu; closing this menu re-enables them all.
                OpenMenu[] Scripts = FindObjectsOfType<OpenMenu>();
                for (int i = 0; i < Scripts.Length; i++)
                {
                    if (Scripts[i] != this)
                    {
                        Scripts[i].enabled = false;
                    }
                }
            }
            else
            {
                IsOpen = false;
                Menu.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;

                OpenMenu[] Scripts = FindObjectsOfType<OpenMenu>();
                for (int i = 0; i < Scripts.Length; i++)
                {
                    if (Scripts[i] != this)
                    {
                        Scripts[i].enabled = true;

                    }
                }
            }
        }
    }
}
