/*
 * Keeps the camera centred on the player in the overworld. After Transition is called, it shrinks
 * the viewport until it vanishes and then loads the Workshop scene. Start clears the shared battle
 * flag.
 */
using UnityEngine;

using PixelsoftGames;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject Player;
    
    public bool TransitionComplete = false;

Camera cam;

public bool Transitioning;

    void Start()
    {
        GameVariables.Instance.BattleInitiate = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        cam = gameObject.GetComponent<Camera>();
    }  
    

    // Update is called once per frame

    void Update()
    {
        // Searches by tag every frame until a player exists, so a player spawned later is still
        // followed.
        if (Player == null)
        {
           Player= GameObject.FindGameObjectWithTag("Player");
        }
        else
        {
            gameObject.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, -10f);
        }

        if(Transitioning)
        {
            // The viewport loses 0.01 of width and height per frame, anchored at the bottom-left.
            // From a full 1×1 rect this takes about 100 frames.
            cam.rect = new Rect(0, 0, cam.rect.width-.01f, cam.rect.height-.01f);
            if(cam.rect.width <= 0 || cam.rect.height <= 0)
            {
                Transitioning = false;
                TransitionComplete = true;
            }
        }

        // The scene loads on the same frame the shrink completes.
        if(TransitionComplete == true)
        {
            SceneManager.LoadScene("Workshop");
        }

         
    }

    public void Transition()
    {
        Transitioning = true;
    }
}
