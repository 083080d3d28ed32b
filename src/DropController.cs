/*
 * Spawns dropped items into the world as physics objects. A single instance registers itself in
 * Awake and is reached through Instance. DropItem instantiates the prefab named after the item's
 * type, stores the amount in its GameResource and throws it with a force. DropLoot rolls a random
 * set of items for an enemy kind into DropList, spawns each one at the enemy's position, and then
 * empties the list for the next call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DropController : MonoBehaviour {


    static DropController instance;
    public Transform DropParent;

    private List<BackpackObject> DropList;


    
    /// <summary>
    /// Null until Awake has run; each later Awake replaces it with that newer instance.
    /// </summary>
    public static DropController Instance { get { return instance; } }

    private void Awake()
    {
        DropList = new List<BackpackObject>();
        instance = this;
    }

    public void DropItem(BackpackObject obj,Vector3 SpawnPosition , Vector3 Force)
    {
        // The prefab is looked up by the type's name, so every droppable type needs a prefab that
        // carries a GameResource component.
        GameObject go = Instantiate(StaticData.LoadPrefab(obj.type.ToString()));
        go.transform.SetParent(DropParent);
        go.transform.position = SpawnPosition;
        go.GetComponent<GameResource>().Count = obj.Value;
        // A new Rigidbody of mass 5 is added so that the applied force moves the object.
        Rigidbody rb = go.AddComponent<Rigidbody>();
        rb.mass = 5;
        rb.isKinematic = false;
        rb.AddForce(Force);
    }

    public void DropLoot(BaseEnemy obj)
    {
        FillingDropList(obj.typeEnemy);

        foreach (var item in DropList)
        {
            DropItem(item, obj.transform.position, Vector3.up * 300);
        }
        // Clearing the list keeps one enemy's loot from being spawned again with the next enemy's.
        DropList.Clear();
    }


    /// <summary>
    /// Ammo given with a dropped weapon; any other tag gets 0.
    /// </summary>
    int GetAmmo(Tags weapon)
    {
        switch (weapon)
        {
            case Tags.Ak47:
            case Tags.M16:
                return 90;
            case Tags.Pistol:
                return 30;

            case Tags.Rocket:
                return 4;

            case Tags.Shotgun:
                return 16;

            case Tags.Skorpion:
            case Tags.UMP45:
                return 50;

            default:
                return 0;
        }
    }

    BackpackObject GetNewBackpackObject(Tags tag , int value)
    {
        // Copies the StaticData template for the tag, so setting Value leaves the template
        // unchanged.
        return new BackpackObject(StaticData.Backpackobjects.Find(x => x.type == tag)) { Value = value };
    }

    void FillingDropList(TypeFauna type)
    {
        switch (type)
        {
            case TypeFauna.FutureSoldier:
                {
                    // Integer Range excludes its upper bound, giving 1 to 8. A 2 is moved to 3, so
                    // 3 comes up with a chance of 2 in 8 and 2 never comes up. The number is cast
                    // to a tag and paired with that tag's ammo.
                    int random = UnityEngine.Random.Range(1, 9);
                    if (random == 2)
                        ++random;
                    DropList.Add(GetNewBackpackObject((Tags)random, GetAmmo((Tags)random)));
                    
                    // Each roll below is independent, so a soldier can drop anything from the
                    // weapon alone up to the weapon plus food, a cure and aid.
                    if (UnityEngine.Random.Range(0f, 1f) < 0.5f)//conserve
                    {
                        
                        DropList.Add(GetNewBackpackObject(Tags.Conserve, 30));
                    }

                    if (UnityEngine.Random.Range(0f, 1f) < 0.3f)
                    {
                       
                        DropList.Add(GetNewBackpackObject(Tags.RadiationCure,50));
                    }
                    if (UnityEngine.Random.Range(0f, 1f) < 0.1f)
                    {
                       
                        DropList.Add(GetNewBackpackObject(Tags.Aid, 50));
                    }
                    break;
                }
            case TypeFauna.BigSpider:
                {
                    // Three separate 60 percent rolls give from zero to three food items, each
                    // worth 30.
                    if (UnityEngine.Random.Range(0f, 1f) < 0.6f)//conserve
                    {
                      
                        DropList.Add(GetNewBackpackObject(Tags.Conserve, 30));
                    }
                    if (UnityEngine.Random.Range(0f, 1f) < 0.6f)//conserve
                    {
                       
                        DropList.Add(GetNewBackpackObject(Tags.Conserve, 30));
                    }
                    if (UnityEngine.Random.Range(0f, 1f) < 0.6f)//conserve
                    {
                      
                        DropList.Add(GetNewBackpackObject(Tags.Conserve, 30));
                    }
                    if (UnityEngine.Random.Range(0f, 1f) < 0.3f)
                    {
                        
                        DropList.Add(GetNewBackpackObject(Tags.Aid, 50));
                    }
                    break;
                }
            case TypeFauna.SmallSpider:
                {
                    if (UnityEngine.Random.Range(0f, 1f) < 0.6f)//conserve
                    {
                       
                        DropList.Add(GetNewBackpackObject(Tags.Conserve, 30));
                    }
                   
                    if (UnityEngine.Random.Range(0f, 1f) < 0.3f)
                    {
                        
                        DropList.Add(GetNewBackpackObject(Tags.RadiationCure, 50));
                    }
                   

                    break;
                }
            // Zombies drop at most one radiation cure; enemy kinds not handled here drop nothing.
            case TypeFauna.Zombie:
                {

                    if (UnityEngine.Random.Range(0f, 1f) < 0.3f)
                    {
                       
                        DropList.Add(GetNewBackpackObject(Tags.RadiationCure, 50));
                    }


                    break;
                }
        }
    }
}
