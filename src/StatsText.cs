using UnityEngine;
using UnityEngine.UI;

public class StatsText : MonoBehaviour
{
    public Text text;

    public void updateMonster(int level, int health, int weight, int attack)
    {
        text.text = "Level: " + level + "\nHealth: " + health + "\nWeight: " + weight + "\nAttack: " + attack;
    }
}
