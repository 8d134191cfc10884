/*
 * Singleton for state shared across scenes: player name, battle weight and level, overworld
 * position, backpack prefabs, assembled parts, last battle result, pending loot and boss flag.
 * Other scripts read and write these fields directly.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameVariables : PixelsoftGames.Singleton<GameVariables>
{
    public bool BattleInitiate = false;
    public string PlayerName = "Defaulton";
    public int BattleWeight = 250;
    public int BattleLevel = 3;
    public Vector3 PlayerPosition = new Vector3(12.5f, 8.00f, -0.5f);
    public List<GameObject> backpackList = new List<GameObject>(); 
    public List<Part> builderList = new List<Part>();
    public Battleresult battleresult = Battleresult.undefined;
    public GameObject loot;
    public bool BossBattle = false;
    
}
