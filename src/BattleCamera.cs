/*
 * Eases the battle camera toward the horizontal midpoint of the player and enemy, both found once
 * by tag in Start. Once one of them is destroyed, it follows the one that remains. Height stays 0
 * and depth stays −10.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleCamera : MonoBehaviour
{
    private GameObject player;
    private GameObject enemy;
    public Image img;
    private Vector3 target;
    private float dist;
    private float distCovered;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        enemy = GameObject.FindGameObjectWithTag("Enemy");
    }

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {
            target = new Vector3(enemy.transform.position.x, 0, -10);
        }
        else if (enemy == null)
        {
            target = new Vector3(player.transform.position.x, 0, -10);
        }
        else
        {
            target = new Vector3((player.transform.position.x + enemy.transform.position.x) / 2, 0, -10);
        }
        // A fixed Lerp factor of 0.01 closes 1% of the remaining gap each frame, so the camera
        // slows as it arrives and its speed depends on frame rate.
        transform.position = Vector3.Lerp(transform.position, target, 0.01f);
    }
}
