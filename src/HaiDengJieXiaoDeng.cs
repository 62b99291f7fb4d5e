/*
 * Spawns dengCount children from the xiaoDeng prefab at random points in this object's collider
 * bounds, then activates them one per 0.1 seconds in FixedUpdate. The coroutine creates all of
 * them before its first yield, during Start, so the list is full before FixedUpdate indexes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HaiDengJieXiaoDeng : MonoBehaviour
{
    public GameObject xiaoDeng;

    public int dengCount = 35;
    float times = 0.1f;

    List<GameObject> dengs = new List<GameObject>();
    int dengIndex = 0;

    Collider2D coll;


    void Start()
    {
        coll = GetComponent<Collider2D>();
        StartCoroutine(CreateDengs());
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        times -= Time.deltaTime;

        if (times < 0)
        {
            if (dengIndex < dengCount)
            {
                dengs[dengIndex].SetActive(true);
                dengIndex++;
            }
            else
            {
                // After all dengCount children are activated, one extra tick resets the index to
                // 0; calling SetActive(true) on an already active object changes nothing.
                dengIndex = 0;
            }

            times = 0.1f;
        }
           
    }

    void CreateHaiDeng()
    {
        GameObject deng = Instantiate(xiaoDeng, transform.position, Quaternion.identity,transform);
        // Points come from the collider's world-space axis-aligned bounds, so for rotated or
        // non-rectangular shapes they can fall outside the shape itself.
        float x = Random.Range(coll.bounds.min.x, coll.bounds.max.x);
        float y = Random.Range(coll.bounds.min.y, coll.bounds.max.y);
        deng.transform.position = new Vector3(x,y,0);
        dengs.Add(deng);
    }
    public IEnumerator CreateDengs()
    {
        for (int i = 0;i < dengCount; i++)
        {
            CreateHaiDeng();
        }
        yield return null;
    }

}
