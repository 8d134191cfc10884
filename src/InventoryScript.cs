/*
 * Drives the monster-building screen. Start clears the builder slots, gives an empty shared
 * backpack a starter set, drops null entries, shows each backpack prefab in the backpack grid as a
 * UI image, and then fills the 25 builder slots. checkLocations turns allowed slots green for a
 * dragged part, and addPart accepts a part only into a green slot, then recomputes the stats.
 * builderArray is expected to match builderGrid's children index for index. firstBodyPlaced
 * decides which placement rule checkLocations uses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PixelsoftGames;

public class InventoryScript : MonoBehaviour
{
    public StatsText statsText;
    
    public Transform builderGrid;
    public Transform backpackGrid;
    /// <summary>
    /// Slot i of this 25-entry array belongs to the builder grid's child i. The grid is read as 5×5
    /// with i = row × 5 + column.
    /// </summary>
    public GameObject[] builderArray = new GameObject[25];

    public GameObject empty;
    public GameObject body;
    public GameObject arm;
    public GameObject leg;
    public GameObject heart;
    public GameObject head;

    /// <summary>
    /// False until a part is placed, and cleared again when resetBuilderGrid returns a part. While
    /// false, checkLocations allows only a body or heart.
    /// </summary>
    bool firstBodyPlaced;
    Color white;
    Color green;

    /// <summary>
    /// These stats are rebuilt from scratch in addPart each time a part is placed.
    /// </summary>
    int LevelStat;
    int HealthStat;
    int WeightStat;
    int AttackStat;

    GameVariables GV;



    void Start()
    {
        // Destroys whatever objects the slots still hold before the builder is rebuilt.
        for(int q = 0; q < builderArray.Length; q++){
             Destroy(builderArray[q]);
             Debug.Log(builderArray[q]);
        }
        // Every later step reads GV, so it must be found before the backpack is filled.
        GV = FindObjectOfType<GameVariables>();
        white = Color.white;
        green = Color.green;
        // Empty slots are drawn translucent (alpha 0.3). Allowed slots use alpha 0.8 green, and
        // addPart tests for exactly this colour.
        white.a = .3f;
        green.a = .8f;

        // Cleared on every visit so that transferData appends only this session's parts.
        GV.builderList = new List<Part>();
        // The starter set is one head and one heart plus counts from an exclusive upper bound:
        // Range(2, 3) always gives 2 bodies, Range(1, 3) gives 1 or 2 arms, and Range(2, 3) gives
        // 2 legs.
        if(GV.backpackList.Count == 0){
            addToBackPack(head);
            addToBackPack(heart);
            addToBackPack(2,3,body);
            addToBackPack(1,3,arm);
            addToBackPack(2,3,leg);
        }

        // Stepping i back after RemoveAt rechecks the element shifted into slot i, so two nulls in
        // a row are both removed.
        for(int i = 0; i < GV.backpackList.Count; i++){ // First, check for any nulls
            if(GV.backpackList[i] == null)
            {
                GV.backpackList.RemoveAt(i);
                i--;
            }
        }
        for(int i = 0; i < GV.backpackList.Count; i++){
            // Each entry becomes a new instance under the backpack grid with unit scale, whatever
            // the prefab's own scale is.
            GameObject temp = Instantiate(GV.backpackList[i], backpackGrid.transform);
            temp.transform.SetParent(backpackGrid);
            temp.transform.localScale = new Vector3(1,1,1);
            // Sprite-based prefabs get a UI Image that copies the sprite, and their SpriteRenderer
            // is disabled so only the UI image draws. Prefabs without a SpriteRenderer are left as
            // they are.
            SpriteRenderer sr = temp.GetComponent<SpriteRenderer>();
            if(sr != null){
                Image img = temp.AddComponent<Image>();
                img.sprite = sr.sprite; // this assigns the sprite to the UI image
                sr.enabled = false;
            }
        }
        
    createBuilder();
    
    }

    /// <summary>
    /// Returns true at the first slot holding a non-empty part type. Every slot must hold an object
    /// with a Part component, which createBuilder provides for null slots.
    /// </summary>
    public bool battleReady()
    {
        bool notEmpty = false;
        for(int i = 0; i <= builderArray.Length-1; i++)
        {
            if(builderArray[i].GetComponent<Part>().type != PartType.empty)
            {
                notEmpty = true;
                break;
            }
        }
        return notEmpty;
    }

    /// <summary>
    /// The highest head level among placed parts, or 0 before any placement.
    /// </summary>
    public int monsterLevel(){
        return LevelStat;
    }

    /// <summary>
    /// A null slot gets a new empty-part instance that is stored in the array. A filled slot gets
    /// an instantiated copy in the grid, while the array keeps the reference it already had.
    /// </summary>
    private void createBuilder()
    {
        for (int i = 0; i < builderArray.Length; i++)
        {
            if (builderArray[i] == null)
            {
            GameObject emptyPart = Instantiate(empty, builderGrid.transform);
            emptyPart.transform.SetParent(builderGrid);
            builderArray[i] = emptyPart;
            }else
            {
                GameObject temp = Instantiate(builderArray[i], builderGrid.transform);
                temp.transform.SetParent(builderGrid);
            }
        }
    }

    public void addToBackPack(GameObject type){
        GV.backpackList.Add(type);
    }

    /// <summary>
    /// Reseeds Unity's global Random from the hash of the player name, so the count is repeatable
    /// for a given name. Later Random calls in the game continue from that seed. The max is
    /// exclusive, so (1, 3) yields 1 or 2 copies.
    /// </summary>
    public void addToBackPack(int min, int max, GameObject type){
        string playerName = GV.PlayerName;
        Debug.Log("Name: " + playerName);
        int seed = playerName.GetHashCode();
        Debug.Log(seed);
        Random.InitState(seed);
        int num = Random.Range(min,max);
        for(int i = 0; i < num; i++){
            GV.backpackList.Add(type);
        }

    }

    public void transferData(){
        // Appends the Part of every non-null slot in slot order 0–24, including empty parts.
        for (int i = 0; i < builderArray.Length; i++)
        {
        if(builderArray[i] != null)
            {
                
                Part part = builderArray[i].GetComponent<Part>();
                GV.builderList.Add(part);
            }


        }
    }

    /* Moves every placed part from the builderGrid back to the backpackGrid and refills its slot with an empty part */
    public void resetBuilderGrid()
    {
        // Uses the grid's child count to index builderArray, so it relies on the two staying the
        // same length and order.
        int childCount = builderGrid.childCount;
        
        for(int i = 0; i < childCount; i++)
        {
            if(builderArray[i].GetComponent<Part>().type != PartType.empty)
            {
                // The backpack list receives the builder's own scene object, while the visible
                // backpack entry is a new instantiated copy.
                GV.backpackList.Add(builderArray[i].gameObject);
                GameObject temp = Instantiate(builderArray[i],backpackGrid.transform);
                temp.transform.SetParent(backpackGrid);
                temp.GetComponent<Image>().enabled = true;
                // builderGrid = true on the copy mirrors addPart, which sets it false when a part
                // is placed.
                temp.GetComponent<Part>().builderGrid = true;
                Destroy(builderArray[i]);
                GameObject emptyPart = Instantiate(empty, builderGrid.transform);
                emptyPart.transform.SetParent(builderGrid);
                // The empty replacement is moved to index i so the grid's child order keeps
                // matching builderArray.
                emptyPart.transform.SetSiblingIndex(i);
                builderArray[i] = emptyPart;
                // Any part sent back resets the placement rule, so the next part must again be a
                // body or heart.
                firstBodyPlaced = false;
            }
            
        }
        
    }

    /// <summary>
    /// Empty slots go back to translucent white and filled slots to opaque white, which removes
    /// every green mark.
    /// </summary>
    public void resetColor(){
        for(int i = builderGrid.childCount - 1; i >= 0; i--){
            if(builderGrid.GetChild(i).GetComponent<Part>().type == PartType.empty){
                builderGrid.GetChild(i).GetComponent<Image>().color = white;

            }
            else{
                builderGrid.GetChild(i).GetComponent<Image>().color = Color.white;
            }
        }
    }
    /*
    Highlights the spots where the given part can be placed and returns whether it can be added.
    */
    public bool checkLocations(GameObject part){
        // Becomes true only if a body or heart is already on the grid, or, before the first
        // placement, if the dragged part itself is a body or heart.
        bool canAdd = false;
        if(firstBodyPlaced == true){

            int childCount = builderGrid.childCount;
            // First change color of all possible spots
            for(int i = childCount - 1; i >= 0 ; i--){
                Part tempPart = builderGrid.GetChild(i).GetComponent<Part>();
                if(tempPart.type == PartType.body || tempPart.type == PartType.heart){ // IF the part encountered is body or heart
                Debug.Log("TempPant Type: " + tempPart.type);
                if(i == 0){
                    Debug.Log("i == 0");
                    builderGrid.GetChild(i + 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 5).GetComponent<Image>().color = green;
                    
                }
                else if(i == 24){
                    Debug.Log("i == 24");
                    builderGrid.GetChild(i - 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 5).GetComponent<Image>().color = green;
                }
                else if(i == 4){
                    Debug.Log("i == 4");
                    builderGrid.GetChild(i - 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 5).GetComponent<Image>().color = green;
                }
                else if(i == 20){
                    Debug.Log("i == 20");
                    builderGrid.GetChild(i + 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 5).GetComponent<Image>().color = green;
                }
                 else if(i < 5){
                    Debug.Log("i < 5");
                    builderGrid.GetChild(i + 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 5).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 1).GetComponent<Image>().color = green;
                }
                else if(i > 20){
                    Debug.Log("i > 20");
                    builderGrid.GetChild(i - 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 5).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 1).GetComponent<Image>().color = green;
                }
                else if(i % 5 == 0){
                    Debug.Log("i % 5 == 0");
                    builderGrid.GetChild(i + 5).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 5).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 1).GetComponent<Image>().color = green;
                }
                else if((i + 1) % 5 == 0){
                    Debug.Log("(i + 1) % 5 == 0");
                    builderGrid.GetChild(i - 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 5).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 5).GetComponent<Image>().color = green;
                }
                else{
                    Debug.Log("Middle");
                    builderGrid.GetChild(i - 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i - 5).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 1).GetComponent<Image>().color = green;
                    builderGrid.GetChild(i + 5).GetComponent<Image>().color = green;
                }
                    
                canAdd = true; // bool is not redundant. 
                }

            }
            // check if a spot contains a part and ignore it
            for(int i = childCount - 1; i >=0 ; i--){
                // Occupied slots are set back to opaque white so they never equal green, and
                // addPart will not place a part over them.
                if(builderGrid.GetChild(i).GetComponent<Part>().type != PartType.empty){
                    builderGrid.GetChild(i).GetComponent<Image>().color = Color.white;
                }
            }



        }

        else{
            Part obj = part.GetComponent<Part>();
           

           
            // Before the first placement, a body or heart may start anywhere, so every slot is
            // painted green. Any other part leaves the colours unchanged and returns false.
            if (obj.type == PartType.body || obj.type == PartType.heart){
                for(int i = builderGrid.childCount - 1; i >= 0 ; i--){
                    builderGrid.GetChild(i).GetComponent<Image>().color = green;
                }
                canAdd = true; // bool is not redundant. 
            }
            

            

        }
       
       return canAdd;
    }

    public void addPart(GameObject part, GameObject replacementPart){ // Puts A PlayerPart prefab into builderArray
        /* What to do:
        * 1. PASS a part(a player body, player arm, etc..) and an EmptyPart (or another part that is replaced)
        * 2. It searches the array for correct placement in the builderGrid array & that the position is green.
        * 3. Destroy objects that is in the builderGrid array & Put the playerPart in the builderArray based on the part or empty part placed.
        */
        bool added = false; 

        
        // Finds the slot whose entry is the very object the part was dropped on. The slot accepts
        // the part only if its colour equals the green field exactly.
        for(int i = 0; i < builderArray.Length; i++){
            if(builderArray[i] == replacementPart){
                // CONDITIONS =====================================================
              if(builderGrid.GetChild(i).GetComponent<Image>().color == green){ 
                    Debug.Log("Replacement Part -> " + builderArray[i].name);
                    // The first accepted part switches checkLocations to the adjacency rule.
                    if(firstBodyPlaced == false){
                        firstBodyPlaced = true;
                    }
                    builderArray[i] = part; //put partobject in array
                    Destroy(replacementPart); // destroy whatever thing is in place
                    part.transform.SetParent(builderGrid);
                    // Placing the part at sibling index i keeps the grid's children in step with
                    // builderArray.
                    part.transform.SetSiblingIndex(i);
                    part.GetComponent<Part>().builderGrid = false;
                    // uncolor builderGrid children
                    Debug.Log(part.name + " builderGrid: " + part.GetComponent<Part>().builderGrid );
                    resetColor();

                    // MANAGE LEVEL/WEIGHT/HEALTH STATS
                    LevelStat = 0;
                    HealthStat = 0;
                    WeightStat = 0;
                    AttackStat = 0;
                // Reads the Part of every slot, so all 25 entries must be non-null.
                foreach (GameObject obj in builderArray)
                {                
                    Part tempPart = obj.GetComponent<Part>();
                    if (tempPart.type != PartType.empty){
                        if(tempPart.type == PartType.head){
                            if(LevelStat <= tempPart.level){
                                LevelStat = tempPart.level;
                            }
                        }else{
                            HealthStat += tempPart.hp;
                            WeightStat += tempPart.weight;
                            AttackStat += tempPart.attackDamage;

                        }
                    }
                }
                // update stat text
                statsText.updateMonster(LevelStat, HealthStat, WeightStat, AttackStat);
                added = true;
                // Stops at the first matching slot.
                break;
              }else{
                  Debug.Log(part.name + "Was not added, was not green");
              }
              
                
            }
        }
        
        
        // Reached both when no slot matched replacementPart and when the matching slot was not
        // green. The colours are cleared in both cases.
        if(added == false)
        {
            resetColor();
            Debug.Log(part.name + " Was not added to builderArray: builderArray Full");
        }

    }

    


}
