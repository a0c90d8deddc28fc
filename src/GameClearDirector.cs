using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameClearDirector : MonoBehaviour
{
    [SerializeField]
    private GameObject ItemDirector;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<TextMeshProUGUI>().enabled = false;
        gameObject.GetComponent<AudioSource>().loop = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once GameClear is true the text is shown and the clip starts and loops, then the
        // director turns itself off so that Play() is not called again.
        if (ItemDirector.GetComponent<ItemDirector>().GameClear)
        {
            int coin_Count = ItemDirector.GetComponent<ItemDirector>().Banking_Coins_Count;
            gameObject.GetComponent<TextMeshProUGUI>().enabled = true;
            // Score is coins times 100, so 7 coins shows score:700.
            gameObject.GetComponent<TextMeshProUGUI>().text = "Game Clear " +"\nscore:" +(coin_Count*100).ToString();
            gameObject.GetComponent<AudioSource>().Play();
            gameObject.GetComponent<AudioSource>().loop = true;
            enabled = false;
        }
    }
}
