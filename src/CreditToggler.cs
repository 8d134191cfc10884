using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditToggler : MonoBehaviour
{
    public GameObject creditPanel;
    public AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        // Playback starts 20 s into the clip.
        source.time = 20;
        source.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes the credits if they are open, and quits otherwise.
        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            if (creditPanel.activeInHierarchy)
            {
                ToggleCredits();
            }

            else
            {
                Application.Quit();
            }
        }
    }

    public void ToggleCredits()
    {
        creditPanel.SetActive(!creditPanel.activeInHierarchy);
    }
}
