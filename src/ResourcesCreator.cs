/*
 * Keyboard-driven spawner that drops resource prefabs. WASD, Space and Left Ctrl fly it around,
 * and holding Left Shift raises the speed from 5 to 50. The scroll wheel changes the spawn count,
 * Q and E cycle the resource type through StaticData.Backpackobjects, and a left click spawns one.
 */
using UnityEngine;
using System;

public class ResourcesCreator : MonoBehaviour
{
    public Transform parent;
    public Tags Type;
    public int Count;
    int id = 0;
    public float speed = 5;

    public void Create()
    {
        // The prefab is loaded by the type's enum name, and the spawned object's GameResource
        // component is given the current Count.
        GameObject pr = GameObject.Instantiate(StaticData.LoadPrefab(Type.ToString()));
        pr.transform.SetParent(parent);
        pr.transform.position = transform.position;
        pr.GetComponent<GameResource>().Count = Count;
        Rigidbody rb = pr.AddComponent<Rigidbody>();
        rb.mass = 5;
        rb.isKinematic = false;
        // Spin axis components are each in [-1, 1], scaled by an integer from 1000 to 4999.
        rb.AddTorque(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * UnityEngine.Random.Range(1000, 5000));
    }

    void Update()
    {
        // Refreshed every frame, so Type always follows id and inspector edits to it are
        // overwritten.
        Type = StaticData.Backpackobjects[id].type;
        if (Input.GetKey(KeyCode.W))
            transform.position += Vector3.forward * Time.deltaTime * speed;
        if (Input.GetKey(KeyCode.S))
            transform.position -= Vector3.forward * Time.deltaTime * speed;
        if (Input.GetKey(KeyCode.D))
            transform.position += Vector3.right * Time.deltaTime * speed;
        if (Input.GetKey(KeyCode.A))
            transform.position -= Vector3.right * Time.deltaTime * speed;
        if (Input.GetKey(KeyCode.Space))
            transform.position += Vector3.up * Time.deltaTime * speed;
        if (Input.GetKey(KeyCode.LeftControl))
            transform.position -= Vector3.up * Time.deltaTime * speed;
        if (Input.GetKeyUp(KeyCode.LeftShift))
            speed = 5;
        if (Input.GetKeyDown(KeyCode.LeftShift))
            speed = 50;
        // The cast truncates: a scroll of 0.1 adds 1, while smaller steps add nothing.
        Count += (int)(Input.GetAxis("Mouse ScrollWheel") * 10);
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Wraps below zero to the last entry, then skips index 1, so from 2 the next value is
            // 0.
            id--;
            if (id < 0)
                id = StaticData.Backpackobjects.Count - 1;
            if (id == 1)
                id--;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            // Index 1 is skipped in this direction too, so 0 goes to 2.
            id = (id + 1) % StaticData.Backpackobjects.Count;
            if (id == 1)
                id++;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Create();
        }
    }
}
