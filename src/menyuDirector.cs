using UnityEngine;

public class menyuDirector : MonoBehaviour
{
    bool put_Key = false;
    [SerializeField]
    GameObject menyu_Imag;
    [SerializeField]
    GameObject button_1;
    // Start is called before the first frame update
    void Start()
    {
        menyu_Imag.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape flips the menu state, and the new state is shown on the next frame because
        // SetActive runs before the key check.
        if (put_Key)
        {
            menyu_Imag.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                put_Key = false;
            }

        }
        else
        {
            menyu_Imag.SetActive(false);
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                put_Key = true;
            }
        }
    }
}
