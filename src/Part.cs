using UnityEngine;

/// <summary>
/// One part of a monster, on every part prefab with that prefab's data. addPart clears builderGrid and
/// resetBuilderGrid sets it.
/// </summary>
public class Part : MonoBehaviour
{
    public PartType type;
    public int level;
    public int hp;
    public int weight;
    public int attackDamage;
    public bool builderGrid;
}
