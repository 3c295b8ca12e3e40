/*
 * When the player first enters this trigger, it spawns one random prefab at this object's position
 * and destroys it ten seconds later.
 */
using UnityEngine;

public class AICreater : MonoBehaviour
{
    public GameObject[] prefab;
    bool create;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player"&&!create)
        {
            create = true;
            CreateObject();
        }
    }

    void CreateObject()
    {
        var g = Instantiate(prefab[Random.Range(0,prefab.Length)]);
        var pos = transform.position;
        g.transform.position = pos;
        Destroy(g, 10);
    }
}
