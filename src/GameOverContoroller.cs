using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverContoroller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {
        // Enter on the main keyboard fires on press, but the keypad Enter fires on release.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter))
        {
            Game_Retorai_ButtonDown();
        }
    }
    public void Game_Retorai_ButtonDown()
    {
        // Any input reloads the game scene by name, so that name must be in the build settings.
        SceneManager.LoadScene("testMapGameScene");
    }

}
