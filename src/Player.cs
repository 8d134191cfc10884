using UnityEngine;

/// <summary>
/// The monster built in the workshop. hp and attack are summed over the built parts that are neither
/// head nor empty, the totals that addPart shows. The parts belong to the unloaded workshop scene, so
/// only their fields are read.
/// </summary>
public class Player : Fighter
{
    private void Awake()
    {
        foreach (Part part in GameVariables.Instance.builderList)
        {
            if (part.type != PartType.head && part.type != PartType.empty)
            {
                hp += part.hp;
                attackDamage += part.attackDamage;
            }
        }
    }

    protected override Fighter Foe()
    {
        return FindObjectOfType<Opponent>();
    }
}
